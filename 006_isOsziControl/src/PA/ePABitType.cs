using System.ComponentModel;

namespace isOsziControl.PA
{
    /// <summary>
    /// One Manchester bit; only 0 and 1 carry data, the non-data symbols N+ and N- occur in the
    /// delimiters.
    /// </summary>
    public enum ePABitType
    {
        [Description("0")]
        Zero = 0,
        [Description("1")]
        One = 1,
        [Description("N+")]
        NPlus = 2,
        [Description("N-")]
        NMinus = 3
    }
}
