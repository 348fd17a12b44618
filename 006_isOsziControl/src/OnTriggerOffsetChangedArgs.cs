/*
 * Event arguments that carry a trigger offset as a whole number.
 */
using System;

namespace isOsziControl
{
    internal class OnTriggerOffsetChangedArgs : EventArgs
    {
        int mValue;
        internal OnTriggerOffsetChangedArgs(float value)
        {
            // Math.Round rounds halves to even, so 2.5 becomes 2.
            mValue = Convert.ToInt32(Math.Round(value));
        }

        #region Properties
        public int Value
        {
            get { return mValue; }
        }
        #endregion
    }
}
