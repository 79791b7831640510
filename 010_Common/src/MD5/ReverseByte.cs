namespace Common.h
{
    /// <summary>
    /// Byte-order helper of the MD5 digest (its name is the obfuscator's).
    /// </summary>
    internal static class z
    {
        /// <summary>
        /// The word with its four bytes in reverse order, so a little-endian MD5 word prints in
        /// the digest's byte order.
        /// </summary>
        internal static uint ReverseByte(uint value)
        {
            return (value & 0x000000FFu) << 24 | (value & 0x0000FF00u) << 8 | (value & 0x00FF0000u) >> 8 | (value & 0xFF000000u) >> 24;
        }
    }
}
