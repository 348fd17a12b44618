/*
 * Holds a min and a max short, each with its index; Clear resets both before they are set.
 */
namespace isOsziControl.PA
{
    internal struct PAPoint
    {
        public short Min;
        public short Max;

        public int MinPos;
        public int MaxPos;

        /// <summary>
        /// With inverse true, Min starts at short.MaxValue and Max at short.MinValue, the reverse
        /// of the full range that false gives.
        /// </summary>
        public void Clear(bool inverse)
        {
            Min = inverse ? short.MaxValue : short.MinValue;
            Max = inverse ? short.MinValue : short.MaxValue;
            MinPos = 0;
            MaxPos = 0;
        }

        public void SetMin(short min, int index)
        {
            Min = min;
            MinPos = index;
        }

        public void SetMax(short max, int index)
        {
            Max = max;
            MaxPos = index;
        }
    }
}
