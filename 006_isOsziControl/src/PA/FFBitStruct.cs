/*
 * A serializable value that pairs a start and end index with a bit type.
 */
using System;

namespace isOsziControl.PA
{
    [Serializable]
    internal struct FFBitStruct
    {
        public int StartIndex;
        public int EndIndex;
        public ePABitType Value;

        public FFBitStruct(int start, int end, ePABitType value)
            : this()
        {
            StartIndex = start;
            EndIndex = end;
            Value = value;
        }

        public override string ToString()
        {
            // Shows the bit type's enum description and leaves out the indices.
            return velvaRix.EnumDescrConverter.GetEnumDescr(Value);
        }
    }
}
