/*
 * Holds one decoded field as a run of bit entries, with its pixel span taken from the first and
 * last bit. For DATA, CHECKSUM and PRE fields of exactly 8 bits, it also assembles a byte value;
 * ToString gives the field's label.
 */
using System;

namespace isOsziControl.PA
{
    [Serializable]
    internal class FFBitListStruct
    {
        public int StartIndex;
        public int EndIndex;
        public ePATelegramInfo TelegramInfo;
        public FFBitStruct[] Data
        {
            get { return mData; }
            // The setter stores a copy of the array, so later changes to the caller's array do not
            // reach this field.
            set { mData = ((FFBitStruct[])(value.Clone())); }
        }

        private FFBitStruct[] mData;
        public Byte Value;

        public FFBitListStruct(ePATelegramInfo telInfo, FFBitStruct[] data)
        {
            // An empty bit array leaves both indices at -1.
            StartIndex = -1; EndIndex = -1;
            if (data.Length > 0)
            {
                StartIndex = data[0].StartIndex;
                EndIndex = data[data.Length - 1].EndIndex;
            }

            Data = (FFBitStruct[])data.Clone();
            TelegramInfo = telInfo;
            Value = 0;
            if ((telInfo == ePATelegramInfo.DATA || telInfo == ePATelegramInfo.CHECKSUM || telInfo == ePATelegramInfo.PRE)
                && data.Length == 8)
            {
                int shift = data.Length - 1;
                int j = 0;
                // Bits are read from the last element backward, so the first element becomes the
                // most significant bit. Example: the bits 1,0,0,0,0,0,0,1 give 0x81.
                while (shift >= 0)
                {

                    // Wenn wert nicht 0 oder 1
                    if (Convert.ToByte((data[shift].Value)) > 1)
                        return;


                    Value |= (Convert.ToByte((Byte)(data[shift].Value) << j));


                    shift--;
                    j++;

                }

            }


        }

        public override string ToString()
        {
            // Delimiter and preamble fields show the enum name, unknown fields show "??", and all
            // others show the assembled byte in hex.
            if (TelegramInfo == ePATelegramInfo.SD || TelegramInfo == ePATelegramInfo.ED || TelegramInfo == ePATelegramInfo.PRE)
                return TelegramInfo.ToString();
            else
                if (TelegramInfo == ePATelegramInfo.UNKNOWN)
                    return "??";
                else
                    return String.Format("0x{0:X2}", Value);
        }
    }
}
