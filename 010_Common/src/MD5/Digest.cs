namespace Common.MD5
{
    /// <summary>
    /// Holds the four 32-bit words A, B, C and D of an MD5 state. The constructor loads the
    /// standard MD5 initial chaining values.
    /// </summary>
    public sealed class Digest
    {
        public Digest()
        {
            n.bh.vp();
            this.A = 0x67452301;
            this.B = 0xefcdab89;
            this.C = 0x98badcfe;
            this.D = 0x10325476;
        }

        public override string ToString()
        {
            // Each word is passed through ReverseByte, formatted, and appended in A, B, C, D
            // order, so the order of the words decides the order of the text.
            return (Common.h.z.ReverseByte(this.A).ToString(l.ap.tE1kD1vbB(unchecked(2055481476 - 60918629) ^
                                                                           1994575637)) +
                    Common.h.z.ReverseByte(this.B).ToString(l.ap.tE1kD1vbB(301951573 << 5 ^ 1072502954)) +
                    Common.h.z.ReverseByte(this.C).ToString(l.ap.tE1kD1vbB(-340941255 ^ -340921293)) +
                    Common.h.z.ReverseByte(this.D).ToString(l.ap.tE1kD1vbB(-850146419 ^ -850159225)));
        }

        public uint A;
        public uint B;
        public uint C;
        public uint D;
    }
}
