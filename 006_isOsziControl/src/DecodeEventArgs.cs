using System;

namespace isOsziControl
{
    /// <summary>
    /// Asks the host to decode the bytes of one telegram; the handler returns its decode result.
    /// </summary>
    public delegate object DecodeEvent(object sender, DecodeEventArgs e);

    public delegate void FieldbusTypeChangedDelegate(object sender, eFieldbusType fieldbus);

    public class DecodeEventArgs : EventArgs
    {
        byte[] mPhysicalData;

        public DecodeEventArgs(byte[] physicalData)
        {
            mPhysicalData = physicalData;
        }

        public byte[] PhysicalData
        {
            get { return mPhysicalData; }
        }
    }
}
