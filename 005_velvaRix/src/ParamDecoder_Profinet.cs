/*
 * Turns the bytes of a captured PROFINET frame, held in m_PN_L3_Data, into RTF text for display
 * and a one-line summary in m_sInfoString. DecodePN_RpcHeader parses the RPC header in m_byRPC and
 * writes the packet type and operation back into m_PN_L3_Data. DecodePN_L3 then picks one decoder
 * for the payload in m_byData: by those stored values when RPC bytes are present, and by the frame
 * ID otherwise. The PDU and DCP decoders share the cursor m_iOffset, which each entry method
 * resets to zero and each helper moves forward field by field. The DCP header also leaves the
 * service, the response flag and the data length in fields that the later block decoders read. A
 * field whose bytes are missing is left out of the text while the cursor still advances by its
 * width.
 */
using jalreLin;
using System;

namespace velvaRix
{
	public class ParamDecoder_Profinet
	{
		/// <summary>
		/// Input and output of the decoders. The caller fills m_byRPC with the RPC header bytes and
		/// m_byData with the payload, or sets the frame ID for frames without RPC.
		/// DecodePN_RpcHeader writes the parsed packet type and operation back into
		/// m_eRpcPacketType and m_eRpcOperation, and DecodePN_L3_ProfinetPDU later reads them to
		/// choose its title, so for RPC frames the header has to be decoded first.
		/// </summary>
		public jalreLin.TelegramData_PN_L3 m_PN_L3_Data;

		/// <summary>
		/// Response flag taken from bit 0 of the DCP service type byte by
		/// DecodePN_L3_DCP_MC_Header. DecodePN_L3_GetSet reads it after the header to choose
		/// between the response and request block decoders. It is only rewritten when the service
		/// type byte is present; otherwise it keeps the value from an earlier frame.
		/// </summary>
		private bool m_bPN_L3_IsResponse = false;
		/// <summary>
		/// Shared read cursor into m_byData. Each entry decoder sets it to zero, and the helpers
		/// move it forward by the width of every field they pass, even when those bytes are
		/// missing. It can therefore point past the end of the array, which is why reads first
		/// compare Length with the cursor plus the field width.
		/// </summary>
		private int m_iOffset = 0;
		/// <summary>
		/// Length field from the DCP header. The header itself takes 10 bytes, so the block loops
		/// run while m_iDcpDataLength + 10 &gt; m_iOffset; a data length of 24, for example, lets
		/// blocks be read until the cursor reaches byte 34. It is zeroed at the start of each
		/// header decode, so a header too short to hold the length yields no blocks.
		/// </summary>
		private int m_iDcpDataLength = 0;
		/// <summary>
		/// Values of the 20-byte header in front of the PROFINET blocks, stored by
		/// DecodePN_L3_ProfinetPduHeader. Each one is only overwritten when its four bytes are
		/// present.
		/// </summary>
		private long m_lRpcArgsMax = 0;
		private long m_lRpcArgsLen = 0;
		private long m_lRpcMaxCount = 0;
		private long m_lRpcOffset = 0;
		/// <summary>
		/// Number of block bytes announced after the 20-byte header.
		/// DecodePN_L3_ProfinetPDU_Header_Blocks keeps naming blocks while this count plus 20
		/// exceeds the cursor.
		/// </summary>
		private long m_lRpcActualCount = 0;
		/// <summary>
		/// DCP service ID byte kept by the header decoder. DecodePN_L3_GetSet treats 3 as Get and 4
		/// as Set, and returns an empty result for any other value.
		/// </summary>
		private byte m_byPN_L3_Service = 0;

		/// <summary>
		/// One-line summary built alongside the RTF text. DecodePN_RpcHeader, DecodePN_L3_RTC and
		/// the DCP entry decoders restart it. DecodePN_L3_ProfinetPDU instead appends block names
		/// to what the RPC header left, giving for example "Read Request, IODReadResHeader".
		/// </summary>
		public string m_sInfoString = "";

		#region Remote Procedure Call (RPC)

