/*
 * Wraps System.Numerics.BigInteger to hold arbitrarily large coin counts. It offers only
 * construction from a decimal string or a long, comparison with < and >, and decimal text.
 */
namespace GameDefine
{
    // 큰 수 (코인) - System.Numerics.BigInteger 위에서
    public struct BigInteger
    {
        private System.Numerics.BigInteger m_value;

        public BigInteger(string digits)
        {
            // Parse throws FormatException on text that is not an integer.
            m_value = System.Numerics.BigInteger.Parse(digits);
        }

        private BigInteger(System.Numerics.BigInteger value)
        {
            m_value = value;
        }

        public static implicit operator BigInteger(long value)
        {
            // The long converts implicitly to System.Numerics.BigInteger, so this goes through the
            // private constructor.
            return new BigInteger(value);
        }

        public static bool operator <(BigInteger a, BigInteger b)
        {
            return a.m_value < b.m_value;
        }

        public static bool operator >(BigInteger a, BigInteger b)
        {
            return a.m_value > b.m_value;
        }

        public override string ToString()
        {
            return m_value.ToString();
        }
    }
}
