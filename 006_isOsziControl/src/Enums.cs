using System;

namespace isOsziControl
{
    /// <summary>
    /// The bus whose signal is shown; Profibus_FF is the name the program uses for Foundation
    /// Fieldbus.
    /// </summary>
    public enum eFieldbusType
    {
        Profibus_DP,
        Profibus_PA,
        FoundationFieldbus,
        Profibus_FF = FoundationFieldbus
    }

    /// <summary>
    /// Each value is the bit rate in bit/s; Baud_18_2k stands for 19200.
    /// </summary>
    public enum eBaudRate
    {
        Baud_9_6k = 9600,
        Baud_18_2k = 19200,
        Baud_31_25 = 31250,
        Baud_45_45 = 45450,
        Baud_57_60 = 57600,
        Baud_93_75k = 93750,
        Baud_187_5k = 187500,
        Baud_500k = 500000,
        Baud_1500k = 1500000,
        Baud_3M = 3000000,
        Baud_6M = 6000000,
        Baud_12M = 12000000
    }

    /// <summary>
    /// The edge button steps through these in order, back to Disable after FallingEdge.
    /// </summary>
    public enum eEdge
    {
        Disable,
        RisingEdge,
        FallingEdge
    }

    public enum eFilterSource
    {
        NoFilter,
        Edge,
        Telegram,
        ErrorTrigger
    }

    /// <summary>
    /// StartFound: the telegram begins with no start delimiter. FrameError: length, check sum or
    /// end delimiter of the telegram are wrong.
    /// </summary>
    [Flags]
    internal enum eDPDecodeError
    {
        None = 0,
        StartFound = 1,
        FrameError = 2,
        ParityError = 4,
        EndBitError = 8
    }
}
