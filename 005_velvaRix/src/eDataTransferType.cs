/*
 * Lists five transfer kinds, implicitly numbered 0 to 4, each tagged with a Description that
 * GetEnumDescr returns.
 */
using System.Diagnostics;
using System.ComponentModel;

namespace velvaRix
{
    public enum eDataTransferType : uint
    {
        [Description("Telegram")]
        Telegram,
        [Description("FlashFile")]
        FlashFile,
        [Description("Analog")]
        Analog,
        [Description("EventLog")]
        EventLog,
        [Description("LocalFile")]
        LocalFile
    }
}
