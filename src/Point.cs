using System;

namespace TextureBuilder
{
    /// <summary>
    /// A vertex of a point cloud or of a triangle. Points that lie within Params.matchTolerance of
    /// each other count as the same point.
    /// </summary>
    public class Point
    {
        public double X;
        public double Y;
        public double Z;

        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public bool matchesXY(Point point)
        {
            return Math.Abs(X - point.X) <= Params.matchTolerance && Math.Abs(Y - point.Y) <= Params.matchTolerance;
        }

        public override bool Equals(object obj)
        {
            Point point = obj as Point;
            return point != null && matchesXY(point) && Math.Abs(Z - point.Z) <= Params.matchTolerance;
        }
    }
}
