namespace AEDManager
{
    /// <summary>
    /// Reads single bits of a 16-bit word; bit 15 is the highest.
    /// </summary>
    public class BitReader
    {
        private readonly ushort value;

        public BitReader(ushort value)
        {
            this.value = value;
        }

        public bool BitAt(int bit)
        {
            return BitAt(bit, value);
        }

        public static bool BitAt(int bit, ushort value)
        {
            return ((value >> bit) & 1) == 1;
        }
    }
}
