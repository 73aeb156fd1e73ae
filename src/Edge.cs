namespace TextureBuilder
{
    /// <summary>
    /// A side of a triangle, used while a hole is refilled during triangulation.
    /// </summary>
    class Edge
    {
        public Point StartPoint;
        public Point EndPoint;

        public Edge(Point startPoint, Point endPoint)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        /// <summary>
        /// Two edges are the same when they join the same two points, in either direction.
        /// </summary>
        public static bool operator ==(Edge edge1, Edge edge2)
        {
            return (edge1.StartPoint.Equals(edge2.StartPoint) && edge1.EndPoint.Equals(edge2.EndPoint))
                || (edge1.StartPoint.Equals(edge2.EndPoint) && edge1.EndPoint.Equals(edge2.StartPoint));
        }

        public static bool operator !=(Edge edge1, Edge edge2)
        {
            return !(edge1 == edge2);
        }
    }
}
