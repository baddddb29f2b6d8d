/*
 * Formats numbers as lowercase hex and builds the XOR checksum appended to each command.
 */
namespace Train
{
    public static class General
    {
        public static string DecToHex(int decValue)
        {
            string hexValue = string.Format("{0:x}", decValue);

            // Only one-digit values are padded, so values over 255 give three or more digits.
            if (hexValue.Length == 1)
                hexValue = "0" + hexValue;

            return hexValue;
        }

        public static string CalculateXORByte(int[] Parameters)
        {
            int XORByte = Parameters[0];

            for (int i = 1; i < Parameters.Length; i++)
            {
                XORByte = XORByte ^ Parameters[i];
            }
            return DecToHex(XORByte);
        }
    }
}
