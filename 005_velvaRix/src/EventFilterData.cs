/*
 * Holds an event filter: one flag per address, plus five groups that each have an "all" flag and a
 * code-to-text dictionary for status events and for events. The constructor sets every flag to one
 * value and creates empty dictionaries, which the other methods need to exist. SetFilterData
 * copies another filter into this one. SaveFilterData and LoadFilterData write and read one binary
 * layout in the same field order, so any change to one must be mirrored in the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace velvaRix
{
    /// <summary>
    /// Event filter class
    /// </summary>
    public class EventFilterData
    {
        /// <summary>
        /// Holds indexes 0 to 126. The count 127 is repeated in the load and save loops, so
        /// resizing this array means changing those loops as well.
        /// </summary>
        public bool[] m_bFilterAddress = new bool[127];
        /// <summary>
        /// SaveFilterData writes this first and LoadFilterData compares against it. A stream with
        /// any other value is not read further.
        /// </summary>
        public uint m_dwFilterVersion = 1;
        /// <summary>
        /// SetFilterData copies this, but it is neither saved nor loaded, so after a load it keeps
        /// its previous value.
        /// </summary>
        public int m_lLastFilterPage = -1;
        public bool[] m_bAllStatusEvents = new bool[5];
        public bool[] m_bAllEvents = new bool[5];
        /// <summary>
        /// Indexed by group 0 to 4, each entry mapping an event code to text.
        /// </summary>
        public Dictionary<UInt16, string>[] m_dicStatusEvents = new Dictionary<UInt16, string>[5];
        public Dictionary<UInt16, string>[] m_dicEvents = new Dictionary<UInt16, string>[5];

        /// <summary>
        /// Constructor with default settings
        /// </summary>
        /// <param name="bSet"></param>
        public EventFilterData(bool bSet)
        {
            for (int i = 0; i < m_bFilterAddress.Length; i++ )
            {
                m_bFilterAddress[i] = bSet;
            }
            // Five groups, each starting with empty dictionaries so that no code is individually
            // listed.
            for (int i = 0; i < 5; i++)
            {
                m_dicStatusEvents[i] = new Dictionary<UInt16, string>();
                m_dicEvents[i] = new Dictionary<UInt16, string>();
                m_bAllStatusEvents[i] = bSet;
                m_bAllEvents[i] = bSet;
            }
        }

        /// <summary>
        /// Set filter data based on an existing filter
        /// </summary>
        /// <param name="source">Source filter</param>
        public void SetFilterData(EventFilterData source)
        {
            for (int i = 0; i < m_bFilterAddress.Length; i++)
            {
                m_bFilterAddress[i] = source.m_bFilterAddress[i];
            }
            for (int i = 0; i < 5; i++)
            {
                m_bAllStatusEvents[i] = source.m_bAllStatusEvents[i];
                m_bAllEvents[i] = source.m_bAllEvents[i];

                // Clearing first makes the result an exact copy; adding onto old entries would
                // throw on any key that both filters hold.
                m_dicStatusEvents[i].Clear();
                m_dicEvents[i].Clear();
                foreach (var item in source.m_dicStatusEvents[i])
                {
                    m_dicStatusEvents[i].Add(item.Key, item.Value);
                }
                foreach (var item in source.m_dicEvents[i])
                {
                    m_dicEvents[i].Add(item.Key, item.Value);
                }
            }
            m_lLastFilterPage = source.m_lLastFilterPage;
        }

        /// <summary>
        /// Load filter data from file
        /// </summary>
        /// <param name="reader">Open file reader</param>
        public void LoadFilterData(BinaryReader reader)
        {
            uint version = reader.ReadUInt32();
            // On a mismatch only the four version bytes are consumed, and every field keeps its
            // current value.
            if (version != m_dwFilterVersion) return;

            for (int i = 0; i < 127; i++)
            {
                m_bFilterAddress[i] = reader.ReadBoolean();
            }
            for (int i = 0; i < 5; i++)
            {
                m_bAllStatusEvents[i] = reader.ReadBoolean();
                m_bAllEvents[i] = reader.ReadBoolean();

                m_dicStatusEvents[i].Clear();
                // The count is read as Int32 to match SaveFilterData. A repeated key makes Add
                // throw partway through, leaving earlier groups already replaced.
                int count = reader.ReadInt32();
                for (int j = 0; j < count; j++)
                {
                    UInt16 key = reader.ReadUInt16();
                    string val = reader.ReadString();
                    m_dicStatusEvents[i].Add(key, val);
                }

                m_dicEvents[i].Clear();
                count = reader.ReadInt32();
                for (int j = 0; j < count; j++)
                {
                    UInt16 key = reader.ReadUInt16();
                    string val = reader.ReadString();
                    m_dicEvents[i].Add(key, val);
                }
            }
        }

        /// <summary>
        /// Save filter data to file
        /// </summary>
        /// <param name="writer">Open file writer</param>
        public void SaveFilterData(BinaryWriter writer)
        {
            // Layout: version, 127 address booleans, then for each group two booleans, the status
            // count and its pairs, and the event count and its pairs.
            writer.Write(m_dwFilterVersion);

            for (int i = 0; i < 127; i++)
            {
                writer.Write(m_bFilterAddress[i]);
            }
            for (int i = 0; i < 5; i++)
            {
                writer.Write(m_bAllStatusEvents[i]);
                writer.Write(m_bAllEvents[i]);

                writer.Write(Convert.ToInt32(m_dicStatusEvents[i].Count));
                foreach (var item in m_dicStatusEvents[i])
                {
                    // The key takes two bytes and the value is a length-prefixed string, matching
                    // ReadUInt16 and ReadString in LoadFilterData.
                    writer.Write(item.Key);
                    writer.Write(item.Value);
                }

                writer.Write(Convert.ToInt32(m_dicEvents[i].Count));
                foreach (var item in m_dicEvents[i])
                {
                    writer.Write(item.Key);
                    writer.Write(item.Value);
                }
            }
        }
    }

}