		/// <summary>
		/// Reads the 80-byte RPC header in m_byRPC field by field and returns it as an RTF
		/// document. iCounter moves by each field's width whether or not the field could be shown,
		/// so a short buffer only loses its trailing fields and never shifts the later ones.
		/// Multi-byte numbers follow the integer-encoding nibble of the data representation field.
		/// Besides the text, it stores the packet type and operation into m_PN_L3_Data and leaves a
		/// summary such as "Connect Request" in m_sInfoString.
		/// </summary>
		public string DecodePN_RpcHeader()
		{
			// Cleared before the empty check, so a frame without RPC bytes leaves no stale summary
			// behind.
			m_sInfoString = "";

			if (m_PN_L3_Data.m_byRPC == null || m_PN_L3_Data.m_byRPC.Length == 0)
				return "";

			string sDecodeResult = "";
			string sTemp = "";

			// Opens the RTF group that the closing brace at the end of the method completes.
			// \tx3000 places a tab stop at 3000 twips, so every "label:\tab value" line lines up
			// in two columns.
			sDecodeResult += "{\\rtf1";
			sDecodeResult += "\\tx3000 ";
			sDecodeResult += "{\\b \\ul Remote Procedure Call\\par}\\line ";

			// iCounter is the offset of the current field inside m_byRPC; iTemp is reused for
			// every 16-bit value read below.
			int iCounter = 0;
			int iTemp = 0;

			// Version
			if (m_PN_L3_Data.m_byRPC.Length > iCounter)
			{
				sDecodeResult += "Version:\\tab ";
				sDecodeResult += m_PN_L3_Data.m_byRPC[iCounter].ToString();
				sDecodeResult += "\\par ";
			}
			iCounter++;

			// Packet Type
			if (m_PN_L3_Data.m_byRPC.Length > iCounter)
			{
				sDecodeResult += "Packet Type:\\tab ";
				// Packet type byte. The matching enum value is stored for DecodePN_L3_ProfinetPDU,
				// which decodes blocks only for Request and Response. A value above 10 stores
				// eUnknown and leaves sTemp empty, so neither the text nor the summary names it.
				byte byTemp = m_PN_L3_Data.m_byRPC[iCounter];
				switch (byTemp)
				{
					case 0:
						sTemp = "Request";
						m_PN_L3_Data.m_eRpcPacketType = ePN_RPC_PacketType.eRequest;
						break;
					case 1:
						sTemp = "Ping";
						m_PN_L3_Data.m_eRpcPacketType = ePN_RPC_PacketType.ePing;
						break;
					case 2:
						sTemp = "Response";
						m_PN_L3_Data.m_eRpcPacketType = ePN_RPC_PacketType.eResponse;
						break;
					case 3:
						sTemp = "Fault";
						m_PN_L3_Data.m_eRpcPacketType = ePN_RPC_PacketType.eFault;
						break;
					case 4:
						sTemp = "Working";
						m_PN_L3_Data.m_eRpcPacketType = ePN_RPC_PacketType.eWorking;
						break;
					case 5:
						sTemp = "No call, response to ping";
						m_PN_L3_Data.m_eRpcPacketType = ePN_RPC_PacketType.ePingResponse;
						break;
					case 6:
						sTemp = "Reject";
						m_PN_L3_Data.m_eRpcPacketType = ePN_RPC_PacketType.eReject;
						break;
					case 7:
						sTemp = "Acknowledge";
						m_PN_L3_Data.m_eRpcPacketType = ePN_RPC_PacketType.eAcknowledge;
						break;
					case 8:
						sTemp = "Connectionless cancel";
						m_PN_L3_Data.m_eRpcPacketType = ePN_RPC_PacketType.eCancel;
						break;
					case 9:
						sTemp = "Fragment acknowledge";
						m_PN_L3_Data.m_eRpcPacketType = ePN_RPC_PacketType.eFragAcknowledge;
						break;
					case 10:
						sTemp = "Cancel acknowledge";
						m_PN_L3_Data.m_eRpcPacketType = ePN_RPC_PacketType.eCancelAcknowledge;
						break;
					default:
						m_PN_L3_Data.m_eRpcPacketType = ePN_RPC_PacketType.eUnknown;
						break;
				}
				// The summary starts with the packet type. The operation name is put in front of
				// it further down, giving for example "Write Response".
				m_sInfoString = sTemp;
				sDecodeResult += sTemp;
				sDecodeResult += "\\par ";
			}
			iCounter++;

			// Flags 1
			// Flags 2
			if (m_PN_L3_Data.m_byRPC.Length >= iCounter + 2)
			{
				// Both flag bytes must be present. The first supplies bits 1 to 6 and the second
				// only its bit 1; for example, a first byte of 0x20 prints "yes" only for
				// Idempotent.
				sDecodeResult += "Flags:";
				sDecodeResult += "\\tab Last fragmend: ";
				if ((m_PN_L3_Data.m_byRPC[iCounter] & 0x02) == 0)
					sDecodeResult += "no";
				else
					sDecodeResult += "yes";
				sDecodeResult += "\\par ";
				sDecodeResult += "\\tab Fragment: ";
				if ((m_PN_L3_Data.m_byRPC[iCounter] & 0x04) == 0)
					sDecodeResult += "no";
				else
					sDecodeResult += "yes";
				sDecodeResult += "\\par ";
				sDecodeResult += "\\tab No fragment acknowledge requested: ";
				if ((m_PN_L3_Data.m_byRPC[iCounter] & 0x08) == 0)
					sDecodeResult += "no";
				else
					sDecodeResult += "yes";
				sDecodeResult += "\\par ";
				sDecodeResult += "\\tab Maybe: ";
				if ((m_PN_L3_Data.m_byRPC[iCounter] & 0x10) == 0)
					sDecodeResult += "no";
				else
					sDecodeResult += "yes";
				sDecodeResult += "\\par ";
				sDecodeResult += "\\tab Idempotent: ";
				if ((m_PN_L3_Data.m_byRPC[iCounter] & 0x20) == 0)
					sDecodeResult += "no";
				else
					sDecodeResult += "yes";
				sDecodeResult += "\\par ";
				sDecodeResult += "\\tab Broadcast: ";
				if ((m_PN_L3_Data.m_byRPC[iCounter] & 0x40) == 0)
					sDecodeResult += "no";
				else
					sDecodeResult += "yes";
				sDecodeResult += "\\par ";

				sDecodeResult += "\\tab Cancel was pending at call end: ";
				if ((m_PN_L3_Data.m_byRPC[iCounter + 1] & 0x02) == 0)
					sDecodeResult += "no";
				else
					sDecodeResult += "yes";
				sDecodeResult += "\\par ";
			}
			iCounter += 2;

			// Data representation
			bool bBigEndian = true;
			// These three bytes decide how the later numbers are read. bBigEndian stays true
			// unless the high nibble of the first byte is 1, so a missing or unlisted encoding
			// falls back to big endian. For example, a first byte of 0x10 gives ASCII from the low
			// nibble 0 and little endian from the high nibble 1. The third byte is skipped without
			// being shown.
			if (m_PN_L3_Data.m_byRPC.Length >= iCounter + 3)
			{
				sDecodeResult += "Data Representation:\\par ";

				sDecodeResult += "- Character encoding:\\tab ";
				iTemp = m_PN_L3_Data.m_byRPC[iCounter] & 0x0f;
				switch (iTemp)
				{
					case 0:
						sDecodeResult += "ASCII";
						break;
					case 1:
						sDecodeResult += "EBCDIC";
						break;
				}
				sDecodeResult += "\\par ";

				sDecodeResult += "- Integer encoding:\\tab ";
				iTemp = (m_PN_L3_Data.m_byRPC[iCounter] & 0xf0) >> 4;
				switch (iTemp)
				{
					case 0:
						sDecodeResult += "Big endian";
						break;
					case 1:
						bBigEndian = false;
						sDecodeResult += "Little endian";
						break;
				}
				sDecodeResult += "\\par ";

				sDecodeResult += "- Floating point representation\\tab ";
				// The second byte selects the floating point format; a value above 3 prints
				// nothing after the label.
				switch (m_PN_L3_Data.m_byRPC[iCounter + 1])
				{
					case 0:
						sDecodeResult += "IEEE";
						break;
					case 1:
						sDecodeResult += "VAX";
						break;
					case 2:
						sDecodeResult += "CRAY";
						break;
					case 3:
						sDecodeResult += "IBM";
						break;
				}
				sDecodeResult += "\\par ";
			}
			iCounter += 3;

			// Serial high
			byte bySerialHigh = 0;
			if (m_PN_L3_Data.m_byRPC.Length > iCounter)
			{
				// Only the high byte of the serial number sits here. It is held in bySerialHigh
				// until the low byte at the end of the header is read, and both are printed
				// together.
				bySerialHigh = m_PN_L3_Data.m_byRPC[iCounter];
			}
			iCounter++;

			// Object UID
			bool bIsEndPointMapper = false;
			// bIsEndPointMapper is set when the object UUID or the interface UUID matches the
			// strings tested below. It later switches the operation number to the endpoint
			// mapper's own names.
			if (m_PN_L3_Data.m_byRPC.Length >= iCounter + 16)
			{
				sDecodeResult += "Object UUID:\\tab ";
				// The 16 bytes are printed in the order they arrive, as upper-case hex pairs
				// grouped 4-2-2-2-6 with dashes. The string comparisons that follow match against
				// exactly this text.
				string sObjectUUID = string.Format("{0:X2}{1:X2}{2:X2}{3:X2}-{4:X2}{5:X2}-{6:X2}{7:X2}-{8:X2}{9:X2}-{10:X2}{11:X2}{12:X2}{13:X2}{14:X2}{15:X2}",
								m_PN_L3_Data.m_byRPC[iCounter],
								m_PN_L3_Data.m_byRPC[iCounter + 1],
								m_PN_L3_Data.m_byRPC[iCounter + 2],
								m_PN_L3_Data.m_byRPC[iCounter + 3],
								m_PN_L3_Data.m_byRPC[iCounter + 4],
								m_PN_L3_Data.m_byRPC[iCounter + 5],
								m_PN_L3_Data.m_byRPC[iCounter + 6],
								m_PN_L3_Data.m_byRPC[iCounter + 7],
								m_PN_L3_Data.m_byRPC[iCounter + 8],
								m_PN_L3_Data.m_byRPC[iCounter + 9],
								m_PN_L3_Data.m_byRPC[iCounter + 10],
								m_PN_L3_Data.m_byRPC[iCounter + 11],
								m_PN_L3_Data.m_byRPC[iCounter + 12],
								m_PN_L3_Data.m_byRPC[iCounter + 13],
								m_PN_L3_Data.m_byRPC[iCounter + 14],
								m_PN_L3_Data.m_byRPC[iCounter + 15]);
				sDecodeResult += sObjectUUID;
				sDecodeResult += "\\par ";
				if (sObjectUUID == "00000000-0000-0000-0000-000000000000")
				{
					bIsEndPointMapper = true;
					sDecodeResult += "\\tab (Endpoint mapper)\\par ";
				}
			}
			iCounter += 16;

			// Interface UUID
			if (m_PN_L3_Data.m_byRPC.Length >= iCounter + 16)
			{
				sDecodeResult += "Interface UUID:\\tab ";
				string sInterfaceUUID = string.Format("{0:X2}{1:X2}{2:X2}{3:X2}-{4:X2}{5:X2}-{6:X2}{7:X2}-{8:X2}{9:X2}-{10:X2}{11:X2}{12:X2}{13:X2}{14:X2}{15:X2}",
								m_PN_L3_Data.m_byRPC[iCounter],
								m_PN_L3_Data.m_byRPC[iCounter + 1],
								m_PN_L3_Data.m_byRPC[iCounter + 2],
								m_PN_L3_Data.m_byRPC[iCounter + 3],
								m_PN_L3_Data.m_byRPC[iCounter + 4],
								m_PN_L3_Data.m_byRPC[iCounter + 5],
								m_PN_L3_Data.m_byRPC[iCounter + 6],
								m_PN_L3_Data.m_byRPC[iCounter + 7],
								m_PN_L3_Data.m_byRPC[iCounter + 8],
								m_PN_L3_Data.m_byRPC[iCounter + 9],
								m_PN_L3_Data.m_byRPC[iCounter + 10],
								m_PN_L3_Data.m_byRPC[iCounter + 11],
								m_PN_L3_Data.m_byRPC[iCounter + 12],
								m_PN_L3_Data.m_byRPC[iCounter + 13],
								m_PN_L3_Data.m_byRPC[iCounter + 14],
								m_PN_L3_Data.m_byRPC[iCounter + 15]);
				sDecodeResult += sInterfaceUUID;
				sDecodeResult += "\\par ";
				// Known interface UUIDs get a readable tag on the next line; any other UUID is
				// shown without one.
				if (sInterfaceUUID == "DEA00001-6C97-11D1-8271-00A02442DF7D")
					sDecodeResult += "\\tab (Device interface)\\par ";
				if (sInterfaceUUID == "DEA00002-6C97-11D1-8271-00A02442DF7D")
					sDecodeResult += "\\tab (Controller interface)\\par ";
				if (sInterfaceUUID == "DEA00003-6C97-11D1-8271-00A02442DF7D")
					sDecodeResult += "\\tab (Supervisor interface)\\par ";
				if (sInterfaceUUID == "DEA00004-6C97-11D1-8271-00A02442DF7D")
					sDecodeResult += "\\tab (Parameter server interface)\\par ";
				if (sInterfaceUUID == "E1AF8308-5D1F-11C9-91A4-08002B14A0FA")
				{
					bIsEndPointMapper = true;
					sDecodeResult += "\\tab (End point mapper interface)\\par ";
				}
			}
			iCounter += 16;

			// Activity UUID
			if (m_PN_L3_Data.m_byRPC.Length >= iCounter + 16)
			{
				sDecodeResult += "Activity UUID:\\tab ";

				sDecodeResult += String.Format("{0:X2}{1:X2}{2:X2}{3:X2}-{4:X2}{5:X2}-{6:X2}{7:X2}-{8:X2}{9:X2}-{10:X2}{11:X2}{12:X2}{13:X2}{14:X2}{15:X2}",
								m_PN_L3_Data.m_byRPC[iCounter],
								m_PN_L3_Data.m_byRPC[iCounter + 1],
								m_PN_L3_Data.m_byRPC[iCounter + 2],
								m_PN_L3_Data.m_byRPC[iCounter + 3],
								m_PN_L3_Data.m_byRPC[iCounter + 4],
								m_PN_L3_Data.m_byRPC[iCounter + 5],
								m_PN_L3_Data.m_byRPC[iCounter + 6],
								m_PN_L3_Data.m_byRPC[iCounter + 7],
								m_PN_L3_Data.m_byRPC[iCounter + 8],
								m_PN_L3_Data.m_byRPC[iCounter + 9],
								m_PN_L3_Data.m_byRPC[iCounter + 10],
								m_PN_L3_Data.m_byRPC[iCounter + 11],
								m_PN_L3_Data.m_byRPC[iCounter + 12],
								m_PN_L3_Data.m_byRPC[iCounter + 13],
								m_PN_L3_Data.m_byRPC[iCounter + 14],
								m_PN_L3_Data.m_byRPC[iCounter + 15]);
				sDecodeResult += "\\par ";
			}
			iCounter += 16;

			// Server boot time
			long lTemp = 0;
			if (m_PN_L3_Data.m_byRPC.Length >= iCounter + 4)
			{
				sDecodeResult += "Server boot time:\\tab ";
				// Builds a four-byte unsigned value in a long, so numbers above int.MaxValue stay
				// positive. For example, bytes 00 00 01 02 give 258 in big endian and 0x02010000 =
				// 33619968 in little endian.
				if (bBigEndian == true)
				{
					lTemp = 16777216 * (long)m_PN_L3_Data.m_byRPC[iCounter] +
										 65536 * (long)m_PN_L3_Data.m_byRPC[iCounter + 1] +
										   256 * (long)m_PN_L3_Data.m_byRPC[iCounter + 2] +
																m_PN_L3_Data.m_byRPC[iCounter + 3];
				}
				else
				{
					lTemp = 16777216 * (long)m_PN_L3_Data.m_byRPC[iCounter + 3] +
										 65536 * (long)m_PN_L3_Data.m_byRPC[iCounter + 2] +
										   256 * (long)m_PN_L3_Data.m_byRPC[iCounter + 1] +
																m_PN_L3_Data.m_byRPC[iCounter];
				}
				sDecodeResult += lTemp.ToString();
				sDecodeResult += "\\par ";
			}
			iCounter += 4;

			// Interface version
			int iTempMajor, iTempMinor;
			if (m_PN_L3_Data.m_byRPC.Length >= iCounter + 4)
			{
				sDecodeResult += "Interface version:\\tab ";
				if (bBigEndian == true)
				{
					// The four bytes form one 32-bit value whose upper half is the major version
					// and whose lower half is the minor version. In little endian the upper half
					// sits in bytes 3 and 2. For example, big-endian 00 01 00 02 and little-endian
					// 02 00 01 00 both print "1.2".
					iTempMajor = 256 * m_PN_L3_Data.m_byRPC[iCounter] + m_PN_L3_Data.m_byRPC[iCounter + 1];
					iTempMinor = 256 * m_PN_L3_Data.m_byRPC[iCounter + 2] + m_PN_L3_Data.m_byRPC[iCounter + 3];
				}
				else
				{
					iTempMajor = 256 * m_PN_L3_Data.m_byRPC[iCounter + 3] + m_PN_L3_Data.m_byRPC[iCounter + 2];
					iTempMinor = 256 * m_PN_L3_Data.m_byRPC[iCounter + 1] + m_PN_L3_Data.m_byRPC[iCounter];
				}
				sDecodeResult += String.Format("{0}.{1}", iTempMajor.ToString(), iTempMinor.ToString());
				sDecodeResult += "\\par ";
			}
			iCounter += 4;

			// Sequence number
			lTemp = 0;
			if (m_PN_L3_Data.m_byRPC.Length >= iCounter + 4)
			{
				sDecodeResult += "Sequence number:\\tab ";
				// Same four-byte assembly as the server boot time, in the byte order chosen above.
				if (bBigEndian == true)
				{
					lTemp = 16777216 * (long)m_PN_L3_Data.m_byRPC[iCounter] +
										 65536 * (long)m_PN_L3_Data.m_byRPC[iCounter + 1] +
										   256 * (long)m_PN_L3_Data.m_byRPC[iCounter + 2] +
																m_PN_L3_Data.m_byRPC[iCounter + 3];
				}
				else
				{
					lTemp = 16777216 * (long)m_PN_L3_Data.m_byRPC[iCounter + 3] +
										 65536 * (long)m_PN_L3_Data.m_byRPC[iCounter + 2] +
										   256 * (long)m_PN_L3_Data.m_byRPC[iCounter + 1] +
																m_PN_L3_Data.m_byRPC[iCounter];
				}
				sDecodeResult += lTemp.ToString();
				sDecodeResult += "\\par ";
			}
			iCounter += 4;

			// Operation number
			if (m_PN_L3_Data.m_byRPC.Length >= iCounter + 2)
			{
				sDecodeResult += "Operation number:\\tab ";
				if (bBigEndian == true)
				{
					// 16-bit operation number; which table names it depends on bIsEndPointMapper.
					iTemp = (int)(256 * m_PN_L3_Data.m_byRPC[iCounter] + m_PN_L3_Data.m_byRPC[iCounter + 1]);
				}
				else
				{
					iTemp = (int)(256 * m_PN_L3_Data.m_byRPC[iCounter + 1] + m_PN_L3_Data.m_byRPC[iCounter]);
				}

				// Both tables store the result in m_eRpcOperation. DecodePN_L3_ProfinetPDU decodes
				// blocks only for Connect, Release, Read, Write and Control, so endpoint mapper
				// calls and Read implicit get only its heading.
				if (bIsEndPointMapper == true)
				{
					switch (iTemp)
					{
						case 0:
							sTemp = "Insert";
							m_PN_L3_Data.m_eRpcOperation = ePN_RPC_Operation.eInsert;
							break;
						case 1:
							sTemp = "Delete";
							m_PN_L3_Data.m_eRpcOperation = ePN_RPC_Operation.eDelete;
							break;
						case 2:
							sTemp = "Lookup";
							m_PN_L3_Data.m_eRpcOperation = ePN_RPC_Operation.eLookup;
							break;
						case 3:
							sTemp = "Map";
							m_PN_L3_Data.m_eRpcOperation = ePN_RPC_Operation.eMap;
							break;
						case 4:
							sTemp = "Lookup handle free";
							m_PN_L3_Data.m_eRpcOperation = ePN_RPC_Operation.eLookupHandleFree;
							break;
						case 5:
							sTemp = "Inq object";
							m_PN_L3_Data.m_eRpcOperation = ePN_RPC_Operation.eInqObject;
							break;
						case 6:
							sTemp = "Management delete";
							m_PN_L3_Data.m_eRpcOperation = ePN_RPC_Operation.eMgmtDelete;
							break;
						default:
							// Unlisted numbers are shown with their decimal value, for example
							// "reserved (9)".
							sTemp = String.Format("reserved ({0})", iTemp.ToString());
							m_PN_L3_Data.m_eRpcOperation = ePN_RPC_Operation.eUnknown;
							break;
					}
				}
				else
				{
					switch (iTemp)
					{
						case 0:
							sTemp = "Connect";
							m_PN_L3_Data.m_eRpcOperation = ePN_RPC_Operation.eConnect;
							break;
						case 1:
							sTemp = "Release";
							m_PN_L3_Data.m_eRpcOperation = ePN_RPC_Operation.eRelease;
							break;
						case 2:
							sTemp = "Read";
							m_PN_L3_Data.m_eRpcOperation = ePN_RPC_Operation.eRead;
							break;
						case 3:
							sTemp = "Write";
							m_PN_L3_Data.m_eRpcOperation = ePN_RPC_Operation.eWrite;
							break;
						case 4:
							sTemp = "Control";
							m_PN_L3_Data.m_eRpcOperation = ePN_RPC_Operation.eControl;
							break;
						case 5:
							sTemp = "Read impicit";
							m_PN_L3_Data.m_eRpcOperation = ePN_RPC_Operation.eReadImplicit;
							break;
						default:
							sTemp = String.Format("reserved ({0})", iTemp.ToString());
							m_PN_L3_Data.m_eRpcOperation = ePN_RPC_Operation.eUnknown;
							break;
					}
				}
				// Puts the operation in front of the packet type already in the summary, so "Read"
				// plus "Request" becomes "Read Request". If the packet type was unlisted, the
				// summary ends in a space.
				m_sInfoString = sTemp + " " + m_sInfoString;
				sDecodeResult += sTemp;
				sDecodeResult += "\\par ";
			}
			iCounter += 2;

			// Interface hint
			if (m_PN_L3_Data.m_byRPC.Length >= iCounter + 2)
			{
				sDecodeResult += "Interface hint:\\tab ";
				if (bBigEndian == true)
				{
					iTemp = (int)(256 * m_PN_L3_Data.m_byRPC[iCounter] + m_PN_L3_Data.m_byRPC[iCounter + 1]);
				}
				else
				{
					iTemp = (int)(256 * m_PN_L3_Data.m_byRPC[iCounter + 1] + m_PN_L3_Data.m_byRPC[iCounter]);
				}
				// 0xFFFF marks an unused hint and is printed as text instead of a number.
				if (iTemp == 65535)
					sDecodeResult += "no hint";
				else
					sDecodeResult += iTemp.ToString();
				sDecodeResult += "\\par ";
			}
			iCounter += 2;

			// Activity hint
			if (m_PN_L3_Data.m_byRPC.Length >= iCounter + 2)
			{
				sDecodeResult += "Activity hint:\\tab ";
				if (bBigEndian == true)
				{
					iTemp = (int)(256 * m_PN_L3_Data.m_byRPC[iCounter] + m_PN_L3_Data.m_byRPC[iCounter + 1]);
				}
				else
				{
					iTemp = (int)(256 * m_PN_L3_Data.m_byRPC[iCounter + 1] + m_PN_L3_Data.m_byRPC[iCounter]);
				}
				if (iTemp == 65535)
					sDecodeResult += "no hint";
				else
					sDecodeResult += iTemp.ToString();
				sDecodeResult += "\\par ";
			}
			iCounter += 2;

			// Fragment length
			if (m_PN_L3_Data.m_byRPC.Length >= iCounter + 2)
			{
				sDecodeResult += "Fragment length:\\tab ";
				if (bBigEndian == true)
				{
					// Fragment length and fragment number are plain 16-bit numbers in the byte
					// order chosen by the data representation.
					iTemp = (int)(256 * m_PN_L3_Data.m_byRPC[iCounter] + m_PN_L3_Data.m_byRPC[iCounter + 1]);
				}
				else
				{
					iTemp = (int)(256 * m_PN_L3_Data.m_byRPC[iCounter + 1] + m_PN_L3_Data.m_byRPC[iCounter]);
				}
				sDecodeResult += iTemp.ToString();
				sDecodeResult += "\\par ";
			}
			iCounter += 2;

			// Fragment number
			if (m_PN_L3_Data.m_byRPC.Length >= iCounter + 2)
			{
				sDecodeResult += "Current fragment number:\\tab ";
				if (bBigEndian == true)
				{
					iTemp = (int)(256 * m_PN_L3_Data.m_byRPC[iCounter] + m_PN_L3_Data.m_byRPC[iCounter + 1]);
				}
				else
				{
					iTemp = (int)(256 * m_PN_L3_Data.m_byRPC[iCounter + 1] + m_PN_L3_Data.m_byRPC[iCounter]);
				}
				sDecodeResult += iTemp.ToString();
				sDecodeResult += "\\par ";
			}
			iCounter += 2;


			// Authentication protocol
			if (m_PN_L3_Data.m_byRPC.Length > iCounter)
			{
				sDecodeResult += "Authentication protocol:\\tab ";
				// Zero is printed as no authentication; any other protocol byte is printed as its
				// decimal value.
				if (m_PN_L3_Data.m_byRPC[iCounter] == 0)
					sDecodeResult += "no authentication";
				else
					sDecodeResult += m_PN_L3_Data.m_byRPC[iCounter].ToString();
				sDecodeResult += "\\par ";
			}
			iCounter++;

			// Serial low
			if (m_PN_L3_Data.m_byRPC.Length > iCounter)
			{
				sDecodeResult += "Fragment number of the call:\\tab ";
				// Joins the high byte saved after the data representation with this low byte. For
				// example, a high byte of 0x01 and a low byte of 0x2C give 300.
				iTemp = (int)(256 * bySerialHigh + m_PN_L3_Data.m_byRPC[iCounter]);
				sDecodeResult += iTemp.ToString();
				sDecodeResult += "\\par ";
			}
			iCounter++;

			sDecodeResult += "}";

			return sDecodeResult;
		}
		#endregion Remote Procedure Call (RPC)

