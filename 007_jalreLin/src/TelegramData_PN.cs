/*
 * Nested records for one decoded PROFINET frame: the Ethernet-level L2 record owns an L3 record,
 * which owns an L4 record. Each parent builds its child in its constructor, so the whole chain
 * exists before decoding starts. Each level keeps its own valid and decoded flags and its own
 * payload bytes, which start as an empty array.
 */
using System;

namespace jalreLin
{
    public class TelegramData_PN_L2
    {
        public bool m_bValid;
        public bool m_bDecoded;
        public eDecodeError m_eDecodeError;

        /// <summary>
        /// Sized for 6-byte MAC addresses and a 2-byte type field; m_byVlanTag stays null unless it
        /// is set.
        /// </summary>
        public byte[] m_byDAddr = new byte[6];
        public byte[] m_bySAddr = new byte[6];
        public byte[] m_byType = new byte[2];
        public byte[] m_byVlanTag;
        public ePN_EtherType m_eEtherType;
        public byte[] m_byData;

        public TelegramData_PN_L3 m_sDataL3;

        public TelegramData_PN_L2()
        {
            m_bValid = false;
            m_bDecoded = false;
            m_eDecodeError = eDecodeError.eNoError;

            m_byData = new byte[0];

            m_sDataL3 = new TelegramData_PN_L3();
        }
    }

    public class TelegramData_PN_L3
    {
        // IP or RT/PTCP
        public bool m_bValid;
        public bool m_bDecoded;
        public eDecodeError m_eDecodeError;

        public byte[] m_byRPC;

        public ePN_FrameId m_eFrameId;
        public UInt16 m_wFrameId;
        public ePN_RPC_PacketType m_eRpcPacketType;
        public ePN_RPC_Operation m_eRpcOperation;

        public byte[] m_byData;
        public string m_sInfo;

        public TelegramData_PN_L4 m_sDataL4;

        /// <summary>
        /// m_eDecodeError and m_eFrameId are left at zero, which means eNoError and eUnknown;
        /// m_byRPC stays null.
        /// </summary>
        public TelegramData_PN_L3()
        {
            m_bValid = false;
            m_bDecoded = false;
            m_wFrameId = 0;
            m_byData = new byte[0];
            m_sInfo = "";
            
            m_sDataL4 = new TelegramData_PN_L4();
        }
    }

    public class TelegramData_PN_L4
    {
         // ICMP, PN-DCE/RPC, UDP, TCP, PN-IO, PN-DCP, ...
        public bool m_bValid;
        public bool m_bDecoded;
        public eDecodeError m_eDecodeError;
        public string m_sInfo;
        public byte[] m_byData;

        /// <summary>
        /// m_eDecodeError is left at zero, which means eNoError.
        /// </summary>
        public TelegramData_PN_L4()
        {
            m_bValid = false;
            m_bDecoded = false;
            m_sInfo = "";
            m_byData = new byte[0];
        }
    }

}
