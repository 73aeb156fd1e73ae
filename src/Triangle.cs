namespace TextureBuilder
{
    /// <summary>
    /// A face of a tile. It keeps the points it is given, so moving a point moves every triangle
    /// built on it.
    /// </summary>
    public class Triangle
    {
        public Point Vertex1;
        public Point Vertex2;
        public Point Vertex3;

        public Triangle(Point vertex1, Point vertex2, Point vertex3)
        {
            Vertex1 = vertex1;
            Vertex2 = vertex2;
            Vertex3 = vertex3;
        }

        /// <summary>
        /// Turns the triangle over by swapping two of its vertices.
        /// </summary>
        public void reverse()
        {
            Point vertex = Vertex2;
            Vertex2 = Vertex3;
            Vertex3 = vertex;
        }

        /// <summary>
        /// Positive when the point lies inside the circumcircle in X and Y, zero on it, negative
        /// outside, whichever way the vertices wind.
        /// </summary>
        public double ContainsInCircumcircle(Point point)
        {
            double ax = Vertex1.X - point.X, ay = Vertex1.Y - point.Y;
            double bx = Vertex2.X - point.X, by = Vertex2.Y - point.Y;
            double cx = Vertex3.X - point.X, cy = Vertex3.Y - point.Y;
            double det = (ax * ax + ay * ay) * (bx * cy - cx * by)
                       - (bx * bx + by * by) * (ax * cy - cx * ay)
                       + (cx * cx + cy * cy) * (ax * by - bx * ay);
            double winding = (Vertex2.X - Vertex1.X) * (Vertex3.Y - Vertex1.Y) - (Vertex2.Y - Vertex1.Y) * (Vertex3.X - Vertex1.X);
            return winding < 0 ? -det : det;
        }

        public bool SharesVertexWith(Triangle triangle)
        {
            foreach (Point vertex in new Point[] { Vertex1, Vertex2, Vertex3 })
            {
                if (vertex.Equals(triangle.Vertex1) || vertex.Equals(triangle.Vertex2) || vertex.Equals(triangle.Vertex3))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
