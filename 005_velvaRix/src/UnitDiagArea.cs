using System;
using System.Collections.Generic;
using System.Media;
using System.Resources;
using System.Timers;
using System.Windows.Forms;

using isFdtStatusBar4lib;

using ISOBJECTMODELLib;

using jalreLin;

namespace velvaRix
{
    public class UnitDiagArea
    {
        /// <summary>
        /// Both bounds are stored exactly as passed; nothing checks that the first is no greater
        /// than the last.
        /// </summary>
        public UInt16 m_wFirstBit;
        public UInt16 m_wLastBit;

        public Dictionary<UInt16, String> m_dicDiagStrings;

        public UnitDiagArea(UInt16 wFirst, UInt16 wLast)
        {
            this.m_wFirstBit = wFirst;
            this.m_wLastBit = wLast;
            // The map starts empty, and callers must fill it, one text per UInt16 key.
            this.m_dicDiagStrings = new Dictionary<ushort, string>();
        }

    }

}