		/// <summary>
		/// Chooses one decoder for the payload. Non-empty RPC bytes send it to the PROFINET PDU
		/// decoder whatever the frame ID is; otherwise the frame ID picks the cyclic, DCP or alarm
		/// decoder. A frame ID that matches none of them returns an empty string, and m_sInfoString
		/// is then left as it was.
		/// </summary>
		public string DecodePN_L3()
		{
			string sDecode = "";

			if (m_PN_L3_Data.m_byRPC != null && m_PN_L3_Data.m_byRPC.Length > 0)
			{
				// This path reads the operation and packet type that DecodePN_RpcHeader stored for
				// the frame, not anything in m_byData.
				sDecode = DecodePN_L3_ProfinetPDU();
			}
			else if (m_PN_L3_Data.m_eFrameId == ePN_FrameId.eRTC_C1 ||
					 m_PN_L3_Data.m_eFrameId == ePN_FrameId.eRTC_C2 ||
					 m_PN_L3_Data.m_eFrameId == ePN_FrameId.eRTC_C3)
			{
				sDecode = DecodePN_L3_RTC();
			}
			else if (m_PN_L3_Data.m_eFrameId == ePN_FrameId.eDcpIdentReq)
			{
				sDecode = DecodePN_L3_IdentReq();
			}
			else if (m_PN_L3_Data.m_eFrameId == ePN_FrameId.eDcpIdentResp)
			{
				sDecode = DecodePN_L3_IdentResp();
			}
			else if (m_PN_L3_Data.m_eFrameId == ePN_FrameId.eDcpHelloReq)
			{
				sDecode = DecodePN_L3_HelloReq();
			}
			else if (m_PN_L3_Data.m_eFrameId == ePN_FrameId.eDcpGetSet)
			{
				sDecode = DecodePN_L3_GetSet();
			}
			else if (m_PN_L3_Data.m_eFrameId == ePN_FrameId.eAlarmLow)
			{
				sDecode = DecodePN_L3_AlarmLow();
			}
			return sDecode;
		}

		#region PROFINET Protocol Data Unit (PDU) in Application Services
		/// <summary>
		/// Wraps the block decode in its own RTF document. The cursor restarts at zero, and the
		/// stored operation and packet type choose a title. Only Connect, Control, Read, Write and
		/// Release, each in Request or Response form, are decoded further; any other combination
		/// yields a document holding only the heading. m_sInfoString is not cleared here, so block
		/// names extend the RPC header summary.
		/// </summary>
		private string DecodePN_L3_ProfinetPDU()
		{
			if (m_PN_L3_Data.m_byData == null || m_PN_L3_Data.m_byData.Length == 0)
				return "";

			string sDecodeResult = "";

			// Write title
			sDecodeResult += "{\\rtf1";
			sDecodeResult += "\\tx3000 ";
			sDecodeResult += "{\\b \\ul Profinet PDU\\par}\\line ";

			// Write data
			m_iOffset = 0;
			if (m_PN_L3_Data.m_eRpcOperation == ePN_RPC_Operation.eConnect)
			{
				switch (m_PN_L3_Data.m_eRpcPacketType)
				{
					case ePN_RPC_PacketType.eRequest:
						sDecodeResult += DecodePN_L3_ProfinetPDU_Header_Blocks("Connect Request");
						break;
					case ePN_RPC_PacketType.eResponse:
						sDecodeResult += DecodePN_L3_ProfinetPDU_Header_Blocks("Connect Response");
						break;
				}
			}
			else if (m_PN_L3_Data.m_eRpcOperation == ePN_RPC_Operation.eControl)
			{
				switch (m_PN_L3_Data.m_eRpcPacketType)
				{
					case ePN_RPC_PacketType.eRequest:
						sDecodeResult += DecodePN_L3_ProfinetPDU_Header_Blocks("Control Request");
						break;
					case ePN_RPC_PacketType.eResponse:
						sDecodeResult += DecodePN_L3_ProfinetPDU_Header_Blocks("Control Response");
						break;
				}
			}
			else if (m_PN_L3_Data.m_eRpcOperation == ePN_RPC_Operation.eRead)
			{
				switch (m_PN_L3_Data.m_eRpcPacketType)
				{
					case ePN_RPC_PacketType.eRequest:
						sDecodeResult += DecodePN_L3_ProfinetPDU_Header_Blocks("Read Request");
						break;
					case ePN_RPC_PacketType.eResponse:
						sDecodeResult += DecodePN_L3_ProfinetPDU_Header_Blocks("Read Response");
						break;
				}
			}
			else if (m_PN_L3_Data.m_eRpcOperation == ePN_RPC_Operation.eWrite)
			{
				switch (m_PN_L3_Data.m_eRpcPacketType)
				{
					case ePN_RPC_PacketType.eRequest:
						sDecodeResult += DecodePN_L3_ProfinetPDU_Header_Blocks("Write Request");
						break;
					case ePN_RPC_PacketType.eResponse:
						sDecodeResult += DecodePN_L3_ProfinetPDU_Header_Blocks("Write Response");
						break;
				}
			}
			else if (m_PN_L3_Data.m_eRpcOperation == ePN_RPC_Operation.eRelease)
			{
				switch (m_PN_L3_Data.m_eRpcPacketType)
				{
					case ePN_RPC_PacketType.eRequest:
						sDecodeResult += DecodePN_L3_ProfinetPDU_Header_Blocks("Release Request");
						break;
					case ePN_RPC_PacketType.eResponse:
						sDecodeResult += DecodePN_L3_ProfinetPDU_Header_Blocks("Release Response");
						break;
				}
			}

			sDecodeResult += "}";
			return sDecodeResult;
		}

		/// <summary>
		/// Prints the title and the 20-byte header, then names one block after another until the
		/// cursor passes the ActualCount bytes that follow the header. For example, an ActualCount
		/// of 60 keeps the loop going while the cursor is below 80.
		/// </summary>
		private string DecodePN_L3_ProfinetPDU_Header_Blocks(string sTitle)
		{
			string sDecodeResult = "";

			// Write title
			sDecodeResult += string.Format("{{\\b {0}\\par}}\\line ", sTitle);

			// Header
			sDecodeResult += DecodePN_L3_ProfinetPduHeader();
			sDecodeResult += "\\par ";

			// Block
			while (m_lRpcActualCount + 20 > m_iOffset)
			{
				// A block call leaves the cursor unmoved only when fewer than six bytes remain,
				// and any other call moves it forward by at least four bytes. Breaking on an
				// unmoved cursor therefore keeps a short frame from looping forever.
				int iOldOffset = m_iOffset;
				sDecodeResult += DecodePN_L3_ProfinetPduBlock();
				if (m_iOffset == iOldOffset)
					break;
			}

			return sDecodeResult;
		}

		/// <summary>
		/// Reads five 32-bit numbers, always big endian whatever the RPC data representation said,
		/// and moves the cursor 20 bytes in total. A number whose four bytes are missing is neither
		/// printed nor stored.
		/// </summary>
		private string DecodePN_L3_ProfinetPduHeader()
		{
			string sDecodeResult = "";

			// ArgsMax
			if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 4))
			{
				sDecodeResult += "ArgsMax:\\tab ";
				// For example, bytes 00 00 01 00 give 256.
				m_lRpcArgsMax = 16777216 * (long)m_PN_L3_Data.m_byData[m_iOffset] +
										65536 * (long)m_PN_L3_Data.m_byData[m_iOffset + 1] +
										  256 * (long)m_PN_L3_Data.m_byData[m_iOffset + 2] +
												m_PN_L3_Data.m_byData[m_iOffset + 3];
				sDecodeResult += m_lRpcArgsMax.ToString();
				sDecodeResult += "\\par ";
			}
			m_iOffset += 4;

