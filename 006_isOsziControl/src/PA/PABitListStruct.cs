using System;

namespace isOsziControl.PA
{
    /// <summary>
    /// One symbol group of a PROFIBUS PA frame, built like the Foundation Fieldbus group.
    /// </summary>
    [Serializable]
    internal class PABitListStruct : FFBitListStruct
    {
        public PABitListStruct(ePATelegramInfo telInfo, FFBitStruct[] data)
            : base(telInfo, data)
        {
        }
    }
}
