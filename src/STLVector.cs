namespace TextureBuilder
{
    internal class STLVector
    {
        public float X;
        public float Y;
        public float Z;

        public STLVector(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }
}