			// ArgsLength
			if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 4))
			{
				sDecodeResult += "ArgsLength:\\tab ";
				m_lRpcArgsLen = 16777216 * (long)m_PN_L3_Data.m_byData[m_iOffset] +
										65536 * (long)m_PN_L3_Data.m_byData[m_iOffset + 1] +
										  256 * (long)m_PN_L3_Data.m_byData[m_iOffset + 2] +
												m_PN_L3_Data.m_byData[m_iOffset + 3];
				sDecodeResult += m_lRpcArgsLen.ToString();
				sDecodeResult += "\\par ";
			}
			m_iOffset += 4;

			// MaxCount
			if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 4))
			{
				sDecodeResult += "MaxCount:\\tab ";
				m_lRpcMaxCount = 16777216 * (long)m_PN_L3_Data.m_byData[m_iOffset] +
										65536 * (long)m_PN_L3_Data.m_byData[m_iOffset + 1] +
										  256 * (long)m_PN_L3_Data.m_byData[m_iOffset + 2] +
												m_PN_L3_Data.m_byData[m_iOffset + 3];
				sDecodeResult += m_lRpcMaxCount.ToString();
				sDecodeResult += "\\par ";
			}
			m_iOffset += 4;

			// Offset
			if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 4))
			{
				sDecodeResult += "Offset:\\tab ";
				m_lRpcOffset = 16777216 * (long)m_PN_L3_Data.m_byData[m_iOffset] +
										65536 * (long)m_PN_L3_Data.m_byData[m_iOffset + 1] +
										  256 * (long)m_PN_L3_Data.m_byData[m_iOffset + 2] +
												m_PN_L3_Data.m_byData[m_iOffset + 3];
				sDecodeResult += m_lRpcOffset.ToString();
				sDecodeResult += "\\par ";
			}
			m_iOffset += 4;

			// ActualCount
			if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 4))
			{
				sDecodeResult += "ActualCount:\\tab ";
				m_lRpcActualCount = 16777216 * (long)m_PN_L3_Data.m_byData[m_iOffset] +
										65536 * (long)m_PN_L3_Data.m_byData[m_iOffset + 1] +
										  256 * (long)m_PN_L3_Data.m_byData[m_iOffset + 2] +
												m_PN_L3_Data.m_byData[m_iOffset + 3];
				sDecodeResult += m_lRpcActualCount.ToString();
				sDecodeResult += "\\par ";
			}
			m_iOffset += 4;

			return sDecodeResult;
		}

		/// <summary>
		/// Names one block and skips its body. The six bytes in front hold the type, the length and
		/// two further bytes that are not read. The length counts everything after itself, so the
		/// body left after the six bytes is length - 2. For example, type 0x0009 with length 60
		/// moves the cursor 6 + 58 = 64 bytes and adds "IODReadReqHeader" to the summary.
		/// </summary>
		private string DecodePN_L3_ProfinetPduBlock()
		{
			if (m_PN_L3_Data.m_byData == null || m_PN_L3_Data.m_byData.Length == 0)
				return "";

			string sDecodeResult = "";

			int iBlockType;
			int iBlockLength;

			// Block type - get
			if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 6))
			{
				iBlockType = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset] + m_PN_L3_Data.m_byData[m_iOffset + 1]);
				iBlockLength = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset + 2] + m_PN_L3_Data.m_byData[m_iOffset + 3]);
			}
			else
			{
				// With fewer than six bytes left nothing is read and the cursor stays put, which
				// is what ends the caller's loop.
				return "";
			}
			// The cursor passes the six header bytes before the body is checked. A block whose
			// body runs past the array therefore returns an empty string but still moves the
			// caller's loop forward.
			m_iOffset += 6;

			// Diagnosis data
			if (m_PN_L3_Data.m_byData.Length < (int)(m_iOffset + iBlockLength - 2))
				return "";

			// The separator keeps the summary a comma-separated list after the RPC header text.
			if (m_sInfoString.Length > 0)
				m_sInfoString += ", ";

			string blockTypeName = "";
			// Maps the 16-bit type to a display name. In this table, many types with the 0x8000
			// bit set carry the matching response name, for example 0x0008 IODWriteReqHeader and
			// 0x8008 IODWriteResHeader. Several types share one name, an unlisted type is shown in
			// hex as in "Unknown block (0x0123)", and block contents are never decoded.
			switch (iBlockType)
			{
				case 0x1:
					blockTypeName += "AlarmNotification High";
					break;
				case 0x2:
					blockTypeName += "AlarmNotification Low";
					break;
				case 0x8:
					blockTypeName += "IODWriteReqHeader";
					break;
				case 0x9:
					blockTypeName += "IODReadReqHeader";
					break;
				case 0x10:
					blockTypeName += "DiagnosisData";
					break;
				case 0x12:
					blockTypeName += "ExpectedIdentificationData";
					break;
				case 0x13:
					blockTypeName += "RealIdentificationData";
					break;
				case 0x14:
					blockTypeName += "SubstituteValue";
					break;
				case 0x15:
					blockTypeName += "RecordInputDataObjectElement";
					break;
				case 0x16:
					blockTypeName += "RecordOutputDataObjectElement";
					break;
				case 0x18:
					blockTypeName += "ARData";
					break;
				case 0x19:
					blockTypeName += "LogData";
					break;
				case 0x1A:
					blockTypeName += "APIData";
					break;
				case 0x1B:
					blockTypeName += "SRLData";
					break;
				case 0x20:
					blockTypeName += "I&M0";
					break;
				case 0x21:
					blockTypeName += "I&M1";
					break;
				case 0x22:
					blockTypeName += "I&M2";
					break;
				case 0x23:
					blockTypeName += "I&M3";
					break;
				case 0x24:
					blockTypeName += "I&M4";
					break;
				case 0x30:
					blockTypeName += "I&M0FilterDataSubmodule";
					break;
				case 0x31:
					blockTypeName += "I&M0FilterDataModule";
					break;
				case 0x32:
					blockTypeName += "I&M0FilterDataDevice";
					break;
				case 0x101:
					blockTypeName += "ARBlockReq";
					break;
				case 0x102:
					blockTypeName += "IOCRBlockReq";
					break;
				case 0x103:
					blockTypeName += "AlarmCRBlockReq";
					break;
				case 0x104:
					blockTypeName += "ExpectedSubmoduleBlockReq";
					break;
				case 0x105:
					blockTypeName += "PrmServerBlockReq";
					break;
				case 0x106:
					blockTypeName += "MCRBlockReq";
					break;
				case 0x107:
					blockTypeName += "ARRPCBlockReq";
					break;
				case 0x108:
					blockTypeName += "ARVendorBlockReq";
					break;
				case 0x109:
					blockTypeName += "IRInfoBlock";
					break;
				case 0x10A:
					blockTypeName += "SRInfoBlock";
					break;
				case 0x10B:
					blockTypeName += "ARFSUBlock";
					break;
				case 0x110:
					blockTypeName += "IODBlockReq";
					break;
				case 0x111:
					blockTypeName += "IODBlockReq";
					break;
				case 0x112:
					blockTypeName += "IOXBlockReq";
					break;
				case 0x113:
					blockTypeName += "IOXBlockReq";
					break;
				case 0x114:
					blockTypeName += "ReleaseBlockReq";
					break;
				case 0x116:
					blockTypeName += "IOXBlockReq";
					break;
				case 0x117:
					blockTypeName += "IOXBlockReq";
					break;
				case 0x118:
					blockTypeName += "IODBlockReq";
					break;
				case 0x119:
					blockTypeName += "SubmoduleListBlock";
					break;
				case 0x200:
					blockTypeName += "PDPortDataCheck";
					break;
				case 0x201:
					blockTypeName += "PDevData";
					break;
				case 0x202:
					blockTypeName += "PDPortDataAdjust";
					break;
				case 0x203:
					blockTypeName += "PDSyncData";
					break;
				case 0x204:
					blockTypeName += "IsochronousModeData";
					break;
				case 0x205:
					blockTypeName += "PDIRData";
					break;
				case 0x206:
					blockTypeName += "PDIRGlobalData";
					break;
				case 0x207:
					blockTypeName += "PDIRFrameData";
					break;
				case 0x208:
					blockTypeName += "PDIRBeginEndData";
					break;
				case 0x209:
					blockTypeName += "AdjustDomainBoundary";
					break;
				case 0x20a:
					blockTypeName += "Sub block for checking Peers";
					break;
				case 0x20b:
					blockTypeName += "Sub block for checking LineDelay";
					break;
				case 0x20c:
					blockTypeName += "Sub block for checking MAUType";
					break;
				case 0x20e:
					blockTypeName += "AdjustMAUType";
					break;
				case 0x20f:
					blockTypeName += "PDPortDataReal";
					break;
				case 0x210:
					blockTypeName += "AdjustMulticastBoundary";
					break;
				case 0x211:
					blockTypeName += "PDInterfaceMrpDataAdjust";
					break;
				case 0x212:
					blockTypeName += "PDInterfaceMrpDataReal";
					break;
				case 0x213:
					blockTypeName += "PDInterfaceMrpDataCheck";
					break;
				case 0x214:
					blockTypeName += "PDPortMrpDataAdjust";
					break;
				case 0x215:
					blockTypeName += "PDPortMrpDataReal";
					break;
				case 0x216:
					blockTypeName += "Sub block for media redundancy manager parameters";
					break;
				case 0x217:
					blockTypeName += "Sub block for media redundancy client parameters";
					break;
				case 0x219:
					blockTypeName += "MrpRingStateData";
					break;
				case 0x21B:
					blockTypeName += "AdjustLinkState";
					break;
				case 0x21C:
					blockTypeName += "Sub block for checking LinkState";
					break;
				case 0x21E:
					blockTypeName += "Sub block for checking local and remote CableDelay";
					break;
				case 0x21F:
					blockTypeName += "Sub block for checking local and remote MAUTypes";
					break;
				case 0x220:
					blockTypeName += "PDPortFODataReal";
					break;
				case 0x221:
					blockTypeName += "Sub block for reading real fiber optic manufacturerspecific data";
					break;
				case 0x222:
					blockTypeName += "PDPortFODataAdjust";
					break;
				case 0x223:
					blockTypeName += "PDPortFODataCheck";
					break;
				case 0x224:
					blockTypeName += "AdjustPeerToPeerBoundary";
					break;
				case 0x225:
					blockTypeName += "AdjustDCPBoundary";
					break;
				case 0x226:
					blockTypeName += "AdjustPreambleLength";
					break;
				case 0x228:
					blockTypeName += "FiberOpticDiagnosisInfo";
					break;
				case 0x22A:
					blockTypeName += "PDIRSubframeData";
					break;
				case 0x22B:
					blockTypeName += "SubframeBlock";
					break;
				case 0x230:
					blockTypeName += "PDNCDataCheck";
					break;
				case 0x240:
					blockTypeName += "PDInterfaceDataReal";
					break;
				case 0x250:
					blockTypeName += "PDInterfaceAdjust";
					break;
				case 0x251:
					blockTypeName += "PDPortStatistic";
					break;
				case 0x0400:
					blockTypeName += "MultipleBlockHeader";
					break;
				case 0x500:
					blockTypeName += "RecordDataReadQuery";
					break;
				case 0x0600:
					blockTypeName += "FSHelloBlock";
					break;
				case 0x0601:
					blockTypeName += "FSParameterBlock";
					break;
				case 0x608:
					blockTypeName += "PDInterfaceFSUDataAdjust";
					break;
				case 0x609:
					blockTypeName += "ARFSUDataAdjust";
					break;
				case 0x700:
					blockTypeName += "AutoConfigurationData";
					break;
				case 0x701:
					blockTypeName += "AutoConfigurationCommunicationData";
					break;
				case 0x702:
					blockTypeName += "AutoConfigurationConfigurationData";
					break;
				case 0x800:
					blockTypeName += "ProfilesCoveringEnergySaving";
					break;
				case 0x801:
					blockTypeName += "ProfilesCoveringEnergySaving";
					break;
				case 0xF00:
					blockTypeName += "MaintenanceItem";
					break;
				case 0xF01:
					blockTypeName += "Upload selected records within Upload&RetrievalItem";
					break;
				case 0xF02:
					blockTypeName += "iParameterItem";
					break;
				case 0xF03:
					blockTypeName += "Retrieve selected records within Upload&RetrievalItem";
					break;
				case 0xF04:
					blockTypeName += "Retrieve all stored records within Upload&RetrievalItem";
					break;
				case 0x8001:
					blockTypeName += "Alarm Ack High";
					break;
				case 0x8002:
					blockTypeName += "Alarm Ack Low";
					break;
				case 0x8008:
					blockTypeName += "IODWriteResHeader";
					break;
				case 0x8009:
					blockTypeName += "IODReadResHeader";
					break;
				case 0x8101:
					blockTypeName += "ARBlockRes";
					break;
				case 0x8102:
					blockTypeName += "IOCRBlockRes";
					break;
				case 0x8103:
					blockTypeName += "AlarmCRBlockRes";
					break;
				case 0x8104:
					blockTypeName += "ModuleDiffBlock";
					break;
				case 0x8105:
					blockTypeName += "PrmServerBlockRes";
					break;
				case 0x8106:
					blockTypeName += "ARServerBlockRes";
					break;
				case 0x8107:
					blockTypeName += "ARRPCBlockRes";
					break;
				case 0x8108:
					blockTypeName += "ARVendorBlockRes";
					break;
				case 0x8110:
					blockTypeName += "IODBlockRes";
					break;
				case 0x8111:
					blockTypeName += "IODBlockRes";
					break;
				case 0x8112:
					blockTypeName += "IOXBlockRes";
					break;
				case 0x8113:
					blockTypeName += "IOXBlockRes";
					break;
				case 0x8114:
					blockTypeName += "ReleaseBlockRes";
					break;
				case 0x8115:
					blockTypeName += "ARRPCServerBlockRes";
					break;
				case 0x8116:
					blockTypeName += "IOXBlockRes";
					break;
				case 0x8117:
					blockTypeName += "IOXBlockRes";
					break;
				case 0x8118:
					blockTypeName += "IODBlockRes";
					break;
				default:
					blockTypeName += string.Format("Unknown block (0x{0:X4})", iBlockType);
					break;
			}
			m_sInfoString += blockTypeName;
			sDecodeResult += string.Format("{{\\b {0}\\par}}", blockTypeName);

			// Skips the body. The two unread header bytes are already part of the length, hence
			// minus 2.
			m_iOffset += iBlockLength - 2;

			return sDecodeResult;
		}
		#endregion PROFINET Protocol Data Unit (PDU) in Application Services



		/// <summary>
		/// Real Time Cyclic
		/// </summary>
		private string DecodePN_L3_RTC()
		{
			if (m_PN_L3_Data.m_byData == null || m_PN_L3_Data.m_byData.Length == 0)
				return "";

			// Write info string
			m_sInfoString = "RTC ";

			int iTemp;
			string sDecodeResult = "";

			// Write title
			sDecodeResult += "{\\rtf1";
			sDecodeResult += "\\tx3000 ";
			sDecodeResult += "{\\b \\ul Real Time Cyclic ";
			// The class of the frame ID chooses the heading and the summary word. From DecodePN_L3
			// this method is reached only with one of these three IDs.
			switch (m_PN_L3_Data.m_eFrameId)
			{
				case ePN_FrameId.eRTC_C1:
					sDecodeResult += "Class 1";
					m_sInfoString += "Class 1";
					break;
				case ePN_FrameId.eRTC_C2:
					sDecodeResult += "Class 2";
					m_sInfoString += "Class 2";
					break;
				case ePN_FrameId.eRTC_C3:
					sDecodeResult += "Class 3";
					m_sInfoString += "Class 3";
					break;
			}
			sDecodeResult += "\\par}\\line ";

			// Frame Id
			sDecodeResult += string.Format("Frame ID:\\tab 0x{0:X4}\\par ", m_PN_L3_Data.m_wFrameId);
			// The frame ID is printed from the raw 16-bit m_wFrameId as four hex digits.
			m_sInfoString += string.Format(", ID=0x{0:X4}", m_PN_L3_Data.m_wFrameId);

			int iDataLength = m_PN_L3_Data.m_byData.Length;

			// Below four bytes the trailer is incomplete, so decoding stops after the frame ID.
			// Past this point the length checks that follow always hold.
			if (iDataLength < 4)
			{
				sDecodeResult += "too less data!";
				sDecodeResult += "}";
				return sDecodeResult;
			}

			// Cycle counter
			if (iDataLength >= 4)
			{
				// The cycle counter is big endian in the fourth- and third-last bytes. For
				// example, a payload ending 01 F4 35 00 gives 500.
				iTemp = (int)(256 * (int)m_PN_L3_Data.m_byData[iDataLength - 4] + (int)m_PN_L3_Data.m_byData[iDataLength - 3]);
				sDecodeResult += string.Format("Cycle counter:\\tab {0}\\par ", iTemp);
				m_sInfoString += string.Format(", Cycle={0}", iTemp);
			}

			// Data Status
			if (iDataLength >= 2)
			{
				// Data status is the second-last byte. Each tested bit adds one line of text, and
				// most of them add a word to the summary, separated by slashes.
				sDecodeResult += "Data status:";
				m_sInfoString += ", Status=";

				// Bit 0 - StationProblemIndicator
				if ((m_PN_L3_Data.m_byData[iDataLength - 2] & 0x01) == 0)
				{
					sDecodeResult += "\\tab IOCR state is backup\\par ";
					m_sInfoString += "backup/";
				}
				else
				{
					sDecodeResult += "\\tab IOCR state is primary\\par ";
					m_sInfoString += "primary/";
				}

				// Bit 1 - ProviderState
				if ((m_PN_L3_Data.m_byData[iDataLength - 2] & 0x02) == 0)
				{
					sDecodeResult += "\\tab One primary AR of a given AR-set is present\\par ";
				}
				else
				{
					sDecodeResult += "\\tab None primary AR of a given AR-set is present\\par ";
				}

				// Bit 2 - DataValid
				if ((m_PN_L3_Data.m_byData[iDataLength - 2] & 0x04) == 0)
				{
					sDecodeResult += "\\tab DataItem invalid\\par ";
					m_sInfoString += "invalid/";
				}
				else
				{
					sDecodeResult += "\\tab DataItem valid\\par ";
					m_sInfoString += "valid/";
				}

				// Bit 3 - DoNotUseTheseData
				// Bit4 - ReservedOperational
				if ((m_PN_L3_Data.m_byData[iDataLength - 2] & 0x10) == 0)
				{
					sDecodeResult += "\\tab Stop\\par ";
					m_sInfoString += "Stop/";
				}
				else
				{
					sDecodeResult += "\\tab Run\\par ";
					m_sInfoString += "Run/";
				}

				// Bit5 - ApplyOnSubmodules
				if ((m_PN_L3_Data.m_byData[iDataLength - 2] & 0x20) == 0)
				{
					sDecodeResult += "\\tab Problem detected\\par ";
					m_sInfoString += "not OK";
				}
				else
				{
					sDecodeResult += "\\tab Normal Operation\\par ";
					m_sInfoString += "OK";
				}
			}

			// Transfer Status
			if (iDataLength >= 1)
			{
				sDecodeResult += "Transfer status:";
				// A transfer status of zero prints a single OK. Any other value prints one line
				// for each of bits 0 to 3, whether the bit is set or not.
				if (m_PN_L3_Data.m_byData[iDataLength - 1] == 0x00)
				{
					sDecodeResult += "\\tab OK\\par ";
				}
				else
				{
					// Bit 0 - Frame Checksum Error
					if ((m_PN_L3_Data.m_byData[iDataLength - 1] & 0x01) == 0)
					{
						sDecodeResult += "\\tab No frame checksum error or alignment error\\par ";
					}
					else
					{
						sDecodeResult += "\\tab A frame checksum error or alignment error and no MAC\\par ";
						sDecodeResult += "\\tab receive buffer overflow has appeared\\par ";
					}

					// Bit 1 - Length Error
					if ((m_PN_L3_Data.m_byData[iDataLength - 1] & 0x02) == 0)
					{
						sDecodeResult += "\\tab No length error\\par ";
					}
					else
					{
						sDecodeResult += "\\tab A length error has appeared\\par ";
					}

					// Bit 2  MAC Receive Buffer Overflow
					if ((m_PN_L3_Data.m_byData[iDataLength - 1] & 0x04) == 0)
					{
						sDecodeResult += "\\tab No MAC receive buffer overflow\\par ";
					}
					else
					{
						sDecodeResult += "\\tab A MAC receive buffer overflow has appeared\\par ";
					}

					// Bit 3  RT_CLASS_3 Error
					if ((m_PN_L3_Data.m_byData[iDataLength - 1] & 0x08) == 0)
					{
						sDecodeResult += "\\tab No RT_CLASS_3 error\\par ";
					}
					else
					{
						sDecodeResult += "\\tab RT_CLASS_3 error\\par ";
					}

				}
			}

			// Data Length
			sDecodeResult += string.Format("Data Length:\\tab {0}\\par ", iDataLength - 4);
			m_sInfoString += string.Format(", Len={0}", iDataLength - 4);

			if (iDataLength > 4)
			{
				m_sInfoString += ", Data=";
				// Each process data byte is appended to the summary as two hex digits and a space;
				// the trailer bytes are left out.
				for (int i = 0; i < iDataLength - 4; i++)
				{
					m_sInfoString += string.Format("{0:X2} ", m_PN_L3_Data.m_byData[i]);
				}
			}

			sDecodeResult += "}";

			return sDecodeResult;
		}

		/// <summary>
		/// Identify Request
		/// </summary>
		private string DecodePN_L3_IdentReq()
		{
			m_sInfoString = "";

			if (m_PN_L3_Data.m_byData == null || m_PN_L3_Data.m_byData.Length == 0)
				return "";

			// Decode
			string sDecodeResult = "";
			// The cursor restarts at the first DCP byte, and every helper below continues where
			// the previous one stopped.
			m_iOffset = 0;

			// Write title
			sDecodeResult += "{\\rtf1";
			sDecodeResult += "\\tx3000 ";
			sDecodeResult += "{\\b \\ul Identify Request\\par}\\line ";

			// DCP MC Header
			sDecodeResult += DecodePN_L3_DCP_MC_Header(true);
			sDecodeResult += "\\par ";

			// Data Block (1x)
			sDecodeResult += DecodePN_L3_DcpDataBlock(false);

			// The header is 10 bytes long, so the announced data ends at offset m_iDcpDataLength +
			// 10.
			if (m_iDcpDataLength + 10 > m_iOffset)
			{
				sDecodeResult += "\\par ";

				// Data Block (2x)
				sDecodeResult += DecodePN_L3_DcpDataBlock(false);
			}

			// Offset, data
			sDecodeResult += ShowPN_L3_DataHexBlock();

			sDecodeResult += "}";
			return sDecodeResult;
		}

		/// <summary>
		/// Identify Response
		/// </summary>
		private string DecodePN_L3_IdentResp()
		{
			m_sInfoString = "";

			if (m_PN_L3_Data.m_byData == null || m_PN_L3_Data.m_byData.Length == 0)
				return "";

			// Decode
			string sDecodeResult = "";
			m_iOffset = 0;

			// Write title
			sDecodeResult += "{\\rtf1";
			sDecodeResult += "\\tx3000 ";
			sDecodeResult += "{\\b \\ul Identify Response\\par}\\line ";

			// DCP MC Header
			sDecodeResult += DecodePN_L3_DCP_MC_Header(false);

			// Data Block (1x)
			while (m_iDcpDataLength + 10 > m_iOffset)
			{
				sDecodeResult += "\\par ";
				sDecodeResult += DecodePN_L3_DcpDataBlock(true);
			}

			// Offset, data
			sDecodeResult += ShowPN_L3_DataHexBlock();

			sDecodeResult += "}";
			return sDecodeResult;
		}

		/// <summary>
		/// Hello request, with the same layout and loop as the identify response; blocks are read
		/// with their two-byte qualifier.
		/// </summary>
		private string DecodePN_L3_HelloReq()
		{
			m_sInfoString = "";

			if (m_PN_L3_Data.m_byData == null || m_PN_L3_Data.m_byData.Length == 0)
				return "";

			// Decode
			string sDecodeResult = "";
			m_iOffset = 0;

			// Write title
			sDecodeResult += "{\\rtf1";
			sDecodeResult += "\\tx3000 ";
			sDecodeResult += "{\\b \\ul Hello Request\\par}\\line ";

			// DCP MC Header
			sDecodeResult += DecodePN_L3_DCP_MC_Header(false);

			// Data Block (1x)
			while (m_iDcpDataLength + 10 > m_iOffset)
			{
				sDecodeResult += "\\par ";
				sDecodeResult += DecodePN_L3_DcpDataBlock(true);
			}

			// Offset, data
			sDecodeResult += ShowPN_L3_DataHexBlock();

			sDecodeResult += "}";
			return sDecodeResult;
		}

		/// <summary>
		/// Decodes DCP Get and Set frames. The header is decoded into a separate string first,
		/// because the title depends on the service ID and response flag that the header sets. A
		/// Get response decodes one block, a Get request names one requested option, a Set request
		/// loops over all blocks, and a Set response decodes the control response block. Any other
		/// service ID returns an empty string, although the header has already written to
		/// m_sInfoString.
		/// </summary>
		private string DecodePN_L3_GetSet()
		{
			m_sInfoString = "";

			if (m_PN_L3_Data.m_byData == null || m_PN_L3_Data.m_byData.Length == 0)
				return "";

			// Decode
			string sDecodeResult = "";
			m_iOffset = 0;

			// Write title
			sDecodeResult += "{\\rtf1";
			sDecodeResult += "\\tx3000 ";

			// DCP MC Header
			string sHeaderVal = DecodePN_L3_DCP_MC_Header(false);


			if (m_byPN_L3_Service == 3)
			{
				if (m_bPN_L3_IsResponse == true)
				{
					sDecodeResult += "{\\b \\ul Get Response\\par}\\line ";
					sDecodeResult += sHeaderVal;

					// Decode Get Response
					sDecodeResult += DecodePN_L3_DcpGetRespBlock();
				}
				else
				{
					sDecodeResult += "{\\b \\ul Get Request\\par}\\line ";
					sDecodeResult += sHeaderVal;

					// Decode Get Request
					sDecodeResult += DecodePN_L3_DcpGetReqBlock();
				}
			}
			else if (m_byPN_L3_Service == 4)
			{
				if (m_bPN_L3_IsResponse == true)
				{
					sDecodeResult += "{\\b \\ul Set Response\\par}\\line ";
					sDecodeResult += sHeaderVal;

					// Decode Set Response
					sDecodeResult += DecodePN_L3_DcpSetRespBlock();
				}
				else
				{
					sDecodeResult += "{\\b \\ul Set Request\\par}\\line ";
					sDecodeResult += sHeaderVal;

					// Decode Set Request
					sDecodeResult += DecodePN_L3_DcpSetReqBlock();
				}
			}
			else
			{
				return "";
			}

			// Offset, data
			sDecodeResult += ShowPN_L3_DataHexBlock();

			sDecodeResult += "}";
			return sDecodeResult;
		}

		/// <summary>
		/// Alarm Low
		/// </summary>
		private string DecodePN_L3_AlarmLow()
		{
			string sDecodeResult = "";
			return sDecodeResult;
		}






		/// <summary>
		/// Reads the fixed 10-byte DCP header: service ID (1), service type (1), Xid (4), response
		/// delay (2) and data length (2). It sets m_byPN_L3_Service, m_bPN_L3_IsResponse and
		/// m_iDcpDataLength, and appends text such as "Identify Response, Xid=0x00000001" to the
		/// summary. The response delay bytes are always stepped over, but they are printed only
		/// when bShowResponseDelay is set.
		/// </summary>
		private string DecodePN_L3_DCP_MC_Header(bool bShowResponseDelay)
		{
			// default value
			m_iDcpDataLength = 0;

			string sDecodeResult = "";
			string sTemp;

			// Service ID
			m_byPN_L3_Service = 0;
			if (m_PN_L3_Data.m_byData.Length > m_iOffset)
			{
				// Kept for DecodePN_L3_GetSet. It is reset to 0 just above, so a missing byte
				// selects neither Get nor Set.
				m_byPN_L3_Service = m_PN_L3_Data.m_byData[m_iOffset];
				sDecodeResult += "Service ID:\\tab ";
				switch (m_PN_L3_Data.m_byData[m_iOffset])
				{
					case 0x03:
						sTemp = "Get";
						break;
					case 0x04:
						sTemp = "Set";
						break;
					case 0x05:
						sTemp = "Identify";
						break;
					case 0x06:
						sTemp = "Hello";
						break;
					default:
						sTemp = string.Format("Unknown (0x{0:X2})", m_PN_L3_Data.m_byData[m_iOffset]);
						break;
				}
				m_sInfoString += sTemp;
				m_sInfoString += " ";
				sDecodeResult += sTemp;
				sDecodeResult += "\\par ";
			}
			m_iOffset++;

			// Service type
			if (m_PN_L3_Data.m_byData.Length > m_iOffset)
			{
				sDecodeResult += "Service type:\\tab ";
				m_bPN_L3_IsResponse = false;
				bool bIsResp = false;
				// Bit 0 of the service type marks a response; only responses then look at bit 2
				// for the success text.
				if ((m_PN_L3_Data.m_byData[m_iOffset] & 0x01) == 0)
				{
					sTemp = "Request";
				}
				else
				{
					m_bPN_L3_IsResponse = true;
					bIsResp = true;
					sTemp = "Response";
				}
				m_sInfoString += sTemp;
				m_sInfoString += ", ";
				sDecodeResult += sTemp;
				if (bIsResp)
				{
					sDecodeResult += ", ";
					if ((m_PN_L3_Data.m_byData[m_iOffset] & 0x04) == 0)
					{
						sDecodeResult += "Success";
					}
					else
					{
						sDecodeResult += "ServiceID not supported";
					}
				}
				sDecodeResult += "\\par ";
			}
			m_iOffset++;

			// Xid
			if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 4))
			{
				sDecodeResult += "Xid:\\tab ";
				// The Xid is printed as eight hex digits in both the text and the summary.
				long lTemp = 16777216 * (long)m_PN_L3_Data.m_byData[m_iOffset] +
										 65536 * (long)m_PN_L3_Data.m_byData[m_iOffset + 1] +
										   256 * (long)m_PN_L3_Data.m_byData[m_iOffset + 2] +
										  		 (long)m_PN_L3_Data.m_byData[m_iOffset + 3];
				sDecodeResult += string.Format("0x{0:X8}", lTemp);
				sDecodeResult += "\\par ";
				m_sInfoString += string.Format("Xid=0x{0:X8}", lTemp);
			}
			m_iOffset += 4;

			// Response delay factor
			if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
			{
				if (bShowResponseDelay == true)
				{
					sDecodeResult += "Response delay factor:\\tab ";
					int iTemp = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset] + m_PN_L3_Data.m_byData[m_iOffset + 1]);
					sDecodeResult += iTemp.ToString();
					sDecodeResult += "\\par ";
				}
			}
			m_iOffset += 2;

			// Data length
			if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
			{
				// Big-endian 16-bit length of the blocks that follow the header.
				m_iDcpDataLength = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset] + m_PN_L3_Data.m_byData[m_iOffset + 1]);
			}
			m_iOffset += 2;

			return sDecodeResult;
		}

		/// <summary>
		/// Decodes one DCP block starting at the cursor: option, suboption, a 16-bit block length
		/// and, when bWithQualifier is set, a two-byte qualifier or block info. The length includes
		/// that qualifier, so it is taken off iBlockLength and stepped over. The cursor then moves
		/// past the content, plus one padding byte when the length is odd. For example, a name of
		/// station with length 9 and a qualifier reads 7 characters and advances 2 + 2 + 2 + 7 + 1
		/// = 14 bytes. An option/suboption pair not listed consumes only those two bytes and
		/// produces no text.
		/// </summary>
		private string DecodePN_L3_DcpDataBlock(bool bWithQualifier)
		{
			string sDecodeResult = "";
			byte byOption = 0;
			byte bySubOption = 0;
			int iBlockLength = 0;

			// Option
			if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 1))
			{
				byOption = m_PN_L3_Data.m_byData[m_iOffset];
			}
			m_iOffset++;
			// Option 0 ends the block right after its one byte. The cursor still moves, so the
			// callers' loops progress.
			if (byOption == 0)
			{
				return "";
			}

			// Suboption
			if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 1))
			{
				bySubOption = m_PN_L3_Data.m_byData[m_iOffset];
			}
			m_iOffset++;

			int iTemp;
			String strTemp;

			// Option 1: IP
			// Option 2: Device properties
			// Option 3: DHCP
			// Option 5: Control
			// Option 6: Device initiative
			// Option 128-254 Manufacturer specific
			switch ((int)byOption)
			{
				case 0x01:
					switch ((int)bySubOption)
					{
						case 0x01:
							// MAC Address
							sDecodeResult += "{\\b MAC Address Block\\par }";

							// Block length
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
							{
								iBlockLength = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset] + m_PN_L3_Data.m_byData[m_iOffset + 1]);
							}
							m_iOffset += 2;

							if (bWithQualifier == true)
							{
								// The qualifier is part of the announced length, so both the
								// length and the cursor account for it.
								iBlockLength -= 2;
								m_iOffset += 2;
							}

							// MAC Address
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + iBlockLength))
							{
								sDecodeResult += "MAC address:";
								sDecodeResult += DecodeOctetString(m_PN_L3_Data.m_byData, m_iOffset, iBlockLength);
								sDecodeResult += "\\par ";
							}
							m_iOffset += iBlockLength;

							if (m_sInfoString.Length > 0)
								m_sInfoString += ", ";
							m_sInfoString += "MAC Address";

							break;
						case 0x02:
							// IP Parameter
							sDecodeResult += "{\\b IP Parameter Block\\par }";

							// Block length
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
							{
								iBlockLength = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset] + m_PN_L3_Data.m_byData[m_iOffset + 1]);
							}
							m_iOffset += 2;

							// Block info
							if (bWithQualifier == true)
							{
								if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
								{
									// In responses these two bytes are block info. Bits 0 and 1 of
									// the second byte say how the IP parameters were set, and bit
									// 7 flags an address conflict. For example, 0x0081 prints "IP
									// parameter set" and a detected conflict, while a value of 3
									// in the low bits adds no line.
									sDecodeResult += "Block info:";
									int iTempBlockInfo = m_PN_L3_Data.m_byData[m_iOffset + 1] & 0x03;
									switch (iTempBlockInfo)
									{
										case 0:
											sDecodeResult += "\\tab No IP parameter\\par ";
											break;
										case 1:
											sDecodeResult += "\\tab IP parameter set\\par ";
											break;
										case 2:
											sDecodeResult += "\\tab IP parameter set via DHCP\\par ";
											break;
									}
									sDecodeResult += "\\tab ";
									if ((m_PN_L3_Data.m_byData[m_iOffset + 1] & 0x80) == 0x00)
									{
										sDecodeResult += "No IP address conflict detected, IP address active";
									}
									else
									{
										sDecodeResult += "IP address conflict detected, IP address not active";
									}
									sDecodeResult += "\\par ";
								}
								m_iOffset += 2;
							}

							// IP address
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 4))
							{
								// Three fixed four-byte fields follow, address, mask and gateway,
								// each in dotted decimal; the block length is not consulted for
								// them.
								sDecodeResult += "IP address:\\tab ";
								sDecodeResult += string.Format("{0}.{1}.{2}.{3}",
									m_PN_L3_Data.m_byData[m_iOffset],
									m_PN_L3_Data.m_byData[m_iOffset + 1],
									m_PN_L3_Data.m_byData[m_iOffset + 2],
									m_PN_L3_Data.m_byData[m_iOffset + 3]);
								sDecodeResult += "\\par ";
							}
							m_iOffset += 4;

							// Subnet Mask
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 4))
							{
								sDecodeResult += "Subnet mask:\\tab ";
								sDecodeResult += string.Format("{0}.{1}.{2}.{3}",
									m_PN_L3_Data.m_byData[m_iOffset],
									m_PN_L3_Data.m_byData[m_iOffset + 1],
									m_PN_L3_Data.m_byData[m_iOffset + 2],
									m_PN_L3_Data.m_byData[m_iOffset + 3]);
								sDecodeResult += "\\par ";
							}
							m_iOffset += 4;

							// Gateway
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 4))
							{
								sDecodeResult += "Standard gateway:\\tab ";
								sDecodeResult += string.Format("{0}.{1}.{2}.{3}",
									m_PN_L3_Data.m_byData[m_iOffset],
									m_PN_L3_Data.m_byData[m_iOffset + 1],
									m_PN_L3_Data.m_byData[m_iOffset + 2],
									m_PN_L3_Data.m_byData[m_iOffset + 3]);
								sDecodeResult += "\\par ";
							}
							m_iOffset += 4;

							if (m_sInfoString.Length > 0)
								m_sInfoString += ", ";
							m_sInfoString += "IP Parameter";

							break;
						case 0x03:
							// Full IP suite
							sDecodeResult += "{\\b Full IP Suite Block\\par }";

							// Block length
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
							{
								iBlockLength = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset] + m_PN_L3_Data.m_byData[m_iOffset + 1]);
							}
							m_iOffset += 2;

							if (bWithQualifier == true)
							{
								iBlockLength -= 2;
								m_iOffset += 2;
							}

							// IP address
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 4))
							{
								sDecodeResult += "IP address:\\tab ";
								sDecodeResult += string.Format("{0}.{1}.{2}.{3}",
									m_PN_L3_Data.m_byData[m_iOffset],
									m_PN_L3_Data.m_byData[m_iOffset + 1],
									m_PN_L3_Data.m_byData[m_iOffset + 2],
									m_PN_L3_Data.m_byData[m_iOffset + 3]);
								sDecodeResult += "\\par ";
							}
							m_iOffset += 4;

							// Subnet Mask
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 4))
							{
								sDecodeResult += "Subnet mask:\\tab ";
								sDecodeResult += string.Format("{0}.{1}.{2}.{3}",
									m_PN_L3_Data.m_byData[m_iOffset],
									m_PN_L3_Data.m_byData[m_iOffset + 1],
									m_PN_L3_Data.m_byData[m_iOffset + 2],
									m_PN_L3_Data.m_byData[m_iOffset + 3]);
								sDecodeResult += "\\par ";
							}
							m_iOffset += 4;

							// Gateway
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 4))
							{
								sDecodeResult += "Standard gateway:\\tab ";
								sDecodeResult += string.Format("{0}.{1}.{2}.{3}",
									m_PN_L3_Data.m_byData[m_iOffset],
									m_PN_L3_Data.m_byData[m_iOffset + 1],
									m_PN_L3_Data.m_byData[m_iOffset + 2],
									m_PN_L3_Data.m_byData[m_iOffset + 3]);
								sDecodeResult += "\\par ";
							}
							m_iOffset += 4;

							// DNS
							for (iTemp = 0; iTemp < 4; iTemp++)
							{
								if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 4))
								{
									sDecodeResult += "IP address:\\tab ";
									sDecodeResult += string.Format("{0}.{1}.{2}.{3}",
										m_PN_L3_Data.m_byData[m_iOffset],
										m_PN_L3_Data.m_byData[m_iOffset + 1],
										m_PN_L3_Data.m_byData[m_iOffset + 2],
										m_PN_L3_Data.m_byData[m_iOffset + 3]);
									sDecodeResult += "\\par ";
								}
								m_iOffset += 4;
							}

							if (m_sInfoString.Length > 0)
								m_sInfoString += ", ";
							m_sInfoString += "Full IP Suite";

							break;
					}
					break;
				case 0x02:
					switch ((int)bySubOption)
					{
						case 0x01:
							// Device Vendor
							sDecodeResult += "{\\b Device Vendor Block\\par }";

							// Block length
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
							{
								iBlockLength = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset] + m_PN_L3_Data.m_byData[m_iOffset + 1]);
							}
							m_iOffset += 2;

							if (bWithQualifier == true)
							{
								iBlockLength -= 2;
								m_iOffset += 2;
							}

							// Device vendor
							strTemp = "";
							// DecodeVisibleString turns each byte into one character. If the block
							// runs past the array nothing is shown and the summary gets an empty
							// name, but the cursor still moves by the full length.
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + iBlockLength))
							{
								sDecodeResult += "Device vendor:\\tab ";
								strTemp = DecodeVisibleString(m_PN_L3_Data.m_byData, m_iOffset, iBlockLength);
								sDecodeResult += strTemp;
								sDecodeResult += "\\par ";
							}
							m_iOffset += iBlockLength;

							if (m_sInfoString.Length > 0)
								m_sInfoString += ", ";
							m_sInfoString += string.Format("Device Vendor = \"{0}\"", strTemp);

							break;
						case 0x02:
							// Name of station
							sDecodeResult += "{\\b Name of Station Block\\par }";

							// Block length
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
							{
								iBlockLength = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset] + m_PN_L3_Data.m_byData[m_iOffset + 1]);
							}
							m_iOffset += 2;

							if (bWithQualifier == true)
							{
								iBlockLength -= 2;
								m_iOffset += 2;
							}

							// Name of station
							strTemp = "";
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + iBlockLength))
							{
								sDecodeResult += "Name of station:\\tab ";
								strTemp = DecodeVisibleString(m_PN_L3_Data.m_byData, m_iOffset, iBlockLength);
								sDecodeResult += strTemp;
								sDecodeResult += "\\par ";
							}
							m_iOffset += iBlockLength;

							if (m_sInfoString.Length > 0)
								m_sInfoString += ", ";
							m_sInfoString += string.Format("Name of Station = \"{0}\"", strTemp);

							break;
						case 0x03:
							// Device ID
							sDecodeResult += "{\\b Device ID Block\\par }";

							// Block length
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
							{
								iBlockLength = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset] + m_PN_L3_Data.m_byData[m_iOffset + 1]);
							}
							m_iOffset += 2;

							if (bWithQualifier == true)
							{
								iBlockLength -= 2;
								m_iOffset += 2;
							}

							// Vendor ID
							int iVendorId;
							iVendorId = 0;
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
							{
								// Vendor ID and device ID are two big-endian 16-bit numbers, each
								// printed as four hex digits.
								sDecodeResult += "Vendor ID:\\tab ";
								iVendorId = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset] + m_PN_L3_Data.m_byData[m_iOffset + 1]);
								sDecodeResult += string.Format("0x{0:X4}", iVendorId);
								sDecodeResult += "\\par ";
							}
							m_iOffset += 2;

							// Device ID
							int iDeviceId;
							iDeviceId = 0;
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
							{
								sDecodeResult += "Device ID:\\tab ";
								iDeviceId = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset] + m_PN_L3_Data.m_byData[m_iOffset + 1]);
								sDecodeResult += string.Format("0x{0:X4}", iDeviceId);
								sDecodeResult += "\\par ";
							}
							m_iOffset += 2;

							if (m_sInfoString.Length > 0)
								m_sInfoString += ", ";
							m_sInfoString += "Device ID";

							break;
						case 0x04:
							// Device role
							sDecodeResult += "{\\b Device Role Block\\par }";

							// Block length
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
							{
								iBlockLength = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset] + m_PN_L3_Data.m_byData[m_iOffset + 1]);
							}
							m_iOffset += 2;

							if (bWithQualifier == true)
							{
								iBlockLength -= 2;
								m_iOffset += 2;
							}

							// Device role
							if (m_PN_L3_Data.m_byData.Length > m_iOffset)
							{
								// One role byte is tested bit by bit (bit 0 device, 1 controller,
								// 2 multidevice, 3 supervisor), so several roles can print
								// together; 0x03, for example, prints both device and controller.
								// The cursor then steps over two bytes, the role byte and the one
								// after it.
								sDecodeResult += "Device role details:";
								if ((m_PN_L3_Data.m_byData[m_iOffset] & 0x0f) == 0)
								{
									sDecodeResult += "\\tab no details\\par  ";
								}
								else
								{
									if ((m_PN_L3_Data.m_byData[m_iOffset] & 0x01) != 0)
										sDecodeResult += "\\tab PNIO Device\\par  ";

									if ((m_PN_L3_Data.m_byData[m_iOffset] & 0x02) != 0)
										sDecodeResult += "\\tab PNIO Controller\\par ";

									if ((m_PN_L3_Data.m_byData[m_iOffset] & 0x04) != 0)
										sDecodeResult += "\\tab PNIO Multidevice\\par ";

									if ((m_PN_L3_Data.m_byData[m_iOffset] & 0x08) != 0)
										sDecodeResult += "\\tab PNIO Supervisor\\par ";
								}
							}
							m_iOffset += 2;

							if (m_sInfoString.Length > 0)
								m_sInfoString += ", ";
							m_sInfoString += "Device Role";

							break;
						case 0x05:
							// Device option
							sDecodeResult += "{\\b Device Options Block\\par }";

							// Block length
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
							{
								iBlockLength = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset] + m_PN_L3_Data.m_byData[m_iOffset + 1]);
							}
							m_iOffset += 2;

							if (bWithQualifier == true)
							{
								iBlockLength -= 2;
								m_iOffset += 2;
							}

							// Option-SubOption
							sDecodeResult += "Device options:";
							// Each option/suboption pair takes two bytes, so the count is half the
							// block length left after the qualifier. For example, a length of 10
							// with a qualifier gives four pairs. A pair not in the tables below
							// prints an empty line.
							int iNum = (int)iBlockLength / 2;
							for (iTemp = 0; iTemp < iNum; iTemp++)
							{
								if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
								{
									sDecodeResult += "\\tab ";
									switch (m_PN_L3_Data.m_byData[m_iOffset])
									{
										case 0x01:
											switch (m_PN_L3_Data.m_byData[m_iOffset + 1])
											{
												case 0x01:
													sDecodeResult += "MAC address";
													break;
												case 0x02:
													sDecodeResult += "IP paramter";
													break;
												case 0x03:
													sDecodeResult += "Full IP suite";
													break;
											}
											break;
										case 0x02:
											switch (m_PN_L3_Data.m_byData[m_iOffset + 1])
											{
												case 0x01:
													sDecodeResult += "Device vendor";
													break;
												case 0x02:
													sDecodeResult += "Name of station";
													break;
												case 0x03:
													sDecodeResult += "Device ID";
													break;
												case 0x04:
													sDecodeResult += "Device role";
													break;
												case 0x05:
													sDecodeResult += "Device options";
													break;
												case 0x06:
													sDecodeResult += "Alias name";
													break;
												case 0x07:
													sDecodeResult += "Device instance";
													break;
											}
											break;
										case 0x03:
											sDecodeResult += "DHCP option";
											break;
										case 0x05:
											switch (m_PN_L3_Data.m_byData[m_iOffset + 1])
											{
												case 0x01:
													sDecodeResult += "Start";
													break;
												case 0x02:
													sDecodeResult += "Stop";
													break;
												case 0x03:
													sDecodeResult += "Signal";
													break;
												case 0x04:
													sDecodeResult += "Response";
													break;
												case 0x05:
													sDecodeResult += "Factory reset";
													break;
												case 0x06:
													sDecodeResult += "Reset to factory";
													break;
											}
											break;
										case 0x06:
											if (m_PN_L3_Data.m_byData[m_iOffset + 1] == 0x01)
												sDecodeResult += "Device Initiative";
											break;
										case 0xFF:
											if (m_PN_L3_Data.m_byData[m_iOffset + 1] == 0xFF)
												sDecodeResult += "All selector";
											break;
									}
									sDecodeResult += "\\par ";
								}
								m_iOffset += 2;
							}

							if (m_sInfoString.Length > 0)
								m_sInfoString += ", ";
							m_sInfoString += "Device Options";

							break;
						case 0x06:
							// Alias name
							sDecodeResult += "{\\b Alias Name Block\\par }";

							// Block length
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
							{
								iBlockLength = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset] + m_PN_L3_Data.m_byData[m_iOffset + 1]);
							}
							m_iOffset += 2;

							if (bWithQualifier == true)
							{
								iBlockLength -= 2;
								m_iOffset += 2;
							}

							// Alias name
							strTemp = "";
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + iBlockLength))
							{
								sDecodeResult += "Alias name:\\tab ";
								strTemp = DecodeVisibleString(m_PN_L3_Data.m_byData, m_iOffset, iBlockLength);
								sDecodeResult += strTemp;
								sDecodeResult += "\\par ";
							}
							m_iOffset += iBlockLength;

							if (m_sInfoString.Length > 0)
								m_sInfoString += ", ";
							m_sInfoString += string.Format("Alias Name = \"{0}\"", strTemp);

							break;
						case 0x07:
							// Device Instance
							sDecodeResult += "{\\b Device Instance Block\\par }";

							// Block length
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
							{
								iBlockLength = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset] + m_PN_L3_Data.m_byData[m_iOffset + 1]);
							}
							m_iOffset += 2;

							if (bWithQualifier == true)
							{
								iBlockLength -= 2;
								m_iOffset += 2;
							}

							// Device instance
							int iDeviceInstance;
							iDeviceInstance = 0;
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
							{
								sDecodeResult += "Device instance value:\\tab ";
								iDeviceInstance = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset] + m_PN_L3_Data.m_byData[m_iOffset + 1]);
								sDecodeResult += iDeviceInstance.ToString();
								sDecodeResult += "\\par ";
							}
							m_iOffset += 2;

							if (m_sInfoString.Length > 0)
								m_sInfoString += ", ";
							m_sInfoString += "Device Instance";

							break;
					}
					break;
				case 0x03:
					// DHCP Parameter
					sDecodeResult += "{\\b DHCP Parameter Block\\par }";

					// Block length
					if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
					{
						iBlockLength = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset] + m_PN_L3_Data.m_byData[m_iOffset + 1]);
					}
					m_iOffset += 2;

					if (bWithQualifier == true)
					{
						iBlockLength -= 2;
						m_iOffset += 2;
					}

					// Sub option DHCP
					if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 1))
					{
						// The DHCP block continues with a one-byte sub option and a 16-bit
						// parameter length after the length and optional qualifier.
						sDecodeResult += "Sub option DHCP:\\tab ";
						sDecodeResult += m_PN_L3_Data.m_byData[m_iOffset].ToString();
						sDecodeResult += "\\par ";
					}
					m_iOffset++;

					// DHCP parameter length
					int iDhcpLength;
					iDhcpLength = 0;
					if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
					{
						sDecodeResult += "DHCP paramter length:\\tab ";
						iDhcpLength = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset] + m_PN_L3_Data.m_byData[m_iOffset + 1]);
						sDecodeResult += iDhcpLength.ToString();
						sDecodeResult += "\\par ";
					}
					m_iOffset += 2;

					// DHCP parameter (binary)
					sDecodeResult += "DHCP paramter data:\\tab ";
					for (int iDhcpCounter = 0; iDhcpCounter < iDhcpLength; iDhcpCounter++)
					{
						if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
						{
							sDecodeResult += string.Format("{0:X2} {1:X2} ", m_PN_L3_Data.m_byData[m_iOffset], m_PN_L3_Data.m_byData[m_iOffset + 1]);
						}
						m_iOffset += 2;
					}
					sDecodeResult += "\\par ";

					if (m_sInfoString.Length > 0)
						m_sInfoString += ", ";
					m_sInfoString += "DHCP Parameter";

					break;
				case 0x05:
					switch ((int)bySubOption)
					{
						case 0x01:
							sDecodeResult += "{\\b Start Transaction Block\\par }";

							// Block length
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
							{
								// Start transaction reads its two-byte qualifier here whether or
								// not bWithQualifier is set. The block therefore always moves six
								// bytes, counting the option and suboption.
								iBlockLength = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset] + m_PN_L3_Data.m_byData[m_iOffset + 1]);
							}
							m_iOffset += 2;

							// Qualifier
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
							{
								iTemp = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset] + m_PN_L3_Data.m_byData[m_iOffset + 1]);
								sDecodeResult += "Block qualifier:\\tab ";
								sDecodeResult += string.Format("0x{0:X4}", iTemp);
								sDecodeResult += "\\par ";
							}
							m_iOffset += 2;

							if (m_sInfoString.Length > 0)
								m_sInfoString += ", ";
							m_sInfoString += "Start Transaction";

							break;
						case 0x02:
							sDecodeResult += "{\\b Stop Transaction Block\\par }";

							// Block length
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
							{
								iBlockLength = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset] + m_PN_L3_Data.m_byData[m_iOffset + 1]);
							}
							m_iOffset += 2;

							// Qualifier
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
							{
								iTemp = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset] + m_PN_L3_Data.m_byData[m_iOffset + 1]);
								sDecodeResult += "Block qualifier:\\tab ";
								sDecodeResult += string.Format("0x{0:X4}", iTemp);
								sDecodeResult += "\\par ";
							}
							m_iOffset += 2;

							if (m_sInfoString.Length > 0)
								m_sInfoString += ", ";
							m_sInfoString += "Stop Transaction";

							break;
						case 0x03:
							sDecodeResult += "{\\b Signal Block\\par }";

							// Block length
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
							{
								iBlockLength = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset] + m_PN_L3_Data.m_byData[m_iOffset + 1]);
							}
							m_iOffset += 2;

							if (bWithQualifier == true)
							{
								iBlockLength -= 2;
								m_iOffset += 2;
							}

							// Hex-Condition
							if (m_sInfoString.Length > 0)
								m_sInfoString += ", ";
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
							{
								// Signal value 0x0100 is named; any other value is printed as four
								// hex digits.
								iTemp = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset] + m_PN_L3_Data.m_byData[m_iOffset + 1]);
								sDecodeResult += "Block qualifier:\\tab ";
								strTemp = "";
								switch (iTemp)
								{
									case 0x0100:
										strTemp = "Flash once";
										break;
									default:
										strTemp = string.Format("0x{0:X4}", iTemp);
										break;
								}
								sDecodeResult += strTemp;
								sDecodeResult += "\\par ";
							}
							m_iOffset += 2;

							m_sInfoString += "Signal";

							break;
						case 0x05:
							sDecodeResult += "{\\b Factory Reset Block\\par }";

							// Block length
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
							{
								iBlockLength = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset] + m_PN_L3_Data.m_byData[m_iOffset + 1]);
							}
							m_iOffset += 2;

							// Qualifier
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
							{
								iTemp = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset] + m_PN_L3_Data.m_byData[m_iOffset + 1]);
								sDecodeResult += "Block qualifier:\\tab ";
								sDecodeResult += string.Format("0x{0:X4}", iTemp);
								sDecodeResult += "\\par ";
							}
							m_iOffset += 2;

							if (m_sInfoString.Length > 0)
								m_sInfoString += ", ";
							m_sInfoString += "Factory Reset";

							break;
						case 0x06:
							sDecodeResult += "{\\b Reset to Factory Block\\par }";

							// Block length
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
							{
								iBlockLength = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset] + m_PN_L3_Data.m_byData[m_iOffset + 1]);
							}
							m_iOffset += 2;

							// Qualifier
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
							{
								iTemp = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset] + m_PN_L3_Data.m_byData[m_iOffset + 1]);
								// Shifts off bit 0 before naming the mode, so the mode is read
								// from the upper 15 bits. For example, raw 0x0004 becomes 2,
								// "Reset communication parameter"; an unmatched mode is shown as
								// the shifted value in hex.
								iTemp = iTemp >> 1;

								strTemp = "";
								switch (iTemp)
								{
									case 0x0001:
										strTemp = "Reset application data";
										break;
									case 0x0002:
										strTemp = "Reset communication parameter";
										break;
									case 0x0003:
										strTemp = "Reset engineering parameter";
										break;
									case 0x0004:
										strTemp = "Resets all stored data";
										break;
									case 0x0008:
										strTemp = "Resets all stored data in the IOD or IOC to its factory values";
										break;
									case 0x0009:
										strTemp = "Reset and restore data";
										break;
								}

								sDecodeResult += "Block qualifier:\\tab ";
								if (strTemp.Length > 0)
								{
									sDecodeResult += strTemp;
								}
								else
								{
									sDecodeResult += string.Format("0x{0:X4}", iTemp);
								}
								sDecodeResult += "\\par ";
							}
							m_iOffset += 2;

							if (m_sInfoString.Length > 0)
								m_sInfoString += ", ";
							m_sInfoString += "Reset to Factory";

							break;
					}
					break;
				case 0x06:
					switch ((int)bySubOption)
					{
						case 0x01:
							// Device Initiative
							sDecodeResult += "{\\b Device Initiative Block\\par }";

							// Block length
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
							{
								iBlockLength = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset] + m_PN_L3_Data.m_byData[m_iOffset + 1]);
							}
							m_iOffset += 2;

							if (bWithQualifier == true)
							{
								iBlockLength -= 2;
								m_iOffset += 2;
							}

							// Qualifier
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
							{
								sDecodeResult += "Device initiative value:\\tab ";
								// Only bit 0 of the second value byte decides which initiative
								// text is printed.
								if ((m_PN_L3_Data.m_byData[m_iOffset + 1] & 0x01) == 0)
									sDecodeResult += "Device does not issue a DCP-Hello-ReqPDU after power on";
								else
									sDecodeResult += "Device does issue a DCP-Hello-ReqPDU after power on";
								sDecodeResult += "\\par ";
							}
							m_iOffset += 2;

							if (m_sInfoString.Length > 0)
								m_sInfoString += ", ";
							m_sInfoString += "Device Initiative";
							break;
					}
					break;
				case 0xFF:
					switch ((int)bySubOption)
					{
						case 0xFF:
							// All Selector
							sDecodeResult += "{\\b All Selector Block\\par }";

							// dummy Block length
							if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
							{
								int iBlockLen = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset] + m_PN_L3_Data.m_byData[m_iOffset + 1]);
							}
							// The all selector carries no content, so only its two length bytes
							// are stepped over.
							m_iOffset += 2;

							if (m_sInfoString.Length > 0)
								m_sInfoString += ", ";
							m_sInfoString += "All Selector";
							break;
					}
					break;
			}

			if (128 <= byOption && byOption <= 254)
			{
				// Options 128 to 254 have no case in the switch above and are handled here: a
				// three-byte OUI, then the rest of the block shown as hex octets. For example,
				// length 11 with a qualifier leaves 9, of which the OUI takes 3 and 6 octets are
				// shown.
				sDecodeResult += "{\\b Manufacturer Specific Option Block\\par }";

				// Block length
				if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
				{
					iBlockLength = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset] + m_PN_L3_Data.m_byData[m_iOffset + 1]);
				}
				m_iOffset += 2;

				if (bWithQualifier == true)
				{
					iBlockLength -= 2;
					m_iOffset += 2;
				}

				// Manufacturer OUI
				if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 3))
				{
					sDecodeResult += "Manufacturer OUI:\\tab ";
					// The OUI is printed as six lower-case hex digits after 0x.
					sDecodeResult += string.Format("0x{0:x2}{1:x2}{2:x2}", m_PN_L3_Data.m_byData[m_iOffset], m_PN_L3_Data.m_byData[m_iOffset + 1], m_PN_L3_Data.m_byData[m_iOffset + 2]);
					sDecodeResult += "\\par ";
				}
				m_iOffset += 3;

				// MAC Address
				if (iBlockLength > 3)
				{
					if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + (int)(iBlockLength - 3)))
					{
						sDecodeResult += "MAC address:";
						sDecodeResult += DecodeOctetString(m_PN_L3_Data.m_byData, m_iOffset, (int)(iBlockLength - 3));
						sDecodeResult += "\\par ";
					}
				}
				m_iOffset += (int)(iBlockLength - 3);

				if (m_sInfoString.Length > 0)
					m_sInfoString += ", ";
				m_sInfoString += "Manufacturer Specific Option";
			}

			// A block of odd length is followed by a padding byte
			if ((iBlockLength & 1) != 0)
				m_iOffset++;
			return sDecodeResult;
		}

		/// <summary>
		/// Names the single option/suboption pair of a Get request; only the first pair after the
		/// header is read. Unrecognised pairs are shown in decimal, for example "Unknown 4/1". That
		/// includes option 4, which the switch lists without a name.
		/// </summary>
		private string DecodePN_L3_DcpGetReqBlock()
		{
			string sDecodeResult = "";
			sDecodeResult += "Request type:\\tab ";

			byte byOption = 0;
			byte bySubOption = 0;
			if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
			{
				byOption = m_PN_L3_Data.m_byData[m_iOffset];
				bySubOption = m_PN_L3_Data.m_byData[m_iOffset + 1];
			}
			m_iOffset += 2;

			string strType = "";

			if (128 <= byOption && byOption <= 254)
			{
				strType = "Manufacturer specific parameter";
			}
			else
			{
				switch (byOption)
				{
					case 0x01:
						switch ((int)bySubOption)
						{
							case 0x01:
								strType = "MAC address";
								break;
							case 0x02:
								strType = "IP paramter";
								break;
							case 0x03:
								strType = "Full IP suite";
								break;
						}
						break;
					case 0x02:
						switch ((int)bySubOption)
						{
							case 0x01:
								strType = "Device vendor";
								break;
							case 0x02:
								strType = "Name of station";
								break;
							case 0x03:
								strType = "Device ID";
								break;
							case 0x04:
								strType = "Device role";
								break;
							case 0x05:
								strType = "Device options";
								break;
							case 0x06:
								strType = "Alias name";
								break;
							case 0x07:
								strType = "Device instance";
								break;
						}
						break;
					case 0x03:
						strType = "DHCP parameter";
						break;
					case 0x05:
						switch ((int)bySubOption)
						{
							case 0x01:
								strType = "Start";
								break;
							case 0x02:
								strType = "Stop";
								break;
							case 0x03:
								strType = "Signal";
								break;
							case 0x04:
								strType = "Response";
								break;
							case 0x05:
								strType = "Factory reset";
								break;
							case 0x06:
								strType = "Reset to factory";
								break;
						}
						break;
					case 0x06:
						if (bySubOption == 0x01)
							strType = "Device Initiative";
						break;
					case 0xFF:
						if (bySubOption == 0xFF)
							strType = "All selector";
						break;
					case 4:
						break;
				}
			}
			if (strType.Length == 0)
				strType = string.Format("Unknown {0}/{1}", byOption, bySubOption);
			sDecodeResult += strType;
			sDecodeResult += "\\par ";

			// Appended with a leading comma to the header's summary, for example "Get Request,
			// Xid=0x00000001, Name of station".
			m_sInfoString += string.Format(", {0}", strType);

			return sDecodeResult;
		}

		/// <summary>
		/// A Get response is either a negative control response block (option 5, suboption 4) or an
		/// ordinary data block. The option bytes are only peeked at here, so in the ordinary case
		/// DecodePN_L3_DcpDataBlock starts with the cursor still on the option byte.
		/// </summary>
		private string DecodePN_L3_DcpGetRespBlock()
		{
			string sDecodeResult = "";

			byte byOption = 0;
			byte bySubOption = 0;
			if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
			{
				byOption = m_PN_L3_Data.m_byData[m_iOffset];
				bySubOption = m_PN_L3_Data.m_byData[m_iOffset + 1];
			}

			// Is GetResp negative Response?
			if (byOption == 0x05 && bySubOption == 0x04)
			{
				m_sInfoString += ", negative";

				// Decode failed GetRequest

				m_iOffset += 2;

				// The negative block holds its length, then the option pair of the request that
				// failed, then one error byte.
				int iLength = 0;
				if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
				{
					iLength = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset] + m_PN_L3_Data.m_byData[m_iOffset + 1]);
				}
				m_iOffset += 2;

				if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
				{
					byOption = m_PN_L3_Data.m_byData[m_iOffset];
					bySubOption = m_PN_L3_Data.m_byData[m_iOffset + 1];

					sDecodeResult += "negative Request type:\\tab ";

					String strTemp = "";

					if (128 <= byOption && byOption <= 254)
					{
						strTemp = "Manufacturer specific parameter";
					}
					else
					{
						switch (byOption)
						{
							case 0x01:
								switch ((int)bySubOption)
								{
									case 0x01:
										strTemp = "MAC address";
										break;
									case 0x02:
										strTemp = "IP paramter";
										break;
									case 0x03:
										strTemp = "Full IP suite";
										break;
								}
								break;
							case 0x02:
								switch ((int)bySubOption)
								{
									case 0x01:
										strTemp = "Device vendor";
										break;
									case 0x02:
										strTemp = "Name of station";
										break;
									case 0x03:
										strTemp = "Device ID";
										break;
									case 0x04:
										strTemp = "Device role";
										break;
									case 0x05:
										strTemp = "Device options";
										break;
									case 0x06:
										strTemp = "Alias name";
										break;
									case 0x07:
										strTemp = "Device instance";
										break;
								}
								break;
							case 0x03:
								strTemp = "DHCP parameter";
								break;
							case 0x05:
								switch ((int)bySubOption)
								{
									case 0x01:
										strTemp = "Start";
										break;
									case 0x02:
										strTemp = "Stop";
										break;
									case 0x03:
										strTemp = "Signal";
										break;
									case 0x04:
										strTemp = "Response";
										break;
									case 0x05:
										strTemp = "Factory reset";
										break;
									case 0x06:
										strTemp = "Reset to factory";
										break;
								}
								break;
							case 0x06:
								if (bySubOption == 0x01)
									strTemp = "Device Initiative";
								break;
							case 0xFF:
								if (bySubOption == 0xFF)
									strTemp = "All selector";
								break;
							case 4:
								break;
						}
					}
					if (strTemp.Length == 0)
						strTemp = string.Format("Unknown {0}/{1}", byOption, bySubOption);
					sDecodeResult += strTemp;
					sDecodeResult += "\\par ";

					m_sInfoString += string.Format(", {0}", strTemp);
				}
				m_iOffset += 2;

				// Error
				if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 1))
				{
					sDecodeResult += "Error:\\tab ";
					// Each error code has a long text for the RTF output and a shorter one for the
					// summary.
					switch (m_PN_L3_Data.m_byData[m_iOffset])
					{
						case 0x00:
							sDecodeResult += "Positive response, Parameter delivered and accepted";
							m_sInfoString += ", No error";
							break;
						case 0x01:
							sDecodeResult += "Optional option is not supported";
							m_sInfoString += ", Option not supported";
							break;
						case 0x02:
							sDecodeResult += "Optional suboption is not supported";
							m_sInfoString += ", Suboption not supported or no DataSet available";
							break;
						case 0x03:
							sDecodeResult += "Suboption could not be set for local reasons";
							m_sInfoString += ", Suboption not set";
							break;
						case 0x04:
							sDecodeResult += "There is a temporary resource error within the server";
							m_sInfoString += ", Resource error";
							break;
						case 0x05:
							sDecodeResult += "Set service is not possible for local reasons";
							m_sInfoString += ", SET not possible by local reasons";
							break;
						case 0x06:
							sDecodeResult += "Set service is not possible because of application operation";
							m_sInfoString += ", In operation, SET not possible";
							break;
						default:
							sDecodeResult += string.Format("Unknown error 0x{0}", m_PN_L3_Data.m_byData[m_iOffset]);
							m_sInfoString += string.Format(", Unknown error 0x{0}", m_PN_L3_Data.m_byData[m_iOffset]);
							break;
					}
					sDecodeResult += "\\par ";
				}
				m_iOffset++;

				// additional data
				if (iLength > 7)
				{
					// Block bytes beyond the first seven counted by the length are shown as
					// additional data; a length of 10, for example, shows three octets.
					if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + (int)iLength - 7))
					{
						sDecodeResult += "Additional data:";
						sDecodeResult += DecodeOctetString(m_PN_L3_Data.m_byData, m_iOffset, iLength - 7);
						sDecodeResult += "\\par ";
					}
					m_iOffset += iLength - 7;
				}
			}
			else
			{
				// Decode standard DataBlock
				sDecodeResult += DecodePN_L3_DcpDataBlock(true);
			}

			return sDecodeResult;
		}

		/// <summary>
		/// Decodes every block of a Set request with its qualifier, until the cursor reaches the
		/// header's data length plus its 10 bytes.
		/// </summary>
		private string DecodePN_L3_DcpSetReqBlock()
		{
			string sDecodeResult = "";

			// Data Block (1x)
			while (m_iDcpDataLength + 10 > m_iOffset)
			{
				sDecodeResult += "\\par ";
				sDecodeResult += DecodePN_L3_DcpDataBlock(true);
			}

			return sDecodeResult;
		}

		/// <summary>
		/// Decodes a Set response, which carries one control response block: option 5, suboption 4,
		/// a length, the option pair of the set request, an error code and optional extra bytes.
		/// Any other option pair returns an empty string after consuming its two bytes, so no error
		/// status is shown.
		/// </summary>
		private string DecodePN_L3_DcpSetRespBlock()
		{
			string sDecodeResult = "";

			byte byOption = 0;
			byte bySubOption = 0;
			if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
			{
				byOption = m_PN_L3_Data.m_byData[m_iOffset];
				bySubOption = m_PN_L3_Data.m_byData[m_iOffset + 1];
			}
			m_iOffset += 2;

			if (byOption != 0x05 || bySubOption != 0x04)
			{
				// Not a control response block
				return "";
			}

			// Length of the response block; bytes beyond the first seven it counts are treated as
			// additional data.
			int iLength = 0;
			if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
			{
				iLength = (int)(256 * m_PN_L3_Data.m_byData[m_iOffset] + m_PN_L3_Data.m_byData[m_iOffset + 1]);
			}
			m_iOffset += 2;

			if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 2))
			{
				byOption = m_PN_L3_Data.m_byData[m_iOffset];
				bySubOption = m_PN_L3_Data.m_byData[m_iOffset + 1];

				sDecodeResult += "Request type:\\tab ";

				string strTemp = "";

				if (128 <= byOption && byOption <= 254)
				{
					strTemp = "Manufacturer specific parameter";
				}
				else
				{
					switch (byOption)
					{
						case 0x01:
							switch ((int)bySubOption)
							{
								case 0x01:
									strTemp = "MAC address";
									break;
								case 0x02:
									strTemp = "IP paramter";
									break;
								case 0x03:
									strTemp = "Full IP suite";
									break;
							}
							break;
						case 0x02:
							switch ((int)bySubOption)
							{
								case 0x01:
									strTemp = "Device vendor";
									break;
								case 0x02:
									strTemp = "Name of station";
									break;
								case 0x03:
									strTemp = "Device ID";
									break;
								case 0x04:
									strTemp = "Device role";
									break;
								case 0x05:
									strTemp = "Device options";
									break;
								case 0x06:
									strTemp = "Alias name";
									break;
								case 0x07:
									strTemp = "Device instance";
									break;
							}
							break;
						case 0x03:
							strTemp = "DHCP parameter";
							break;
						case 0x05:
							switch ((int)bySubOption)
							{
								case 0x01:
									strTemp = "Start";
									break;
								case 0x02:
									strTemp = "Stop";
									break;
								case 0x03:
									strTemp = "Signal";
									break;
								case 0x04:
									strTemp = "Response";
									break;
								case 0x05:
									strTemp = "Factory reset";
									break;
								case 0x06:
									strTemp = "Reset to factory";
									break;
							}
							break;
						case 0x06:
							if (bySubOption == 0x01)
								strTemp = "Device Initiative";
							break;
						case 0xFF:
							if (bySubOption == 0xFF)
								strTemp = "All selector";
							break;
						case 4:
							break;
					}
				}
				if (strTemp.Length == 0)
					strTemp = string.Format("Unknown {0}/{1}", byOption, bySubOption);
				sDecodeResult += strTemp;
				sDecodeResult += "\\par ";

				m_sInfoString += string.Format(", {0}", strTemp);
			}
			m_iOffset += 2;

			// Error
			if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + 1))
			{
				// Same error code table and summary texts as the negative Get response.
				sDecodeResult += "Error:\\tab ";
				switch (m_PN_L3_Data.m_byData[m_iOffset])
				{
					case 0x00:
						sDecodeResult += "Positive response, Parameter delivered and accepted";
						m_sInfoString += ", No error";
						break;
					case 0x01:
						sDecodeResult += "Optional option is not supported";
						m_sInfoString += ", Option not supported";
						break;
					case 0x02:
						sDecodeResult += "Optional suboption is not supported";
						m_sInfoString += ", Suboption not supported or no DataSet available";
						break;
					case 0x03:
						sDecodeResult += "Suboption could not be set for local reasons";
						m_sInfoString += ", Suboption not set";
						break;
					case 0x04:
						sDecodeResult += "There is a temporary resource error within the server";
						m_sInfoString += ", Resource error";
						break;
					case 0x05:
						sDecodeResult += "Set service is not possible for local reasons";
						m_sInfoString += ", SET not possible by local reasons";
						break;
					case 0x06:
						sDecodeResult += "Set service is not possible because of application operation";
						m_sInfoString += ", In operation, SET not possible";
						break;
					default:
						sDecodeResult += string.Format("Unknown error 0x{0}", m_PN_L3_Data.m_byData[m_iOffset]);
						m_sInfoString += string.Format(", Unknown error 0x{0}", m_PN_L3_Data.m_byData[m_iOffset]);
						break;
				}
				sDecodeResult += "\\par ";
			}
			m_iOffset++;

			// additional data
			if (iLength > 7)
			{
				if (m_PN_L3_Data.m_byData.Length >= (m_iOffset + (int)iLength - 7))
				{
					sDecodeResult += "Additional data:";
					sDecodeResult += DecodeOctetString(m_PN_L3_Data.m_byData, m_iOffset, iLength - 7);
					sDecodeResult += "\\par ";
				}
				m_iOffset += iLength - 7;
			}

			return sDecodeResult;
		}

		/// <summary>
		/// Formats iLength bytes from iOffset as hex, sixteen per line. Each line opens with a tab,
		/// and every line after the first is preceded by a paragraph break. Bytes after the first
		/// on a line get an extra leading space, so 20 bytes yield a line of 16 and a line of 4. No
		/// bound is tested here, so the caller must keep the range inside byData.
		/// </summary>
		private string DecodeOctetString(byte[] byData, int iOffset, int iLength)
		{
			string sDecodeResult = "";

			for (int iCounter = 0; iCounter < iLength; iCounter++)
			{
				if ((iCounter % 16) == 0)
				{
					if (iCounter > 0)
						sDecodeResult += "\\par ";

					sDecodeResult += "\\tab ";
				}
				else
				{
					sDecodeResult += " ";
				}
				sDecodeResult += string.Format("{0:X2} ", byData[iOffset + iCounter]);
			}

			return sDecodeResult;
		}

		/// <summary>
		/// Turns each byte into the char with the same code, 0 to 255, one for one, with no
		/// handling of terminators or multi-byte text. The caller must keep the range inside
		/// byData.
		/// </summary>
		private string DecodeVisibleString(byte[] byData, int iOffset, int iLength)
		{
			string sDecodeResult = "";

			for (int iCounter = 0; iCounter < iLength; iCounter++)
			{			
				char ch = (char)byData[iOffset + iCounter];
				sDecodeResult += ch.ToString();
			}

			return sDecodeResult;
		}

		private string ShowPN_L3_DataHexBlock()
		{
			return "";
		}
	}
}
