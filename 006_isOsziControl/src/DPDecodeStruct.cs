using System;

namespace isOsziControl
{
    /// <summary>
    /// One UART character of a DP telegram: Data holds the eleven bits start, 8 data bits with the
    /// least significant first, even parity and stop bit.
    /// </summary>
    internal struct DPDecodeStruct
    {
        public int StartIndex;
        public int EndIndex;
        public Byte[] Data;
        public Byte Value;

        public DPDecodeStruct(int start, int end, Byte[] data)
            : this()
        {
            StartIndex = start;
            EndIndex = end;
            Data = data;
            for (int i = 8; i >= 1; i--)
                Value = (Byte)((Value << 1) | data[i]);
        }

        public bool ParityOK()
        {
            int ones = Data[9];
            for (int i = 1; i <= 8; i++)
                ones += Data[i];
            return ones % 2 == 0;
        }

        public bool EndBitOK()
        {
            return Data[10] == 1;
        }

        public bool HasErrors()
        {
            return Data[0] != 0 || !ParityOK() || !EndBitOK();
        }
    }
}
