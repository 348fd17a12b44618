/*
 * Holds one set of filter choices: per-address on/off flags, the address text and the numeric
 * ranges parsed from it, and on/off tables keyed by class, priority and four service enums, each
 * table paired with a flag saying whether anything in it is selected. The constructor puts one
 * entry per enum member into every table, so the other methods can index any key without checking.
 * SetFilterData copies another instance into this one. LoadFilterData and SaveFilterData read and
 * write a versioned binary stream in one fixed field order. FilterDataToByteArray and
 * ByteArrayToFilterData pack only the version and the address, class and priority flags into a
 * compact bit form. DecodeAddressFilterString turns text into ranges, and GetFilterString builds a
 * text expression from the selected classes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

namespace velvaRix
{
    public class FilterDataFF
    {
        /// <summary>
        /// Nine address fields. The constructor adds one entry per member to each of the three
        /// address dictionaries, and the byte packing spends one bit per member, so nine members
        /// take two bytes.
        /// </summary>
        public enum eFF_Address : uint
        {
            eDestLink = 0,
            eDestNode = 1,
            eDestSelector = 2,
            eSourceLink = 3,
            eSourceNode = 4,
            eSourceSelector = 5,
            eSource2Link = 6,
            eSource2Node = 7,
            eSource2Selector = 8
        };

        /// <summary>
        /// Each flag summarises one table below. LoadFilterData recomputes all six from the loaded
        /// values, ByteArrayToFilterData recomputes the class and priority ones, and SaveFilterData
        /// writes none of them.
        /// </summary>
        public bool m_bClassIsSelected;
        public bool m_bPrioIsSelected;
        public bool m_bDllServiceIsSelected;
        public bool m_bFasServiceIsSelected;
        public bool m_bFmsClassIsSelected;
        public bool m_bFmsServiceIsSelected;

        /// <summary>
        /// Format tag written first by SaveFilterData and FilterDataToByteArray. Both readers
        /// compare against it and abandon the load on any mismatch, so changing it makes previously
        /// stored data unreadable.
        /// </summary>
        public uint m_dwFilterVersion = (uint)0x01000001;
        /// <summary>
        /// Stored and restored as a raw Int32 by SaveFilterData and LoadFilterData; it stays -1
        /// until a stream sets it.
        /// </summary>
        public int  m_lLastFilterPage = -1;

        // Filter data for addresses
        public Dictionary<eFF_Address, Boolean> m_dicFilterAddress = new Dictionary<eFF_Address, Boolean>();
        /// <summary>
        /// Initialised to an empty string for every address, so SaveFilterData can write each
        /// entry.
        /// </summary>
        public Dictionary<eFF_Address, String > m_dicFilterAddressString = new Dictionary<eFF_Address, String >();
        /// <summary>
        /// Each element is a two-element array; DecodeAddressFilterString stores low then high, and
        /// a single value has both ends equal.
        /// </summary>
        public Dictionary<eFF_Address, List<int[]>> m_dicFilterAddressRanges = new Dictionary<eFF_Address, List<int[]>>();

        // Filter data for frame control
        public Dictionary<jalreLin.eFF_DllClass, Boolean> m_dicFilterDllClass = new Dictionary<jalreLin.eFF_DllClass, Boolean>();
        public Dictionary<jalreLin.eFF_Priority, Boolean> m_dicFilterPriority = new Dictionary<jalreLin.eFF_Priority, Boolean>();

        // Filter data for services
        public Dictionary<jalreLin.eFF_DllService, Boolean> m_dicFilterDllService = new Dictionary<jalreLin.eFF_DllService, Boolean>();
        public Dictionary<jalreLin.eFF_FASService, Boolean> m_dicFilterFasService = new Dictionary<jalreLin.eFF_FASService, Boolean>();
        public Dictionary<jalreLin.eFF_FMSClass, Boolean> m_dicFilterFmsClass = new Dictionary<jalreLin.eFF_FMSClass, Boolean>();
        public Dictionary<jalreLin.eFF_FMSService, Boolean> m_dicFilterFmsService = new Dictionary<jalreLin.eFF_FMSService, Boolean>();

        /// <summary>
        /// bSet only preselects the class entries other than eUnknown and sets m_bClassIsSelected
        /// to match. Every other flag and table entry starts false, and each address starts with an
        /// empty string and an empty range list.
        /// </summary>
        public FilterDataFF(bool bSet)
        {
            eFF_Address[] eaAddr = (eFF_Address[])Enum.GetValues(typeof(eFF_Address));
            List<int[]> liRange;
            foreach (eFF_Address e in eaAddr)
            {
                m_dicFilterAddress.Add(e, false);
                m_dicFilterAddressString.Add(e, "");
                // Each address gets its own list instance, so a later Clear or Add on one address
                // leaves the others unaffected.
                liRange = new List<int[]>();
                m_dicFilterAddressRanges.Add(e, liRange);
            }
            jalreLin.eFF_DllClass[] eaCls = 
                (jalreLin.eFF_DllClass[])Enum.GetValues(typeof(jalreLin.eFF_DllClass));
            foreach (jalreLin.eFF_DllClass e in eaCls)
            {
                if (e == jalreLin.eFF_DllClass.eUnknown)
                    m_dicFilterDllClass.Add(e, false);
                else
                    m_dicFilterDllClass.Add(e, bSet);
            }
            m_bClassIsSelected = bSet;
            jalreLin.eFF_Priority[] eaPrio = 
                (jalreLin.eFF_Priority[])Enum.GetValues(typeof(jalreLin.eFF_Priority));
            foreach (jalreLin.eFF_Priority e in eaPrio)
            {
                m_dicFilterPriority.Add(e, false);
            }
            m_bPrioIsSelected = false;
            jalreLin.eFF_DllService[] eaDllSrv = 
                (jalreLin.eFF_DllService[])Enum.GetValues(typeof(jalreLin.eFF_DllService));
            foreach (jalreLin.eFF_DllService e in eaDllSrv)
            {
                m_dicFilterDllService.Add(e, false);
            }
            m_bDllServiceIsSelected = false;
            jalreLin.eFF_FASService[] eaFasSrv = 
                (jalreLin.eFF_FASService[])Enum.GetValues(typeof(jalreLin.eFF_FASService));
            foreach (jalreLin.eFF_FASService e in eaFasSrv)
            {
                m_dicFilterFasService.Add(e, false);
            }
            m_bFasServiceIsSelected = false;
            jalreLin.eFF_FMSClass[] eaFmsCls = 
                (jalreLin.eFF_FMSClass[])Enum.GetValues(typeof(jalreLin.eFF_FMSClass));
            foreach (jalreLin.eFF_FMSClass e in eaFmsCls)
            {
                m_dicFilterFmsClass.Add(e, false);
            }
            m_bFmsClassIsSelected = false;
            jalreLin.eFF_FMSService[] eaFmsSrv = 
                (jalreLin.eFF_FMSService[])Enum.GetValues(typeof(jalreLin.eFF_FMSService));
            foreach (jalreLin.eFF_FMSService e in eaFmsSrv)
            {
                m_dicFilterFmsService.Add(e, false);
            }
            m_bFmsServiceIsSelected = false;
        }

        #region SetFilterData
        /// <summary>
        /// Copies the source's table values, address strings, range lists and selected flags into
        /// this instance's existing dictionaries, key by key, without replacing the dictionary
        /// objects. Both instances must hold the same keys, because a key missing from source
        /// throws KeyNotFoundException.
        /// </summary>
        public void SetFilterData(FilterDataFF source)
        {
            // Keys are copied into an array first because writing through the indexer while
            // enumerating Keys can invalidate the enumerator.
            eFF_Address[] eaFFAKeyArray = new eFF_Address[m_dicFilterAddress.Count];
            m_dicFilterAddress.Keys.CopyTo(eaFFAKeyArray, 0);
            foreach (eFF_Address e in eaFFAKeyArray)
            {
                m_dicFilterAddress[e] = source.m_dicFilterAddress[e];
                m_dicFilterAddressString[e] = source.m_dicFilterAddressString[e];
                // The list is cleared and refilled rather than replaced, and the same int[]
                // objects from source are added, so changing the elements of one pair shows in
                // both instances.
                m_dicFilterAddressRanges[e].Clear();
                foreach (int[] i in source.m_dicFilterAddressRanges[e])
                {
                    m_dicFilterAddressRanges[e].Add(i);
                }
            }
            jalreLin.eFF_DllClass[] eaFFDCKeyArray = 
                new jalreLin.eFF_DllClass[m_dicFilterDllClass.Count];
            m_dicFilterDllClass.Keys.CopyTo(eaFFDCKeyArray, 0);
            foreach (jalreLin.eFF_DllClass e in eaFFDCKeyArray)
            {
                m_dicFilterDllClass[e] = source.m_dicFilterDllClass[e];
            }
            m_bClassIsSelected = source.m_bClassIsSelected;
            jalreLin.eFF_Priority[] eaFFPKeyArray = new jalreLin.eFF_Priority[m_dicFilterPriority.Count];
            m_dicFilterPriority.Keys.CopyTo(eaFFPKeyArray, 0);
            foreach (jalreLin.eFF_Priority e in eaFFPKeyArray)
            {
                m_dicFilterPriority[e] = source.m_dicFilterPriority[e];
            }
            m_bPrioIsSelected = source.m_bPrioIsSelected;
            jalreLin.eFF_DllService[] eaFFDSKeyArray = 
                new jalreLin.eFF_DllService[m_dicFilterDllService.Count];
            m_dicFilterDllService.Keys.CopyTo(eaFFDSKeyArray, 0);
            foreach (jalreLin.eFF_DllService e in eaFFDSKeyArray)
            {
                m_dicFilterDllService[e] = source.m_dicFilterDllService[e];
            }
            m_bDllServiceIsSelected = source.m_bDllServiceIsSelected;
            jalreLin.eFF_FASService[] eaFFFSKeyArray = 
                new jalreLin.eFF_FASService[m_dicFilterFasService.Count];
            m_dicFilterFasService.Keys.CopyTo(eaFFFSKeyArray, 0);
            foreach (jalreLin.eFF_FASService e in eaFFFSKeyArray)
            {
                m_dicFilterFasService[e] = source.m_dicFilterFasService[e];
            }
            m_bFasServiceIsSelected = source.m_bFasServiceIsSelected;
            jalreLin.eFF_FMSClass[] eaFFMCKeyArray = 
                new jalreLin.eFF_FMSClass[m_dicFilterFmsClass.Count];
            m_dicFilterFmsClass.Keys.CopyTo(eaFFMCKeyArray, 0);
            foreach (jalreLin.eFF_FMSClass e in eaFFMCKeyArray)
            {
                m_dicFilterFmsClass[e] = source.m_dicFilterFmsClass[e];
            }
            m_bFmsClassIsSelected = source.m_bFmsClassIsSelected;
            jalreLin.eFF_FMSService[] eaFFMSKeyArray = 
                new jalreLin.eFF_FMSService[m_dicFilterFmsService.Count];
            m_dicFilterFmsService.Keys.CopyTo(eaFFMSKeyArray, 0);
            foreach (jalreLin.eFF_FMSService e in eaFFMSKeyArray)
            {
                m_dicFilterFmsService[e] = source.m_dicFilterFmsService[e];
            }
            m_bFmsServiceIsSelected = source.m_bFmsServiceIsSelected;
        }
        #endregion

        #region LoadFilterData
        /// <summary>
        /// Reads the layout SaveFilterData writes, in the same order: version, last page, then per
        /// address a flag, a string, a range count and that many Int32 pairs, then one Boolean per
        /// entry of each of the six tables. Reading follows this instance's key enumeration, so the
        /// enum definitions must match those used when writing. If the stream ends early the reader
        /// throws, and the fields read so far stay updated.
        /// </summary>
        public void LoadFilterData(BinaryReader reader, bool bUserInfo)
        {
            uint dwVersion = reader.ReadUInt32();
            // On a version mismatch nothing after the version is read and no field changes;
            // bUserInfo decides whether the user sees a message box.
            if (dwVersion != m_dwFilterVersion)
            {
                // not correct version
                if (bUserInfo)
                {
                    MessageBox.Show(
                        MainDialog.Translate("Id_WrongFilterFormat"),
                        "",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                }
                return;
            }

            m_lLastFilterPage = reader.ReadInt32();
            eFF_Address[] eaAddrKeyArray = new eFF_Address[m_dicFilterAddress.Count];
            m_dicFilterAddress.Keys.CopyTo(eaAddrKeyArray, 0);
            int iCount;
            for (int i = 0; i < eaAddrKeyArray.Length; i++)
            {
                m_dicFilterAddress[eaAddrKeyArray[i]] = reader.ReadBoolean();
                m_dicFilterAddressString[eaAddrKeyArray[i]] = reader.ReadString();
                // A count of 2 followed by 1, 5, 8, 8 gives the ranges [1,5] and [8,8]. A negative
                // count reads no pairs because the inner loop does not run.
                iCount = reader.ReadInt32();
                m_dicFilterAddressRanges[eaAddrKeyArray[i]].Clear();
                for (int j = 0; j < iCount; j++)
                {
                    int[] range = new int[2];
                    range[0] = reader.ReadInt32();
                    range[1] = reader.ReadInt32();
                    m_dicFilterAddressRanges[eaAddrKeyArray[i]].Add(range);
                }
            }
            // Each selected flag is reset, then set only if a loaded entry other than eUnknown is
            // true, so a table with only eUnknown set reads as not selected.
            m_bClassIsSelected = false;
            jalreLin.eFF_DllClass[] eaDllClsKeyArray = 
                new jalreLin.eFF_DllClass[m_dicFilterDllClass.Count];
            m_dicFilterDllClass.Keys.CopyTo(eaDllClsKeyArray, 0);
            for (int i = 0; i < eaDllClsKeyArray.Length; i++)
            {
                m_dicFilterDllClass[eaDllClsKeyArray[i]] = reader.ReadBoolean();
                if ((eaDllClsKeyArray[i] != jalreLin.eFF_DllClass.eUnknown) &&
                    (m_dicFilterDllClass[eaDllClsKeyArray[i]] == true))
                    m_bClassIsSelected = true;
            }
            m_bPrioIsSelected = false;
            jalreLin.eFF_Priority[] eaPrioKeyArray = 
                new jalreLin.eFF_Priority[m_dicFilterPriority.Count];
            m_dicFilterPriority.Keys.CopyTo(eaPrioKeyArray, 0);
            for (int i = 0; i < eaPrioKeyArray.Length; i++)
            {
                m_dicFilterPriority[eaPrioKeyArray[i]] = reader.ReadBoolean();
                if ((eaPrioKeyArray[i] != jalreLin.eFF_Priority.eUnknown) &&
                    (m_dicFilterPriority[eaPrioKeyArray[i]] == true))
                    m_bPrioIsSelected = true;
            }
            m_bDllServiceIsSelected = false;
            jalreLin.eFF_DllService[] eaDllSrvKeyArray = 
                new jalreLin.eFF_DllService[m_dicFilterDllService.Count];
            m_dicFilterDllService.Keys.CopyTo(eaDllSrvKeyArray, 0);
            for (int i = 0; i < eaDllSrvKeyArray.Length; i++)
            {
                m_dicFilterDllService[eaDllSrvKeyArray[i]] = reader.ReadBoolean();
                if ((eaDllSrvKeyArray[i] != jalreLin.eFF_DllService.eUnknown) &&
                    (m_dicFilterDllService[eaDllSrvKeyArray[i]] == true))
                    m_bDllServiceIsSelected = true;
            }
            m_bFasServiceIsSelected = false;
            jalreLin.eFF_FASService[] eaFaSrvKeyArray = 
                new jalreLin.eFF_FASService[m_dicFilterFasService.Count];
            m_dicFilterFasService.Keys.CopyTo(eaFaSrvKeyArray, 0);
            for (int i = 0; i < eaFaSrvKeyArray.Length; i++)
            {
                m_dicFilterFasService[eaFaSrvKeyArray[i]] = reader.ReadBoolean();
                if ((eaFaSrvKeyArray[i] != jalreLin.eFF_FASService.eUnknown) &&
                    (m_dicFilterFasService[eaFaSrvKeyArray[i]] == true))
                    m_bFasServiceIsSelected = true;
            }
            m_bFmsClassIsSelected = false;
            jalreLin.eFF_FMSClass[] eaFmsClsKeyArray = 
                new jalreLin.eFF_FMSClass[m_dicFilterFmsClass.Count];
            m_dicFilterFmsClass.Keys.CopyTo(eaFmsClsKeyArray, 0);
            for (int i = 0; i < eaFmsClsKeyArray.Length; i++)
            {
                m_dicFilterFmsClass[eaFmsClsKeyArray[i]] = reader.ReadBoolean();
                if ((eaFmsClsKeyArray[i] != jalreLin.eFF_FMSClass.eUnknown) &&
                    (m_dicFilterFmsClass[eaFmsClsKeyArray[i]] == true))
                    m_bFmsClassIsSelected = true;
            }
            m_bFmsServiceIsSelected = false;
            jalreLin.eFF_FMSService[] eaFmsSrvKeyArray = 
                new jalreLin.eFF_FMSService[m_dicFilterFmsService.Count];
            m_dicFilterFmsService.Keys.CopyTo(eaFmsSrvKeyArray, 0);
            for (int i = 0; i < eaFmsSrvKeyArray.Length; i++)
            {
                m_dicFilterFmsService[eaFmsSrvKeyArray[i]] = reader.ReadBoolean();
                if ((eaFmsSrvKeyArray[i] != jalreLin.eFF_FMSService.eUnknown) &&
                    (m_dicFilterFmsService[eaFmsSrvKeyArray[i]] == true))
                    m_bFmsServiceIsSelected = true;
            }
        }
        #endregion

        #region SaveFilterData
        /// <summary>
        /// Writes the layout LoadFilterData expects. The selected flags are not stored because
        /// loading derives them. BinaryWriter writes each string with a length prefix, and a null
        /// address string would throw.
        /// </summary>
        public void SaveFilterData(BinaryWriter writer)
        {
            writer.Write(m_dwFilterVersion);
            writer.Write(m_lLastFilterPage);
            // Per address: flag, string, range count, then each pair as two Int32 values, element
            // 0 first.
            foreach (KeyValuePair<eFF_Address, Boolean> o in m_dicFilterAddress)
            {
                writer.Write(m_dicFilterAddress[o.Key]);
                writer.Write(m_dicFilterAddressString[o.Key]);
                writer.Write(m_dicFilterAddressRanges[o.Key].Count);
                foreach (int[] i in m_dicFilterAddressRanges[o.Key])
                {
                    writer.Write(i[0]);
                    writer.Write(i[1]);
                }
            }
            // The six tables follow as one Boolean per entry in dictionary enumeration order with
            // no count, so the reader must have the same entries.
            foreach (KeyValuePair<jalreLin.eFF_DllClass, Boolean> o in m_dicFilterDllClass)
                writer.Write(o.Value);

            foreach (KeyValuePair<jalreLin.eFF_Priority, Boolean> o in m_dicFilterPriority)
                writer.Write(o.Value);

            foreach (KeyValuePair<jalreLin.eFF_DllService, Boolean> o in m_dicFilterDllService)
                writer.Write(o.Value);

            foreach (KeyValuePair<jalreLin.eFF_FASService, Boolean> o in m_dicFilterFasService)
                writer.Write(o.Value);

            foreach (KeyValuePair<jalreLin.eFF_FMSClass, Boolean> o in m_dicFilterFmsClass)
                writer.Write(o.Value);

            foreach (KeyValuePair<jalreLin.eFF_FMSService, Boolean> o in m_dicFilterFmsService)
                writer.Write(o.Value);
        }
        #endregion

        #region FilterDataToByteArray
        /// <summary>
        /// Packs a compact form: four version bytes, then the address, class and priority flags as
        /// bit fields, one bit per entry in enumeration order, lowest bit first, eight per byte.
        /// Service tables, address strings, ranges and the last page are not included. With
        /// eSourceLink and eSource2Link set, the address section is 0x48 (bits 3 and 6) followed by
        /// 0x00.
        /// </summary>
        public byte[] FilterDataToByteArray()
        {
            List<byte> byData = new List<byte>();
            byte byTmp = 0;
            int nTmp = 0;

                #region Version
                // ByteArrayToFilterData reassembles these four bytes with the first one as most
                // significant.
                byData.Add(MainDialog.HiByte(MainDialog.HiWord((int)m_dwFilterVersion)));
                byData.Add(MainDialog.LoByte(MainDialog.HiWord((int)m_dwFilterVersion)));
                byData.Add(MainDialog.HiByte(MainDialog.LoWord((int)m_dwFilterVersion)));
                byData.Add(MainDialog.LoByte(MainDialog.LoWord((int)m_dwFilterVersion)));
                #endregion

                #region Address filter
                byTmp = 0;
                nTmp = 0;
                // nTmp counts bits in the current byte, and each full byte is appended and
                // restarted. Adding distinct powers of two below 256 cannot overflow byTmp.
                foreach (KeyValuePair<eFF_Address, Boolean> o in m_dicFilterAddress)
                {
                    if (m_dicFilterAddress[o.Key] == true)
                        byTmp += (byte)(1 << nTmp);
                    nTmp++;
                    if (nTmp == 8)
                    {
                        nTmp = 0;
                        byData.Add(byTmp);
                        byTmp = 0;
                    }
                }
                // A partly filled last byte is still appended, so each section takes its entry
                // count divided by eight, rounded up, in bytes, and the next section starts on a
                // fresh byte.
                if (nTmp != 0)
                    byData.Add(byTmp);
                #endregion

                #region Class Filter
                byTmp = 0;
                nTmp = 0;
                foreach (KeyValuePair<jalreLin.eFF_DllClass, Boolean> o in m_dicFilterDllClass)
                {
                    if (m_dicFilterDllClass[o.Key] == true)
                        byTmp += (byte)(1 << nTmp);
                    nTmp++;
                    if (nTmp == 8)
                    {
                        nTmp = 0;
                        byData.Add(byTmp);
                        byTmp = 0;
                    }
                }
                if (nTmp != 0)
                    byData.Add(byTmp);
                #endregion

                #region Priority Filter
                byTmp = 0;
                nTmp = 0;
                foreach (KeyValuePair<jalreLin.eFF_Priority, Boolean> o in m_dicFilterPriority)
                {
                    if (m_dicFilterPriority[o.Key] == true)
                        byTmp += (byte)(1 << nTmp);
                    nTmp++;
                    if (nTmp == 8)
                    {
                        nTmp = 0;
                        byData.Add(byTmp);
                        byTmp = 0;
                    }
                }
                if (nTmp != 0)
                    byData.Add(byTmp);
                #endregion

            return byData.ToArray();
        }
        #endregion

        #region ByteArrayToFilterData
        /// <summary>
        /// Reverses FilterDataToByteArray for the version and the address, class and priority
        /// flags; all other fields are untouched. It returns as soon as the data runs out, so
        /// earlier sections keep their new values and later ones keep their old values.
        /// </summary>
        public void ByteArrayToFilterData(byte[] byData)
        {
            int nCount = 0;
            int nIdx = 0;

            // Fewer than four bytes, including an empty array, returns with nothing changed; a
            // null array throws at Length.
            if (byData.Length < nIdx + 4)
                return;
            // Bytes 0 to 3 form the version with the most significant byte first, so 0x12, 0x34,
            // 0x56, 0x78 would give 0x12345678.
            uint dwVersion = (uint)(
                             (((byte)byData[nIdx    ]) << 24) + 
                             (((byte)byData[nIdx + 1]) << 16) + 
                             (((byte)byData[nIdx + 2]) << 8) + 
                              ((byte)byData[nIdx+3]));
            nIdx+=4;

            // A mismatch only writes a trace line when MainDialog.m_bLogging is on, and leaves
            // every field as it was.
            if (dwVersion != m_dwFilterVersion)
            {
                // not correct version
                if (MainDialog.m_bLogging) 
                    Trace.WriteLine("isFieldDiag:  filter data in wrong format");
                return;
            }
            m_dwFilterVersion = dwVersion;

            #region Address filter
            nCount = 0;
            eFF_Address[] eaFFAKeyArray = new eFF_Address[m_dicFilterAddress.Count];
            m_dicFilterAddress.Keys.CopyTo(eaFFAKeyArray, 0);
            foreach (eFF_Address e in eaFFAKeyArray)
            {
                // Each entry needs the byte at nIdx, so if the data ends inside a section,
                // decoding stops at that entry.
                if (byData.Length < nIdx + 1)
                    return;
                // Bit nCount of the current byte gives this entry's value; after eight entries
                // nIdx moves on to the next byte.
                if ((byData[nIdx] & (1 << nCount)) == (1 << nCount))
                    m_dicFilterAddress[e] = true;
                else
                    m_dicFilterAddress[e] = false;
                nCount++;
                if (nCount == 8)
                {
                    nCount = 0;
                    nIdx++;
                }
            }
            // Skips the rest of a partly used byte so the next section starts where
            // FilterDataToByteArray began it. With nine address entries and nIdx starting at 4,
            // the ninth entry reads bit 0 of byte 5, and the class section starts at byte 6.
            if (nCount != 0)
                nIdx++;
            #endregion

            #region Class filter
            nCount = 0;
            // Here the selected flag is set whenever any decoded bit in the section is set,
            // whichever entry it belongs to.
            m_bClassIsSelected = false;
            jalreLin.eFF_DllClass[] eaFFDCKeyArray = 
                new jalreLin.eFF_DllClass[m_dicFilterDllClass.Count];
            m_dicFilterDllClass.Keys.CopyTo(eaFFDCKeyArray, 0);
            foreach (jalreLin.eFF_DllClass e in eaFFDCKeyArray)
            {
                if (byData.Length < nIdx + 1)
                    return;
                if ((byData[nIdx] & (1 << nCount)) == (1 << nCount))
                {
                    m_dicFilterDllClass[e] = true;
                    m_bClassIsSelected = true;
                }
                else
                    m_dicFilterDllClass[e] = false;
                nCount++;
                if (nCount == 8)
                {
                    nCount = 0;
                    nIdx++;
                }
            }
            if (nCount != 0)
                nIdx++;
            #endregion

            #region Priority filter
            nCount = 0;
            m_bPrioIsSelected = false;
            jalreLin.eFF_Priority[] eaFFPKeyArray = 
                new jalreLin.eFF_Priority[m_dicFilterPriority.Count];
            m_dicFilterPriority.Keys.CopyTo(eaFFPKeyArray, 0);
            foreach (jalreLin.eFF_Priority e in eaFFPKeyArray)
            {
                if (byData.Length < nIdx + 1)
                    return;
                if ((byData[nIdx] & (1 << nCount)) == (1 << nCount))
                {
                    m_dicFilterPriority[e] = true;
                    m_bPrioIsSelected = true;
                }
                else
                    m_dicFilterPriority[e] = false;
                nCount++;
                if (nCount == 8)
                {
                    nCount = 0;
                    nIdx++;
                }
            }
            if (nCount != 0)
                nIdx++;
            #endregion
        }
        #endregion

        #region GetFilterString
        /// <summary>
        /// Joins each selected class entry other than eUnknown as "FC=" plus its Description text
        /// or member name, separated by " # ". Two entries described X and Y give "FC=X # FC=Y",
        /// and no selection gives an empty string.
        /// </summary>
        public string GetFilterString()
        {
            jalreLin.eFF_DllClass[] eaFFDCKeyArray = 
                new jalreLin.eFF_DllClass[m_dicFilterDllClass.Count];
            m_dicFilterDllClass.Keys.CopyTo(eaFFDCKeyArray, 0);
            string sFilter = "";
            foreach (jalreLin.eFF_DllClass e in eaFFDCKeyArray)
            {
                if ((e != jalreLin.eFF_DllClass.eUnknown) && m_dicFilterDllClass[e])
                {
                    if (sFilter.Length > 0)
                    {
                        sFilter += " # ";
                    }
                    sFilter += "FC=";
                    sFilter += EnumDescrConverter.GetEnumDescr(e);
                }
            }
            return sFilter;
        }
        #endregion

        #region DecodeAddressFilterString
        /// <summary>
        /// Replaces the range list of one address with ranges parsed from text; that address's flag
        /// and string are not touched. Each piece is either low-high or a single number, and a
        /// piece that does not parse to a non-negative Int32 is skipped. For example, "1,4-2;9"
        /// gives [1,1], [2,4] and [9,9], and "" gives no ranges.
        /// </summary>
        public void DecodeAddressFilterString(string sFilter, eFF_Address address)
        {
            int lTmp;
            int lMin;
            int lMax;
            String[] aStrings;
            String[] aString;
            int[] range;

            m_dicFilterAddressRanges[address].Clear();
            // Separators are single characters, so "1, 2" yields the piece " 2", which still
            // parses, while a doubled separator yields an empty piece that is skipped.
            aStrings = sFilter.Split(new char[] { ',', ';' });
            foreach (String o in aStrings)
            {

                range = new int[2];
                aString = o.Split(new char[] { '-' });
                // With more than one '-', only the first two parts are used, so "1-2-3" gives
                // [1,2].
                if (aString.Length >= 2)
                {
                    lMin = -1;
                    try { lMin = Convert.ToInt32(aString[0]); } catch { } 

                    lMax = -1;
                    try { lMax = Convert.ToInt32(aString[1]); } catch { } 

                    // If either end fails to parse, is negative, or both ends are equal, the piece
                    // is retried below as one number. A leading minus such as "-3" splits into an
                    // empty first part, fails here, and is then parsed as -3 and dropped.
                    if (lMin >= 0 && lMax >= 0 && lMin != lMax)
                    {
                        // Reversed ends are swapped, so "10-3" is stored as [3,10].
                        if (lMin > lMax)
                        {
                            lTmp = lMin;
                            lMin = lMax;
                            lMax = lTmp;
                        }
                        range[0] = lMin;
                        range[1] = lMax;
                        m_dicFilterAddressRanges[address].Add(range);
                        continue;
                    }
                }

                // Convert.ToInt32 accepts surrounding whitespace, so " 7 " gives [7,7]. Empty or
                // non-numeric pieces throw, the exception is caught, and nothing is added.
                lTmp = -1;
                try { lTmp = Convert.ToInt32(o); } catch { }
                if (lTmp >= 0)
                {
                    range[0] = lTmp;
                    range[1] = lTmp;
                    m_dicFilterAddressRanges[address].Add(range);
                }
            }
        }
        #endregion
    }
}
