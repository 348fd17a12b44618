namespace isOsziControl.PA
{
    /// <summary>
    /// The part of a Manchester coded frame a group of bits belongs to: preamble, start
    /// delimiter, data, check sum, end delimiter.
    /// </summary>
    public enum ePATelegramInfo
    {
        PRE,
        SD,
        DATA,
        CHECKSUM,
        ED,
        UNKNOWN
    }
}
