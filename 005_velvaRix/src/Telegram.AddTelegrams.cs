/*
 * Turns captured fieldbus telegrams into grid cell text and feeds new capture data into the
 * dialog's telegram lists. AddTelegram timestamps each telegram from a running counter,
 * m_ulLastBitTime, applies the address filter and appends the result to m_TelHandler.m_lstData_S1,
 * or to m_lstInsertData when a telegram number is passed. AddTimeStamp advances that counter
 * between telegrams. AddTelegramFlag, AddTelegramMarker and AddTelegramExtension patch the most
 * recently appended entry, so they must follow the AddTelegram they belong to. GetFFCellValue and
 * GetPNCellValue format columns for the current m_lLayer, while RefreshFilterMode and
 * ShowTelegramData rebuild the grid and keep the current row and selection.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Xml.Serialization;
using jalreLin;


namespace velvaRix
{
    public partial class Telegram : DialogTranslationBase
    {
		/// <summary>
		/// Returns the text for one grid column of a Foundation Fieldbus telegram. It covers
		/// columns 2 to 11; any other column, and any telegram of another protocol, gives "". Enum
		/// columns left at eUnknown also show "" rather than a description.
		/// </summary>
		private string GetFFCellValue(TelegramData_S1 data, int lRowIndex, int lColumnIndex)
		{
			if (data.m_eDataProtocol != eDataProtocol.eFF) return "";
			switch (lColumnIndex)
			{
				case 2:
					if (data.m_sDataDLL.m_eClass == eFF_DllClass.eUnknown) return "";
					return EnumDescrConverter.GetEnumDescr(data.m_sDataDLL.m_eClass);
				case 3:
					if (data.m_sDataDLL.m_ePriority == eFF_Priority.eUnknown) return "";
					return EnumDescrConverter.GetEnumDescr(data.m_sDataDLL.m_ePriority);
				case 4:
					if (data.m_sDataDLL.m_sDataFMS.m_eFasService == eFF_FASService.eUnknown) return "";
					return EnumDescrConverter.GetEnumDescr(data.m_sDataDLL.m_sDataFMS.m_eFasService);
				case 5:
					if (data.m_sDataDLL.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eUnknown) return "";
					return EnumDescrConverter.GetEnumDescr(data.m_sDataDLL.m_sDataFMS.m_eFmsClass);
				case 6:
					// The invoke id is always shown as a decimal number, even when it is 0.
					return data.m_sDataDLL.m_sDataFMS.m_byInvokeId.ToString();
				case 7:
					if (data.m_sDataDLL.m_sDataFMS.m_eFmsService == eFF_FMSService.eUnknown) return "";
					return EnumDescrConverter.GetEnumDescr(data.m_sDataDLL.m_sDataFMS.m_eFmsService);
				case 8:
					// Dest. addr.
					if (data.m_sDataDLL.m_byDAddr == null) return "";
					// A 1-byte address prints as "n" and a 2-byte address as "a.b". In a 4-byte
					// address the first two bytes form one big-endian number: {0x01,0x02,5,6}
					// gives "258.5.6". Any other length breaks out to the final return "".
					switch (data.m_sDataDLL.m_byDAddr.Length)
					{
						case 1:
							return String.Format("{0}", data.m_sDataDLL.m_byDAddr[0]);
						case 2:
							return String.Format("{0}.{1}", data.m_sDataDLL.m_byDAddr[0], data.m_sDataDLL.m_byDAddr[1]);
						case 4:
							return String.Format("{0}.{1}.{2}", data.m_sDataDLL.m_byDAddr[0] * 256 + data.m_sDataDLL.m_byDAddr[1], data.m_sDataDLL.m_byDAddr[2], data.m_sDataDLL.m_byDAddr[3]);
                    }
					break;
				case 9:
					// Source addr.
					String strSource = "";
					if (data.m_sDataDLL.m_bySAddr1 != null)
					{
						switch (data.m_sDataDLL.m_bySAddr1.Length)
						{
							case 1:
								strSource += String.Format("{0}", data.m_sDataDLL.m_bySAddr1[0]);
								break;
							case 2:
								strSource += String.Format("{0}.{1}", data.m_sDataDLL.m_bySAddr1[0], data.m_sDataDLL.m_bySAddr1[1]);
								break;
							case 4:
								strSource += String.Format("{0}.{1}.{2}", data.m_sDataDLL.m_bySAddr1[0] * 256 + data.m_sDataDLL.m_bySAddr1[1], data.m_sDataDLL.m_bySAddr1[2], data.m_sDataDLL.m_bySAddr1[3]);
								break;
						}
					}
					// The space is added only when the first source address produced text. The
					// second address is wrapped in brackets, e.g. "12 (3.4)"; a second address of
					// another length still gives "()".
					if (strSource.Length > 0) strSource += " ";
					if (data.m_sDataDLL.m_bySAddr2 != null)
					{
						strSource += "(";
						switch (data.m_sDataDLL.m_bySAddr2.Length)
						{
							case 1:
								strSource += String.Format("{0}", data.m_sDataDLL.m_bySAddr2[0]);
								break;
							case 2:
								strSource += String.Format("{0}.{1}", data.m_sDataDLL.m_bySAddr2[0], data.m_sDataDLL.m_bySAddr2[1]);
								break;
							case 4:
								strSource += String.Format("{0}.{1}.{2}", data.m_sDataDLL.m_bySAddr2[0] * 256 + data.m_sDataDLL.m_bySAddr2[1], data.m_sDataDLL.m_bySAddr2[2], data.m_sDataDLL.m_bySAddr2[3]);
								break;
						}
						strSource += ")";
					}
					return strSource;
				case 10:
					// Parameter
					if (data.m_sDataDLL.m_byParam == null) return "";
					String strParam = "";
					// Each byte is written as two hex digits followed by a space, so {0x0A,0xFF}
					// gives "0A FF " with a trailing space.
					for (int i = 0; i < data.m_sDataDLL.m_byParam.Length; i++)
					{
						strParam += String.Format("{0:X2}", data.m_sDataDLL.m_byParam[i]);
						strParam += " ";
					}
					return strParam;
				case 11:
					// Data
					String strData = "";
					eDecodeError eDecodeError = eDecodeError.eNoError;
					// The decode error is read from the structure for the selected layer; layer 1
					// has none and stays eNoError.
					switch (m_lLayer)
					{
						case 2:
							eDecodeError = data.m_sDataDLL.m_eDecodeError;
							break;
						case 3:
							eDecodeError = data.m_sDataDLL.m_sDataFMS.m_eDecodeError;
							break;
						case 4:
							eDecodeError = data.m_sDataDLL.m_sDataFMS.m_sDataXXX.m_eDecodeError;
							break;
					}
					// A decode error replaces the data column with "<translated Id_DecodingError>:
					// <translated error description>".
					if (m_lLayer > 1 && eDecodeError != eDecodeError.eNoError)
					{
						strData = MainDialog.Translate("Id_DecodingError");
						strData += ": ";
						strData += MainDialog.Translate(EnumDescrConverter.GetEnumDescr(eDecodeError));
					}
					else
					{
						switch (m_lLayer)
						{
							case 1:
								if (data.m_byData == null) return "";
								for (int i = 0; i < data.m_byData.Length; i++)
								{
									strData += String.Format("{0:X2}", data.m_byData[i]);
									strData += " ";
								}
								break;
							case 2:
								// Layer 2 shows the DLL service description when it is known,
								// otherwise the raw DLL bytes as hex.
								if (data.m_sDataDLL.m_eService != eFF_DllService.eUnknown)
								{
									strData = EnumDescrConverter.GetEnumDescr(data.m_sDataDLL.m_eService);
								 }
								else
								{
									if (data.m_sDataDLL.m_byData == null) return "";
									for (int i = 0; i < data.m_sDataDLL.m_byData.Length; i++)
									{
										strData += String.Format("{0:X2}", data.m_sDataDLL.m_byData[i]);
										strData += " ";
									}
								}
								break;
							case 3:
								if (data.m_sDataDLL.m_sDataFMS.m_byData == null) return "";
								for (int i = 0; i < data.m_sDataDLL.m_sDataFMS.m_byData.Length; i++)
								{
									strData += String.Format("{0:X2}", data.m_sDataDLL.m_sDataFMS.m_byData[i]);
									strData += " ";
								}
								break;
							case 4:
								if (data.m_sDataDLL.m_sDataFMS.m_sDataXXX.m_byData == null) return "";
								for (int i = 0; i < data.m_sDataDLL.m_sDataFMS.m_sDataXXX.m_byData.Length; i++)
								{
									strData += String.Format("{0:X2}", data.m_sDataDLL.m_sDataFMS.m_sDataXXX.m_byData[i]);
									strData += " ";
								}
								break;
						}
					}
					return strData;
			}
			return "";
		}

		/// <summary>
		/// Profinet counterpart of GetFFCellValue. Columns 2 and 3 read six address bytes without a
		/// null or length check, so both address arrays must hold at least six bytes.
		/// </summary>
		private string GetPNCellValue(TelegramData_S1 data, int lRowIndex, int lColumnIndex)
		{
			if (data.m_eDataProtocol != eDataProtocol.ePN) return "";

			switch (lColumnIndex)
			{
				case 2: // Dest. address
					return String.Format("{0:X2}:{1:X2}:{2:X2}:{3:X2}:{4:X2}:{5:X2}", 
						data.m_sDataPnL2.m_byDAddr[0], 
						data.m_sDataPnL2.m_byDAddr[1],
						data.m_sDataPnL2.m_byDAddr[2],
						data.m_sDataPnL2.m_byDAddr[3],
						data.m_sDataPnL2.m_byDAddr[4],
						data.m_sDataPnL2.m_byDAddr[5]);
				case 3: // Source address
					return String.Format("{0:X2}:{1:X2}:{2:X2}:{3:X2}:{4:X2}:{5:X2}",
						data.m_sDataPnL2.m_bySAddr[0],
						data.m_sDataPnL2.m_bySAddr[1],
						data.m_sDataPnL2.m_bySAddr[2],
						data.m_sDataPnL2.m_bySAddr[3],
						data.m_sDataPnL2.m_bySAddr[4],
						data.m_sDataPnL2.m_bySAddr[5]);
				case 4: // VLAN Tag
					// The VLAN tag is shown only when at least two bytes exist: {0x81,0x00} gives
					// "0x8100".
					if (data.m_sDataPnL2.m_byVlanTag != null && data.m_sDataPnL2.m_byVlanTag.Length >= 2)
						return String.Format("0x{0:X2}{1:X2}", data.m_sDataPnL2.m_byVlanTag[0], data.m_sDataPnL2.m_byVlanTag[1]);
					return "";
				case 5: // Ethertype
					if (data.m_sDataPnL2.m_eEtherType != ePN_EtherType.eUnknown)
						return EnumDescrConverter.GetEnumDescr(data.m_sDataPnL2.m_eEtherType);
					// An unrecognised EtherType falls back to the two raw type bytes, e.g.
					// "0x8892".
					return String.Format("0x{0:X2}{1:X2}", data.m_sDataPnL2.m_byType[0], data.m_sDataPnL2.m_byType[1]);
				case 6: // Session
					if (data.m_sDataPnL2.m_sDataL3.m_byRPC == null) return "";
					String strRPC = "";
					for (int i = 0; i < data.m_sDataPnL2.m_sDataL3.m_byRPC.Length; i++)
					{
						strRPC += String.Format("{0:X2}", data.m_sDataPnL2.m_sDataL3.m_byRPC[i]);
						strRPC += " ";
					}
					return strRPC;
				case 7:	// Frame Id
					if (data.m_sDataPnL2.m_sDataL3.m_eFrameId == ePN_FrameId.eUnknown) return "";
					return EnumDescrConverter.GetEnumDescr(data.m_sDataPnL2.m_sDataL3.m_eFrameId);
				case 11:	// Protocol data
					String strData = "";
					eDecodeError eDecodeError = eDecodeError.eNoError;
					switch (m_lLayer)
					{
						case 2:
							eDecodeError = data.m_sDataPnL2.m_eDecodeError;
							break;
						case 3:
							eDecodeError = data.m_sDataPnL2.m_sDataL3.m_eDecodeError;
							break;
						case 4:
							eDecodeError = data.m_sDataPnL2.m_sDataL3.m_sDataL4.m_eDecodeError;
							break;
					}
					if (m_lLayer > 1 && eDecodeError != eDecodeError.eNoError)
					{
						strData = MainDialog.Translate("Id_DecodingError");
						strData += ": ";
						strData += MainDialog.Translate(EnumDescrConverter.GetEnumDescr(eDecodeError));
					}
					else
					{
						switch (m_lLayer)
						{
							case 1:
								if (data.m_byData == null) return "";
								for (int i = 0; i < data.m_byData.Length; i++)
								{
									strData += String.Format("{0:X2}", data.m_byData[i]);
									strData += " ";
								}
								break;
							case 2:
								if (data.m_sDataPnL2.m_byData == null) return "";
								for (int i = 0; i < data.m_sDataPnL2.m_byData.Length; i++)
								{
									strData += String.Format("{0:X2}", data.m_sDataPnL2.m_byData[i]);
									strData += " ";
								}
								break;
							case 3:
								// Layers 3 and 4 prefer the decoded info text over a hex dump.
								// m_sInfo is read through .Length, so it must not be null.
								if (data.m_sDataPnL2.m_sDataL3.m_sInfo.Length > 0)
									return data.m_sDataPnL2.m_sDataL3.m_sInfo;
								if (data.m_sDataPnL2.m_sDataL3.m_byData == null) return "";
								for (int i = 0; i < data.m_sDataPnL2.m_sDataL3.m_byData.Length; i++)
								{
									strData += String.Format("{0:X2}", data.m_sDataPnL2.m_sDataL3.m_byData[i]);
									strData += " ";
								}
								break;
							case 4:
								if (data.m_sDataPnL2.m_sDataL3.m_sDataL4.m_sInfo.Length > 0)
									return data.m_sDataPnL2.m_sDataL3.m_sDataL4.m_sInfo;
								if (data.m_sDataPnL2.m_sDataL3.m_sDataL4.m_byData == null) return "";
								for (int i = 0; i < data.m_sDataPnL2.m_sDataL3.m_sDataL4.m_byData.Length; i++)
								{
									strData += String.Format("{0:X2}", data.m_sDataPnL2.m_sDataL3.m_sDataL4.m_byData[i]);
									strData += " ";
								}
								break;
						}
					}
					return strData;
			}
			return "";
		}
		
		/// <summary>
		/// Set by every AddTelegram call. The flag, marker and extension methods read it so that
		/// data meant for a dropped telegram is not attached to the previous telegram that was
		/// kept.
		/// </summary>
		private Boolean m_bLastTelegramFiltered = false;

		/// <summary>
		/// A telegram number of 0 or more marks record-block data, which goes to m_lstInsertData. A
		/// negative number appends to the live list and continues its numbering. Telegrams are
		/// skipped once m_lTelCount exceeds m_lMaxTelegrams.
		/// </summary>
		public void AddTelegram(Byte[] byData, Byte byErrorInfo, ushort wTimeDiff, int lTelNo)
		{
			if (m_lTelCount > m_lMaxTelegrams) return; // Maximum reached
			// Block telegrams arriving while m_lRecordFirstMarker is 0 are dropped.
			if (lTelNo >= 0 && m_lRecordFirstMarker == 0) return; // Telegrams in init view

			UInt64 ddwCurrentBitTime = 0;
			
			// Get current systemtime and save it
			if (m_TelHandler.m_lstData_S1.Count == 0)
			{
				// Only for the first telegram, and only when AddTimeStamp has not already set the
				// counter, it is seeded from the wall clock. For Profinet the counter is in
				// microseconds since DateTime(0). For other buses it is in bit periods: baud rate
				// × milliseconds / 1000, so at 31250 baud one millisecond is 31.25 bits.
				if (m_ulLastBitTime == 0) 
				{
					DateTime dtNow = DateTime.Now;
					double dTimeMicrosec = 0;
					if (m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
					{
						// 100ns -> 1us
						dTimeMicrosec = Convert.ToDouble(dtNow.Ticks) / 10;
					}
					else
					{
						// 100ns -> 1ms (100ns * 10000 = 1ms)
						double dTimeMsNow = Convert.ToDouble(dtNow.Ticks) / 10000;
						dTimeMicrosec = Convert.ToDouble(m_iBaudRate) * dTimeMsNow / 1000;
					}
					// At the first try of telegram acquisition, 
					// the time is at measurement start (late by ca 5 ... 10 sec).
					// At the second try of telegram acquisition, the monitored level pulse appears, 
					// so the time starts a moment before.
					m_ulLastBitTime = Convert.ToUInt64(dTimeMicrosec);
				}
				// Row no 0, temporate stamp no 0
				ddwCurrentBitTime = m_ulLastBitTime; // Save current time
				
				// Corrected time of current telegram
				m_ulLastBitTime += wTimeDiff;

                // Calculate 1st telegram time here,because now it's corrected
                double dTimeMillisec = 0;
                // Converts the counter back to milliseconds: Profinet µs / 1000, otherwise bits /
                // baud × 1000. For example, 62500 bits at 31250 baud give 2000 ms.
                if (m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
                {
                    dTimeMillisec = Convert.ToDouble(m_ulLastBitTime) / 1000;
                }
                else
                {
                    dTimeMillisec = Convert.ToDouble(m_ulLastBitTime) / Convert.ToDouble(m_iBaudRate) * 1000;
                }
				m_dtFirstTelegram = new DateTime(0);
				// AddMilliseconds throws when the result falls outside the DateTime range. In that
				// case m_dtFirstTelegram stays at DateTime(0).
				try
				{
					// Carefull, time migt go negaitive and throw an exception, especially by Profinet frames
					m_dtFirstTelegram = m_dtFirstTelegram.AddMilliseconds(dTimeMillisec);
				}
				catch 
				{
				}
			}
			else
			{
				// Every later telegram uses the same save-then-advance order, so its timestamp is
				// the previous counter value.
				ddwCurrentBitTime = m_ulLastBitTime; // Save current time
				
				// Corrected time of current telegram
				m_ulLastBitTime += wTimeDiff;
			}
			
			// Because the counter counts from DateTime(0), the same origin as DateTime.Now.Ticks,
			// the converted milliseconds give back a calendar time.
			double dTimeMs = 0;
			if (m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
			{
				dTimeMs = Convert.ToDouble(ddwCurrentBitTime) / 1000;
			}
			else
			{
				dTimeMs = Convert.ToDouble(ddwCurrentBitTime) / Convert.ToDouble(m_iBaudRate) * 1000;
			}
			DateTime tmpTimeDate = new DateTime(0);
			try
			{
				// Carefull, time migt go negative and throw an exception, especially by Profinet frames
				tmpTimeDate = tmpTimeDate.AddMilliseconds(dTimeMs);
			}
			catch 
			{
			}
			
			TelegramData_S1 tmpData_S1;
            int lTelNumber = 0;
			
			// Block telegrams are numbered lTelNo + block size × (first marker − 1): lTelNo 5,
			// block size 1000 and marker 3 give 2005. Live telegrams take the last list number +
			// 1, or 0 when the list is empty.
			if (lTelNo >= 0) lTelNumber = lTelNo + m_lRecordBlockSize * (m_lRecordFirstMarker - 1);
			else if (m_TelHandler.m_lstData_S1.Count > 0)
				lTelNumber = m_TelHandler.m_lstData_S1[m_TelHandler.m_lstData_S1.Count-1].m_lTelNo+1;

			// m_lTelCount tracks the highest number + 1 and grows even when the telegram is later
			// filtered out.
			if (lTelNumber + 1 > m_lTelCount) m_lTelCount = lTelNumber + 1;

			// Every fieldbus type other than the two Foundation Fieldbus types and Profinet is
			// tagged ePB.
			if (m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 || 
				m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2)
			{
				tmpData_S1 = new TelegramData_S1(lTelNumber, tmpTimeDate, byErrorInfo, byData, eDataProtocol.eFF);
			}
			else if (m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
			{
				tmpData_S1 = new TelegramData_S1(lTelNumber, tmpTimeDate, byErrorInfo, byData, eDataProtocol.ePN);
			}
			else
			{
				tmpData_S1 = new TelegramData_S1(lTelNumber, tmpTimeDate, byErrorInfo, byData, eDataProtocol.ePB);
			}
			tmpData_S1.m_wTimeDiff = wTimeDiff;
			// Bit time now in [µs]
			tmpData_S1.m_ulBitTime = m_ulLastBitTime;

			// Only the filter decision and the list append run under the lock; the counter updates
			// above run outside it.
			lock (this)
			{
				Boolean bAdd = true;
				if (m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_1 ||
                    m_eFieldbusType == MainDialog.eFieldbusType.FoundationFieldbus_2)
				{
					// With an address filter set, a Foundation Fieldbus telegram is kept when its
					// destination, first source or second source matches. Arrays of 3 or more
					// bytes compare byte index 2 and shorter ones compare byte 0, so {0,1,20,0}
					// matches m_lAddress 20.
					if (m_lAddress >= 0)
					{
						bAdd = false;
						// Compare the address of the current telegram
						if (tmpData_S1.m_eDataProtocol == eDataProtocol.eFF)
						{
							m_TelHandler.ExtractLayerData(ref tmpData_S1, 2, m_eFieldbusType, false);
							if (tmpData_S1.m_sDataDLL.m_byDAddr != null && tmpData_S1.m_sDataDLL.m_byDAddr.Length > 0)
							{
								if (tmpData_S1.m_sDataDLL.m_byDAddr.Length >= 3)
								{
									if (tmpData_S1.m_sDataDLL.m_byDAddr[2] == m_lAddress)
									{
										bAdd = true;
									}
								}
								else if (tmpData_S1.m_sDataDLL.m_byDAddr[0] == m_lAddress)
								{
									bAdd = true;
								}
							}
							if (!bAdd)
							{
								if (tmpData_S1.m_sDataDLL.m_bySAddr1 != null && tmpData_S1.m_sDataDLL.m_bySAddr1.Length > 0)
								{
									if (tmpData_S1.m_sDataDLL.m_bySAddr1.Length >= 3)
									{
										if (tmpData_S1.m_sDataDLL.m_bySAddr1[2] == m_lAddress)
										{
											bAdd = true;
										}
									}
									else if (tmpData_S1.m_sDataDLL.m_bySAddr1[0] == m_lAddress)
									{
										bAdd = true;
									}
								}
							}
							if (!bAdd)
							{
								if (tmpData_S1.m_sDataDLL.m_bySAddr2 != null && tmpData_S1.m_sDataDLL.m_bySAddr2.Length > 0)
								{
									if (tmpData_S1.m_sDataDLL.m_bySAddr2.Length >= 3)
									{
										if (tmpData_S1.m_sDataDLL.m_bySAddr2[2] == m_lAddress)
										{
											bAdd = true;
										}
									}
									else if (tmpData_S1.m_sDataDLL.m_bySAddr2[0] == m_lAddress)
									{
										bAdd = true;
									}
								}
							}
						}
					}
				}
				else if (m_eFieldbusType != MainDialog.eFieldbusType.Profinet)
				{
					// Layer 2 is decoded here so that the S2 addresses exist for the filter below.
					// Profinet telegrams are never filtered.
					m_TelHandler.ExtractLayerData(ref tmpData_S1, 2, m_eFieldbusType, false);
					// Layer 3 is decoded at add time only in the online view, and only for
					// telegrams with master SAP 62, slave SAP 60 and eRes.
					if (m_TelHandler.m_bOnlineView && tmpData_S1.m_sDataS2.m_iMasterSAP == 62 
                        && tmpData_S1.m_sDataS2.m_iSlaveSAP == 60 
                        && tmpData_S1.m_sDataS2.m_ePRM == ePrmS2.eRes)
						m_TelHandler.ExtractLayerData(ref tmpData_S1, 3, m_eFieldbusType, false);

					if (m_lAddress >= 0)
					{
						if (tmpData_S1.m_sDataS2.m_iDADR == m_lAddress || 
							tmpData_S1.m_sDataS2.m_iSADR == m_lAddress || 
							tmpData_S1.m_sDataS2.m_iDADR == -1 || tmpData_S1.m_sDataS2.m_iSADR == -1) 
							// FD bus master sometimes uses -1
						{
							bAdd = true;
						}
						else
						{
							bAdd = false;
						}
					}
				}
				// Updated before the append so that the following flag, marker or extension calls
				// see the result for this telegram.
				m_bLastTelegramFiltered = !bAdd;
				if (bAdd)
				{
					if (lTelNo >= 0) m_lstInsertData.Add(tmpData_S1);
					else m_TelHandler.m_lstData_S1.Add(tmpData_S1);
				}
			}
		}

		/// <summary>
		/// Advances the shared counter by ddwTimeStamp. With bClearCurrentTime the counter is reset
		/// to 0 first and ends up equal to ddwTimeStamp. Otherwise an unset counter is seeded from
		/// the wall clock, in the same units as AddTelegram.
		/// </summary>
		public void AddTimeStamp(UInt64 ddwTimeStamp, Boolean bClearCurrentTime, int lTelNo)
		{
			DateTime dtNow = DateTime.Now;
			double dTimeMicrosec = 0;
			if (m_eFieldbusType == MainDialog.eFieldbusType.Profinet)
			{
				// 100ns -> 1us
				dTimeMicrosec = Convert.ToDouble(dtNow.Ticks) / 10;
			}
			else
			{
				// 100ns -> 1ms (100ns * 10000 = 1ms)
				double dTimeMs = Convert.ToDouble(dtNow.Ticks) / 10000;
				dTimeMicrosec = Convert.ToDouble(m_iBaudRate) * dTimeMs / 1000;
			}
			// At the first try of telegram acquisition, 
			// the time is at measurement start (late by ca 5 ... 10 sec).
			// At the second try of telegram acquisition, the monitored level pulse appears, 
			// so the time starts a moment before.
			if (bClearCurrentTime) m_ulLastBitTime = 0;
			else if (m_ulLastBitTime == 0)
			{
				m_ulLastBitTime = Convert.ToUInt64(dTimeMicrosec);
			}

			// Add time stamp
			try
			{
				UInt64 ddwTemp = m_ulLastBitTime + ddwTimeStamp;
				// Unsigned addition wraps instead of throwing, so a result smaller than the old
				// value means overflow; the counter is then left unchanged.
				if (ddwTemp >= m_ulLastBitTime) // No overflow
				{
					m_ulLastBitTime = ddwTemp;
				}
            }
            catch
            {
            }
        }

		public void AddTelegramFlag(UInt32 dwFlag, int lTelNo)
		{
			UInt32 dwNewFlag = dwFlag;
			// Clears bits 6 and 7 before storing: 0xFF becomes 0x3F. The new flag replaces any
			// earlier flag on that telegram.
			dwNewFlag = Convert.ToUInt32(dwNewFlag & ~0xC0L);
			if (lTelNo >= 0)
			{
				// The flag goes to the last entry in the list, unless the latest telegram was
				// filtered out.
				if (m_lstInsertData.Count > 0 && !m_bLastTelegramFiltered)
					m_lstInsertData[m_lstInsertData.Count - 1].m_dwFlag = dwNewFlag;
			}
			else
			{
				if (m_TelHandler.m_lstData_S1.Count > 0 && !m_bLastTelegramFiltered)
					m_TelHandler.m_lstData_S1[m_TelHandler.m_lstData_S1.Count - 1].m_dwFlag = dwNewFlag;
			}
		}

		/// <summary>
		/// Copies exactly six bytes into a fresh array on the last telegram; Array.Copy throws if
		/// byMarker holds fewer than six.
		/// </summary>
		public void AddTelegramMarker(byte[] byMarker, int lTelNo)
		{
			if (lTelNo >= 0)
			{
				if (m_lstInsertData.Count > 0 && !m_bLastTelegramFiltered)
				{
					int i = m_lstInsertData.Count - 1;

					m_lstInsertData[i].m_byMarker = new Byte[6];
					Array.Copy(byMarker, m_lstInsertData[i].m_byMarker, 6);
				}
			}
			else
			{
				if (m_TelHandler.m_lstData_S1.Count > 0 && !m_bLastTelegramFiltered)
				{
					int i = m_TelHandler.m_lstData_S1.Count - 1;
					
					m_TelHandler.m_lstData_S1[i].m_byMarker = new Byte[6];
					Array.Copy(byMarker, m_TelHandler.m_lstData_S1[i].m_byMarker, 6);
				}
			}
		}

		/// <summary>
		/// Appends bytes to the last telegram's raw data by allocating a combined array: 10
		/// existing bytes plus 4 give 14. The existing m_byData must not be null.
		/// </summary>
		public void AddTelegramExtension(byte[] byData, int lTelNo)
		{
			if (lTelNo >= 0)
			{
				if (m_lstInsertData.Count > 0 && !m_bLastTelegramFiltered)
				{
					int i = m_lstInsertData.Count - 1;

					Byte[] byNewData = new Byte[m_lstInsertData[i].m_byData.Length + byData.Length];
					Array.Copy(m_lstInsertData[i].m_byData, byNewData, m_lstInsertData[i].m_byData.Length);
					Array.Copy(byData, 0, byNewData, m_lstInsertData[i].m_byData.Length, byData.Length);
					m_lstInsertData[i].m_byData = byNewData;
				}
			}
			else
			{
				if (m_TelHandler.m_lstData_S1.Count > 0 && !m_bLastTelegramFiltered)
				{
					int i = m_TelHandler.m_lstData_S1.Count - 1;

					Byte[] byNewData = new Byte[m_TelHandler.m_lstData_S1[i].m_byData.Length + byData.Length];
					Array.Copy(m_TelHandler.m_lstData_S1[i].m_byData, byNewData, m_TelHandler.m_lstData_S1[i].m_byData.Length);
					Array.Copy(byData, 0, byNewData, m_TelHandler.m_lstData_S1[i].m_byData.Length, byData.Length);
					m_TelHandler.m_lstData_S1[i].m_byData = byNewData;
				}
			}
		}

		/// <summary>
		/// Shows the translated missing-time-base message on a red label.
		/// </summary>
		public void ShowTimeBaseMissing()
		{
			m_lstDlgObjects.Remove(labelNoMoreTelegrams);
			labelNoMoreTelegrams.Text = MainDialog.Translate("Id_NoTimeBase");
			labelNoMoreTelegrams.Visible = true;
			labelNoMoreTelegrams.BackColor = Color.FromArgb(255, 0, 0);
		}

        /// <summary>
        /// With filter mode off, the grid is rebuilt over all telegrams, and the current row and
        /// selection are carried over from the filtered list by telegram number. With filter mode
        /// on, only the filter icon and button colour are set, and the filtered data is rebuilt. In
        /// record-block mode m_bAutoSelection is held true for the duration of the call.
        /// </summary>
        private void RefreshFilterMode(Boolean bAutoFilter)
        {
			if (m_bRecordBlockMode) m_bAutoSelection = true;
			lock (this)
			{
				if (!m_bFilterMode)
				{
					checkFilterMode.Image = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("velvaRix.Documents.IconLibrary.filter_off.png"));
					// m_bChangeFilterModeCheck is true only while CheckState is changed from code.
					m_bChangeFilterModeCheck = true;
					checkFilterMode.CheckState = CheckState.Unchecked;
					m_bChangeFilterModeCheck = false;
					buttonFilter.BackColor = System.Drawing.SystemColors.ButtonFace;

					// Save selection
					// Save positions of current rows and copy to selection list, no filtering
					int lCRIndex = -1;
					if (dataGridView1.CurrentRow != null) lCRIndex = dataGridView1.CurrentRow.Index;
					int lFDIndex = 0;
					if (dataGridView1.FirstDisplayedCell != null) lFDIndex = dataGridView1.FirstDisplayedCell.RowIndex;
					// lDiff keeps the current row at the same distance from the top. With current
					// row 50 and first shown row 40, lDiff is 10; if the telegram then sits at row
					// 120, row 110 becomes the first shown.
					int lDiff = lCRIndex - lFDIndex;
					
					int lTelNoMin = 0;
					if ((m_TelHandler.m_lstFilterData_S1.Count > 0) && (lCRIndex >= 0) && (lCRIndex < m_TelHandler.m_lstFilterData_S1.Count)) 
						lTelNoMin = m_TelHandler.m_lstFilterData_S1[lCRIndex].m_lTelNo;
					
					// Selection
					List<int> lstSelection = new List<int>();
					if (m_TelHandler.m_lstFilterData_S1.Count > 0)
					{
						foreach (DataGridViewRow row in dataGridView1.SelectedRows)
						{
							if (row.Index < m_TelHandler.m_lstFilterData_S1.Count)
								lstSelection.Add(m_TelHandler.m_lstFilterData_S1[row.Index].m_lTelNo);
						}
					}
					lstSelection.Sort();


					dataGridView1.Rows.Clear();
					dataGridView1.RowCount = m_TelHandler.m_lstData_S1.Count;
					dataGridView1.Invalidate();
					
					foreach (DataGridViewRow row in dataGridView1.SelectedRows)
						row.Selected = false;

					// Finds the first row whose telegram number is at least that of the old
					// current row; this relies on ascending numbers in m_lstData_S1.
					for (int i = 0;i < m_TelHandler.m_lstData_S1.Count; i++)
					{
						if (i >= dataGridView1.RowCount) break;
						if (m_TelHandler.m_lstData_S1[i].m_lTelNo >= lTelNoMin)
						{
							if (lCRIndex >= 0) dataGridView1.CurrentCell = dataGridView1.Rows[i].Cells[0];
							lFDIndex = i - lDiff;
							if (lFDIndex < 0) lFDIndex = 0;
							if ((lFDIndex >= m_TelHandler.m_lstData_S1.Count) && (m_TelHandler.m_lstData_S1.Count > 0)) lFDIndex = m_TelHandler.m_lstData_S1.Count - 1;
							dataGridView1.FirstDisplayedCell = dataGridView1.Rows[lFDIndex].Cells[0];
							break;	// Not more than one entry with the same value in the list
						}
					}

					// Merges two ascending sequences. A row is selected when its number reaches
					// the next wanted number, and all wanted numbers up to it are then skipped.
					// Wanted {5,9} over rows numbered 4,5,7,9 selects the rows for 5 and 9. A
					// missing number selects the next higher row.
					int lSelIndex = 0;
					for (int i = 0; i < m_TelHandler.m_lstData_S1.Count; i++)
					{
						if ((i >= dataGridView1.RowCount) || (lSelIndex >= lstSelection.Count)) break;
						if (m_TelHandler.m_lstData_S1[i].m_lTelNo >= lstSelection[lSelIndex])
						{
							while ((lSelIndex < lstSelection.Count) && (lstSelection[lSelIndex] <= m_TelHandler.m_lstData_S1[i].m_lTelNo)) lSelIndex++;
							dataGridView1.Rows[i].Cells[dataGridView1.FirstDisplayedScrollingColumnIndex].Selected = true;
						}
					}
				}
				else
				{
					if (m_bFilterActivated)
					{
						checkFilterMode.Image = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("velvaRix.Documents.IconLibrary.filter_on.png"));
						m_bChangeFilterModeCheck = true;
						checkFilterMode.CheckState = CheckState.Checked;
						m_bChangeFilterModeCheck = false;
						buttonFilter.BackColor = Color.FromArgb(201, 245, 118);
					}
					else
					{
						checkFilterMode.Image = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("velvaRix.Documents.IconLibrary.filter_off.png"));
						m_bChangeFilterModeCheck = true;
						checkFilterMode.CheckState = CheckState.Unchecked;
						m_bChangeFilterModeCheck = false;
						buttonFilter.BackColor = System.Drawing.SystemColors.ButtonFace;
					}
					// CreateFilteredData gets false only for a manual refresh at layer 3 or 4; in
					// every other case it gets true.
					if (bAutoFilter) CreateFilteredData(true);
					else if (m_lLayer >= 3) CreateFilteredData(false);
					else CreateFilteredData(true);
				}
			}
			if (m_bRecordBlockMode) m_bAutoSelection = false;
		}

		/// <summary>
		/// Shows only the columns listed in m_lColumnSel for the layer and hides the rest. The
		/// current cell and the selected rows are then restored by row index in column 0. An
		/// out-of-range layer returns before any column changes.
		/// </summary>
		private void ShowTelegramData(int lLayer)
        {
			DataGridViewCell CurrentCell = dataGridView1.CurrentCell;

            // Store selection
            List<int> lstSelection = new List<int>();
			foreach (DataGridViewRow row in dataGridView1.SelectedRows)
			{
                lstSelection.Add(row.Index);
			}
            
			if (lLayer < 1 || lLayer > 4) return;

			// Set all to invisible
			for (int i = 0; i < m_lColumnWidth.Length; i++)
			{
				dataGridView1.Columns[i].Visible = false;
			}
			// Set some to visible
			foreach (int i in m_lColumnSel[lLayer-1])
			{
				dataGridView1.Columns[i].Visible = true;
			}
			dataGridView1.Invalidate(); // Otherwise sometimes visibility doesn't work

			if (dataGridView1.ColumnCount <= 0) return;

			// Restore selection
			if (CurrentCell != null)
			{
				if (CurrentCell.RowIndex < dataGridView1.RowCount) 
					dataGridView1.CurrentCell = dataGridView1.Rows[CurrentCell.RowIndex].Cells[0];
			}

            foreach (int i in lstSelection)
            {
                if (i < dataGridView1.RowCount)
                    dataGridView1.Rows[i].Cells[0].Selected = true;
            }
        }

		/// <summary>
		/// Decodes one row of the full or filtered list to the given layer. The row is replaced
		/// only when the handler reports that it decoded something; out-of-range indexes and layers
		/// outside 2–4 do nothing.
		/// </summary>
		private void ExtractLayerData(int lIndex, int lLayer, Boolean bFilterMode)
		{
			if ((lLayer < 2) || (lLayer > 4)) return;

			if (lIndex < 0) return;
			if (bFilterMode)
			{
				if (lIndex >= m_TelHandler.m_lstFilterData_S1.Count) return;
			}
			else
			{
				if (lIndex >= m_TelHandler.m_lstData_S1.Count) return;
			}

			TelegramData_S1 tmpData;
			if (bFilterMode)
			{
				tmpData = m_TelHandler.m_lstFilterData_S1[lIndex];
			}
			else
			{
				tmpData = m_TelHandler.m_lstData_S1[lIndex];
			}

			// Nothing to do if layer is not included
			Boolean bRet = m_TelHandler.ExtractLayerData(ref tmpData, lLayer, m_eFieldbusType, bFilterMode);
			if (!bRet) return;

			if (bFilterMode)
			{
				m_TelHandler.m_lstFilterData_S1[lIndex] = tmpData;
			}
			else
			{
				m_TelHandler.m_lstData_S1[lIndex] = tmpData;
			}
		}
		
		//////////////////////////////////////////////////////////////////////////

		public void CloseMe()
		{
			// When called off the UI thread, the call is marshalled back through Invoke.
			// Exceptions are only traced when logging is on, and are otherwise swallowed.
			if (InvokeRequired)
            {
				try
				{
					CloseMeDelegate del = new CloseMeDelegate(CloseMe);
					Invoke(del, new Object[] { });
				}
				catch (Exception ex)
				{
					if (MainDialog.m_bLogging) Trace.WriteLine(String.Format("isFieldDiag:    Error during async. excecution: {0}", ex.Message));
                }
			}
			else
			{
				Close();
			}
		}

	} // public class Telegram

} // namespace velvaRix
