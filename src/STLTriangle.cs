/*
 * Holds one triangle as three vertices, a normal and a 16-bit attribute byte count, the per-facet
 * fields of a binary STL record; the three-vertex constructor sets a zero normal and a zero
 * attribute count.
 */
namespace TextureBuilder
{
    internal class STLTriangle
    {
        public ushort AttributeByteCount;
        public STLVector Normal;
        public STLVector A;
        public STLVector B;
        public STLVector C;
        public STLTriangle(STLVector vertex1, STLVector vertex2, STLVector vertex3) {
            this.Normal = new STLVector(0f, 0f, 0f);
            this.A = vertex1;
            this.B = vertex2;
            this.C = vertex3;
            this.AttributeByteCount = 0;
        }
        public STLTriangle(STLVector normalVec, STLVector vertex1, STLVector vertex2, STLVector vertex3, ushort attr = 0) {
            this.Normal = normalVec;
            this.A = vertex1;
            this.B = vertex2;
            this.C = vertex3;
            this.AttributeByteCount = attr;
        }
    }
}
