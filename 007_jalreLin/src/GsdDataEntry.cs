/*
 * Holds the identifying data of one device description file: a 16-bit ident number, five
 * descriptive strings and the file path. ToStream and FromStream write and read these seven fields
 * in the same fixed order, so a change to one method must be made in the other as well, or every
 * field after the change is misread.
 */
using System;
using System.IO;

namespace jalreLin
{
    public class GsdDataEntry
    {
        public UInt16 m_wIdentNo;
        public string m_sVendor;
        public string m_sDeviceType;
        public string m_sRevision;
        public string m_sHWRevision;
        public string m_sSWRevision;
        public string m_sFilePath;
        

        /// <summary>
        /// Strings start empty rather than null, so ToStream can run on a fresh entry;
        /// BinaryWriter.Write(string) throws on a null string.
        /// </summary>
        public GsdDataEntry()
        {
            m_wIdentNo = 0;
            m_sVendor = "";
            m_sDeviceType = "";
            m_sRevision = "";
            m_sHWRevision = "";
            m_sSWRevision = "";
            m_sFilePath = "";
        }

        /// <summary>
        /// No argument is checked here; a null string stored now makes a later ToStream call throw.
        /// </summary>
        public GsdDataEntry(UInt16 wIdentNo, string sVendor, string sDeviceType, string sRevision, 
            string sHWRevision, string sSWRevision, string sFilePath)
        {
            m_wIdentNo = wIdentNo;
            m_sVendor = sVendor;
            m_sDeviceType = sDeviceType;
            m_sRevision = sRevision;
            m_sHWRevision = sHWRevision;
            m_sSWRevision = sSWRevision;
            m_sFilePath = sFilePath;
        }

        /// <summary>
        /// Writes the ident number as two raw bytes, then each string with the length prefix
        /// BinaryWriter puts before strings.
        /// </summary>
        public void ToStream(BinaryWriter writer)
        {
            writer.Write(m_wIdentNo);
            writer.Write(m_sVendor);
            writer.Write(m_sDeviceType);
            writer.Write(m_sRevision);
            writer.Write(m_sHWRevision);
            writer.Write(m_sSWRevision);
            writer.Write(m_sFilePath);
        }

        /// <summary>
        /// Reads the fields back in exactly the order ToStream wrote them; a stream that ends early
        /// makes the reader throw EndOfStreamException.
        /// </summary>
        public void FromStream(BinaryReader reader)
        {
            m_wIdentNo = reader.ReadUInt16();
            m_sVendor = reader.ReadString();
            m_sDeviceType = reader.ReadString();
            m_sRevision = reader.ReadString();
            m_sHWRevision = reader.ReadString();
            m_sSWRevision = reader.ReadString();
            m_sFilePath = reader.ReadString();
        }
    }
}
