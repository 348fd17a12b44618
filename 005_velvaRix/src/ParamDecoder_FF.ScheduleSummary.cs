/*
 * Formats raw byte parameters held in m_data.m_byData as RTF text, one decoder for each schedule
 * or address message layout. Each method checks for a null or empty buffer and returns an empty
 * string in that case. Otherwise it opens an RTF group with a bold underlined title and adds one
 * labelled line for each field the buffer is long enough to hold, so a short buffer gives partial
 * output rather than an error. Multi-byte fields are read big-endian. Time fields are divided by
 * 32 to get milliseconds before they are split into clock parts. None of the methods decodes byte
 * 0.
 */
using System;

namespace velvaRix
{
	public partial class ParamDecoder_FF
	{
		/// <summary>
		/// Decodes the schedule summary layout: version fields, sizes, timing values, a time base
		/// and a list of subschedule references.
		/// </summary>
		private string DecodeScheduleSummary()
		{
			// A null or zero-length buffer gives an empty string, not even an empty RTF group.
			if (m_data.m_byData == null)
				return "";
			if (m_data.m_byData.Length < 1)
				return "";

			int i;
			string strPar = "";
			// The tab stop at 3000 twips lines up every "\tab" value in one column. The outer
			// brace opened here is closed just before the return.
			strPar += "{\\rtf1";
			strPar += "\\tx3000 ";
			strPar += "{\\b \\ul Schedule Summary\\par}\\line ";
			// Each field is added only when the buffer reaches its last byte, so a 5-byte buffer
			// shows just the first two fields.
			if (m_data.m_byData.Length >= 2)
			{
				strPar += "Schedule Transfer Version Number:\\tab ";
				// Only the low three bits of byte 1 are kept, so 0x0D shows as 5.
				i = (int)(m_data.m_byData[1] & 0x07);
				strPar += i.ToString();
				strPar += "\\par ";
			}
			if (m_data.m_byData.Length >= 4)
			{
				strPar += "Schedule Version Number:\\tab ";
				// Big-endian 16-bit value, for example bytes 0x01 0x02 give 258.
				i = 256 * m_data.m_byData[2] + m_data.m_byData[3];
				strPar += i.ToString();
				strPar += "\\par ";
			}
			if (m_data.m_byData.Length >= 6)
			{
				strPar += "Schedule Builder Identifier:\\tab ";
				i = 256 * m_data.m_byData[4] + m_data.m_byData[5];
				strPar += i.ToString();
				strPar += "\\par ";
			}
			if (m_data.m_byData.Length >= 7)
			{
				strPar += "Number of Subschedule:\\tab ";
				strPar += m_data.m_byData[6].ToString();
				strPar += "\\par ";
			}
			if (m_data.m_byData.Length >= 8)
			{
				strPar += "Maximum Schedule Overhead:\\tab ";
				strPar += m_data.m_byData[7].ToString();
				strPar += " (octets)\\par ";
			}
			if (m_data.m_byData.Length >= 10)
			{
				strPar += "Storage Required for total Schedule:\\tab ";
				i = 256 * m_data.m_byData[8] + m_data.m_byData[9];
				strPar += i.ToString();
				strPar += " (octets)\\par ";
			}
			if (m_data.m_byData.Length >= 12)
			{
				strPar += "Timing Resolution required to meet Schedule Jitter Commitments:\\par\\tab ";
				// Bytes 10-11 are a 16-bit count of 1/32 ms. For example 0x01 0x40 = 320, /32 = 10
				// ms, printed "00.010 s". The largest input, 65535, gives 2047 ms, so the modulo
				// 60 on seconds never drops anything.
				UInt64 tmpVal = Convert.ToUInt64(256 * (UInt64)
					m_data.m_byData[10]
					+ (UInt64)m_data.m_byData[11]);
				tmpVal = Convert.ToUInt64(tmpVal / 32);
				UInt64 ms = tmpVal % 1000;
				tmpVal = Convert.ToUInt64(tmpVal / 1000);
				UInt64 s = tmpVal % 60;
				strPar += String.Format("{0:D2}.{1:D3} s", s, ms);
				strPar += "\\par ";
			}
			if (m_data.m_byData.Length >= 14)
			{
				strPar += "Maximum Response Delay Slot Time:\\tab ";
				i = 256 * m_data.m_byData[12] + m_data.m_byData[13];
				strPar += i.ToString();
				strPar += " (octets)\\par ";
			}
			if (m_data.m_byData.Length >= 16)
			{
				strPar += "ID of Time Distribution Link:\\tab ";
				i = 256 * m_data.m_byData[14] + m_data.m_byData[15];
				strPar += i.ToString();
				strPar += " (octets)\\par ";
			}
			if (m_data.m_byData.Length >= 22)
			{
				strPar += "Periodic Schedule DL-Time Base:\\tab ";
				Int64 lValue;
				// Six bytes (16-21) form a 48-bit big-endian count that stays well within Int64.
				lValue = ((Convert.ToInt64(m_data.m_byData[16]) << 40) +
					(Convert.ToInt64(m_data.m_byData[17]) << 32) +
					(Convert.ToInt64(m_data.m_byData[18]) << 24) +
					(Convert.ToInt64(m_data.m_byData[19]) << 16) +
					(Convert.ToInt64(m_data.m_byData[20]) << 8) +
					Convert.ToInt64(m_data.m_byData[21]));
				// The count is also in 1/32 ms. The integer division truncates it to whole
				// milliseconds, which are added to the fixed epoch on the next line and printed
				// month-day-year.
				lValue = Convert.ToInt64(lValue / 32);
				DateTime dtStart = new DateTime(1972, 1, 1);
				DateTime dt = dtStart.AddMilliseconds(lValue);
				strPar += String.Format("{0:D2}-{1:D2}-{2:D4}, {3:D2}:{4:D2}:{5:D2}.{6:D3}",
					dt.Month, dt.Day, dt.Year, dt.Hour, dt.Minute, dt.Second, dt.Millisecond);
				strPar += "\\par ";
			}
			if (m_data.m_byData.Length >= 26)
			{
				strPar += "Macro Cycle Duration:\\tab ";
				// Four-byte 1/32 ms count broken into days, hours, minutes, seconds and ms. For
				// example 120000 / 32 = 3750 ms gives "0 days, 00:00:03.750".
				UInt64 tmpVal = (UInt64)((Convert.ToUInt64(m_data.m_byData[22]) << 24) +
					(Convert.ToUInt64(m_data.m_byData[23]) << 16) +
					(Convert.ToUInt64(m_data.m_byData[24]) << 8) +
					Convert.ToUInt64(m_data.m_byData[25]));
				tmpVal = Convert.ToUInt64(tmpVal / 32);
				UInt64 ms = tmpVal % 1000;
				tmpVal = Convert.ToUInt64(tmpVal / 1000);
				UInt64 s = tmpVal % 60;
				tmpVal = Convert.ToUInt64(tmpVal / 60);
				UInt64 m = tmpVal % 60;
				tmpVal = Convert.ToUInt64(tmpVal / 60);
				UInt64 h = tmpVal % 24;
				tmpVal = Convert.ToUInt64(tmpVal / 24);
				UInt64 days = tmpVal;
				strPar += String.Format("{0} days, {1:D2}:{2:D2}:{3:D2}.{4:D3}",
					days, h, m, s, ms);
				strPar += "\\par ";
			}
			if (m_data.m_byData.Length >= 28)
			{
				strPar += "Subschedule SPDU References: ";
				// References are 16-bit pairs from offset 26. The condition needs both bytes of a
				// pair, and a zero pair ends the list early.
				for (int j = 26; (m_data.m_byData.Length > j+1); j += 2)
				{
					i = 256 * m_data.m_byData[j] + m_data.m_byData[j+1];
					if (i == 0)
						break;
					strPar += "\\tab " + i.ToString() + "\\par ";
				}
				strPar += "\\par ";
			}
			strPar += "}";
			return strPar;
		}

		/// <summary>
		/// Decodes a sequence subschedule: a header, then repeated sequence records, each holding a
		/// start offset, a duration and a list of element descriptions.
		/// </summary>
		private string DecodeSequenceSubSchedule()
		{
			if (m_data.m_byData == null)
				return "";
			if (m_data.m_byData.Length < 1)
				return "";

			int i;
			string strPar = "";
			strPar += "{\\rtf1";
			strPar += "\\tx3000 ";
			strPar += "{\\b \\ul Sequence Sub Schedule\\par}\\line ";
			if (m_data.m_byData.Length >= 2)
			{
				strPar += "Schedule Transfer Version Number:\\tab ";
				i = (int)(m_data.m_byData[1] & 0x07);
				strPar += i.ToString();
				strPar += "\\par ";
			}
			if (m_data.m_byData.Length >= 4)
			{
				strPar += "Schedule Version Number:\\tab ";
				i = 256 * m_data.m_byData[2] + m_data.m_byData[3];
				strPar += i.ToString();
				strPar += "\\par ";
			}
			if (m_data.m_byData.Length >= 6)
			{
				strPar += "Subschedule Identifier:\\tab ";
				i = 256 * m_data.m_byData[4] + m_data.m_byData[5];
				strPar += i.ToString();
				strPar += "\\par ";
			}
			if (m_data.m_byData.Length >= 10)
			{
				strPar += "Subschedule Period:\\tab ";
				// The subschedule period uses the same four-byte 1/32 ms encoding and breakdown as
				// the macro cycle duration above.
				UInt64 tmpVal = (UInt64)((
					(Convert.ToUInt64(m_data.m_byData[6]) << 24) +
					(Convert.ToUInt64(m_data.m_byData[7]) << 16) +
					(Convert.ToUInt64(m_data.m_byData[8]) << 8) +
					Convert.ToUInt64(m_data.m_byData[9])));
				tmpVal = Convert.ToUInt64(tmpVal / 32);
				UInt64 ms = tmpVal % 1000;
				tmpVal = Convert.ToUInt64(tmpVal / 1000);
				UInt64 s = tmpVal % 60;
				tmpVal = Convert.ToUInt64(tmpVal / 60);
				UInt64 m = tmpVal % 60;
				tmpVal = Convert.ToUInt64(tmpVal / 60);
				UInt64 h = tmpVal % 24;
				tmpVal = Convert.ToUInt64(tmpVal / 24);
				UInt64 days = tmpVal;
				strPar += String.Format("{0} days, {1:D2}:{2:D2}:{3:D2}.{4:D3}",
					days, h, m, s, ms);
				strPar += "\\par ";
			}
			if (m_data.m_byData.Length >= 11)
			{
				strPar += "\\par Sequence Sub-SPDUs:\\par\\par ";

				UInt64 lValue;
				int j = 10;
				// Each pass reads a sequence record at j and needs all four bytes of its start
				// offset.
				while (m_data.m_byData.Length > j+3)
				{
					lValue = ((Convert.ToUInt64(m_data.m_byData[j]) << 24) +
						(Convert.ToUInt64(m_data.m_byData[j+1]) << 16) +
						(Convert.ToUInt64(m_data.m_byData[j+2]) << 8) +
						Convert.ToUInt64(m_data.m_byData[j+3]));
					// A zero start offset ends the list of sequences.
					if (lValue == 0)
						break;

					strPar += "Scheduled Starting Time Offset:\\tab ";
					lValue = Convert.ToUInt64(lValue / 32);
					UInt64 ms = lValue % 1000;
					lValue = Convert.ToUInt64(lValue / 1000);
					UInt64 s = lValue % 60;
					lValue = Convert.ToUInt64(lValue / 60);
					UInt64 m = lValue % 60;
					lValue = Convert.ToUInt64(lValue / 60);
					UInt64 h = lValue % 24;
					lValue = Convert.ToUInt64(lValue / 24);
					UInt64 days = lValue;
					strPar += String.Format("{0} days, {1:D2}:{2:D2}:{3:D2}.{4:D3}",
						days, h, m, s, ms);
					strPar += "\\par ";
					// The 16-bit maximum duration at j+4 is shown only when both of its bytes
					// exist and is printed like the timing resolution field.
					if (m_data.m_byData.Length > j+5)
					{
						strPar += "Maximum computed Duration of Sequence Execution\\par\\tab ";
						UInt64 tmpVal = Convert.ToUInt64(256 * (UInt64)
							m_data.m_byData[j+4]
							+ (UInt64)m_data.m_byData[j+5]);
						tmpVal = Convert.ToUInt64(tmpVal / 32);
						UInt64 ms1 = tmpVal % 1000;
						tmpVal = Convert.ToUInt64(tmpVal / 1000);
						UInt64 s1 = tmpVal % 60;
						strPar += String.Format("{0:D2}.{1:D3} s", s1, ms1);
						strPar += "\\par ";
					}
					// Element descriptions begin at j+6. If no byte is there, j is moved to the
					// end of the buffer, so the outer loop stops after this record.
					if (m_data.m_byData.Length > j+6)
					{
						strPar += "Element Descriptions: ";
						j += 6;
						while (m_data.m_byData.Length > j+1)
						{
							int iStart = j;
							// A zero 16-bit pair ends one sequence's elements. Skipping those two
							// bytes leaves j on the next sequence record for the outer loop.
							i = 256 * m_data.m_byData[j] + m_data.m_byData[j+1];
							if (i == 0)
							{
								j += 2;
								break;
							}

							// The element type comes from the top five bits of its first byte:
							// 0xB0 and 0xB8 are CD requests, 0x80 and 0x88 are ES requests, and a
							// zero byte is a WK request.
							if ((m_data.m_byData[j] & 0xF8) == 0xB0)
							{
								strPar += "\\tab Type: CD-request";
								strPar += "\\par ";
								// The priority is the low two bits of the type byte. The short
								// address then takes the two following bytes.
								i = (int)(m_data.m_byData[j] & 0x03);
								strPar += "\\tab Priority: " + i.ToString();
								strPar += "\\par ";
								if (m_data.m_byData.Length > j+2)
								{
									strPar += "\\tab Short DL-Address: ";
									i = 256 * m_data.m_byData[j+1] + m_data.m_byData[j+2];
									strPar += i.ToString();
									strPar += "\\par ";
								}
								strPar += "\\par ";
								// A short CD element takes 3 bytes in total: the type byte and a
								// two-byte address.
								j += 3;
							}
							else if ((m_data.m_byData[j] & 0xF8) == 0xB8)
							{
								strPar += "\\tab Type: CD-request";
								strPar += "\\par ";
								i = (int)(m_data.m_byData[j] & 0x03);
								strPar += "\\tab Priority: " + i.ToString();
								strPar += "\\par ";
								if (m_data.m_byData.Length > j+4)
								{
									strPar += "\\tab Long DL-Address: ";
									Int64 lAddress;
									lAddress = ((Convert.ToInt64(m_data.m_byData[j+1]) << 24) +
										(Convert.ToInt64(m_data.m_byData[j+2]) << 16) +
										(Convert.ToInt64(m_data.m_byData[j+3]) << 8) +
										Convert.ToInt64(m_data.m_byData[j+4]));
									strPar += lAddress.ToString();
									strPar += "\\par ";
								}
								strPar += "\\par ";
								// A long CD element takes 5 bytes: the type byte and a four-byte
								// address.
								j += 5;
							}

							// Each ES branch advances j past its address and capacity fields; the
							// next test runs on the byte at the new j.
							if (m_data.m_byData.Length > j && (m_data.m_byData[j] & 0xF8) == 0x80)
							{
								// The low three bits choose the ES position text. Values 1, 3, 4
								// and 5 are printed as plain numbers.
								i = (int)(m_data.m_byData[j] & 0x07);
								switch(i)
								{
								case 0:
									strPar += "\\tab Type: ES-request, first and last ES of one sequence";
									break;
								case 2:
									strPar += "\\tab Type: ES-request, first ES of one sequence";
									break;
								case 6:
									strPar += "\\tab Type: ES-request, subsequent, but not last ES of one sequence";
									break;
								case 7:
									strPar += "\\tab Type: ES-request, last ES of one sequence";
									break;
								default:
									strPar += "\\tab Type: " + i.ToString();
									break;
								}
								strPar += "\\par ";

								if (m_data.m_byData.Length > j+2)
								{
									strPar += "\\tab Short DL-Address: ";
									i = 256 * m_data.m_byData[j+1] + m_data.m_byData[j+2];
									strPar += i.ToString();
									strPar += "\\par ";
								}
								if (m_data.m_byData.Length > j+4)
								{
									strPar += "\\tab  Link Transmission Capacity: ";
									i = 256 * m_data.m_byData[j+3] + m_data.m_byData[j+4];
									strPar += i.ToString();
									strPar += " (octets)\\par ";
								}
								strPar += "\\par ";
								// A short ES element takes 5 bytes: type, two-byte address and
								// two-byte capacity. j moves forward even if those bytes were
								// missing, which ends the inner loop.
								j += 5;
							}
							if (m_data.m_byData.Length > j && (m_data.m_byData[j] & 0xF8) == 0x88)
							{
								i = (int)(m_data.m_byData[j] & 0x07);
								switch(i)
								{
								case 0:
									strPar += "\\tab Type: ES-request, first and last ES of one sequence";
									break;
								case 2:
									strPar += "\\tab Type: ES-request, first ES of one sequence";
									break;
								case 6:
									strPar += "\\tab Type: ES-request, subsequent, but not last ES of one sequence";
									break;
								case 7:
									strPar += "\\tab Type: ES-request, last ES of one sequence";
									break;
								default:
									strPar += "\\tab Type: " + i.ToString();
									break;
								}
								strPar += "\\par ";

								if (m_data.m_byData.Length > j+4)
								{
									strPar += "\\tab Long DL-Address: ";
									Int64 lAddress;
									lAddress = ((Convert.ToInt64(m_data.m_byData[j+1]) << 24) +
										(Convert.ToInt64(m_data.m_byData[j+2]) << 16) +
										(Convert.ToInt64(m_data.m_byData[j+3]) << 8) +
										Convert.ToInt64(m_data.m_byData[j+4]));
									strPar += lAddress.ToString();
									strPar += "\\par ";
								}
								if (m_data.m_byData.Length > j+6)
								{
									strPar += "\\tab  Link Transmission Capacity: ";
									i = 256 * m_data.m_byData[j+5] + m_data.m_byData[j+6];
									strPar += i.ToString();
									strPar += " (octets)\\par ";
								}
								strPar += "\\par ";
								// A long ES element takes 7 bytes: type, four-byte address and
								// two-byte capacity.
								j += 7;
							}

							// This test reads m_byData[j] after earlier branches moved j forward,
							// so it runs only while j is still inside the array.
							if (m_data.m_byData.Length > j && m_data.m_byData[j] == 0x00)
							{
								strPar += "\\tab Type: WK-request";
								strPar += "\\par ";
								if (m_data.m_byData.Length > j+1)
								{
									strPar += "\\tab Node DL-Address: ";
									strPar += m_data.m_byData[j+1].ToString();
									strPar += "\\par ";
								}
								strPar += "\\par ";
								j += 2;
							}
							// If no type test matched, j has not moved. Breaking here stops an
							// endless loop, and the outer loop then reads the bytes at this same j
							// as a new start offset.
							if (j == iStart)
								break;
						}
					}
					else
						j = m_data.m_byData.Length;
					strPar += "\\par ";
				}
				strPar += "\\par ";
			}
			strPar += "}";
			return strPar;
		}

		/// <summary>
		/// Prints only the title for any non-empty buffer. Its bytes are not decoded.
		/// </summary>
		private string DecodeScheduleSummaryRequest()
		{
			if (m_data.m_byData == null)
				return "";
			if (m_data.m_byData.Length < 1)
				return "";

			string strPar = "";
			strPar += "{\\rtf1";
			strPar += "\\tx3000 ";
			strPar += "{\\b \\ul Schedule Summary Request\\par}\\line ";
			strPar += "}";
			return strPar;
		}

		private string DecodeSubscheduleRequest()
		{
			if (m_data.m_byData == null)
				return "";
			if (m_data.m_byData.Length < 1)
				return "";

			int i;
			string strPar = "";
			strPar += "{\\rtf1";
			strPar += "\\tx3000 ";
			strPar += "{\\b \\ul Subschedule Request\\par}\\line ";
			// Bytes 0-1 are skipped here. The version is read from bytes 2-3 and the identifier
			// from bytes 4-5.
			if (m_data.m_byData.Length >= 4)
			{
				strPar += "Schedule Version Number:\\tab ";
				i = 256 * m_data.m_byData[2] + m_data.m_byData[3];
				strPar += i.ToString();
				strPar += "\\par ";
			}
			if (m_data.m_byData.Length >= 6)
			{
				strPar += "Subschedule Identifier:\\tab ";
				i = 256 * m_data.m_byData[4] + m_data.m_byData[5];
				strPar += i.ToString();
				strPar += "\\par ";
			}
			strPar += "}";
			return strPar;
		}

		/// <summary>
		/// Decodes an address query: a modifier byte, a 32-bit request identifier and a list of
		/// typed DL-addresses from offset 6.
		/// </summary>
		private string DecodeAddressQuery()
		{
			if (m_data.m_byData == null)
				return "";
			if (m_data.m_byData.Length < 1)
				return "";

			int i;
			string strPar = "";
			strPar += "{\\rtf1";
			strPar += "\\tx3000 ";
			strPar += "{\\b \\ul Address Query\\par}\\line ";
			if (m_data.m_byData.Length >= 2)
			{
				strPar += "Query Modifiers:\\tab ";
				byte val = (byte)m_data.m_byData[1];
				// Only 0 and 1 have text. Any other modifier is printed as two hex digits.
				switch(val)
				{
				case 0:
					strPar += "No additional address information required";
					break;
				case 1:
					strPar += "Additional address information required";
					break;
				default:
					strPar += String.Format("0x{0:X2}", m_data.m_byData[1]);
					break;
				}
				strPar += "\\par ";
			}
			if (m_data.m_byData.Length >= 6)
			{
				strPar += "Request Identifier:\\tab ";
				Int64 lValue;
				// Four bytes form an unsigned 32-bit value. Int64 holds it without sign problems,
				// so 0xFF 0xFF 0xFF 0xFF prints as 4294967295.
				lValue = ((Convert.ToInt64(m_data.m_byData[2]) << 24) +
					(Convert.ToInt64(m_data.m_byData[3]) << 16) +
					(Convert.ToInt64(m_data.m_byData[4]) << 8) +
					Convert.ToInt64(m_data.m_byData[5]));
				strPar += lValue.ToString();
				strPar += "\\par ";
			}
			if (m_data.m_byData.Length >= 7)
			{
				strPar += "DL-Address Parameter List:";
				int j = 6;
				while (m_data.m_byData.Length > j)
				{
					// Each list entry starts with a type byte. A code not listed is printed as
					// hex, but its length is still set by bit 0x10.
					switch(m_data.m_byData[j])
					{
					case 0x20:
						strPar += "\\tab short group DL-address";
						break;
					case 0x21:
						strPar += "\\tab short DLSAP-address whose DL(SAP)-role is BASIC";
						break;
					case 0x24:
						strPar += "\\tab short DLSAP-address whose DL(SAP)-role is INITIATOR";
						break;
					case 0x25:
						strPar += "\\tab short DLSAP-address whose DL(SAP)-role is UNCONSTRAINED RESPONDER";
						break;
					case 0x26:
						strPar += "\\tab short DLSAP-address whose DL(SAP)-role is CONSTRAINED RESPONDER";
						break;
					case 0x28:
						strPar += "\\tab short DLCEP-address of a peer DLCEP";
						break;
					case 0x29:
						strPar += "\\tab short DLCEP-address of a publisher DLCEP";
						break;
					case 0x2A:
						strPar += "\\tab short DLCEP-address of a subscriber DLCEP’s publisher";
						break;
					case 0x2B:
						strPar += "\\tab short DLCEP-address of a subscriber DLCEP (which exists during DLCEPestablishment)";
						break;
					case 0x2C:
						strPar += "\\tab short DLSEP-address";
						break;
					case 0x30:
						strPar += "\\tab long group DL-address";
						break;
					case 0x31:
						strPar += "\\tab long DLSAP-address whose DL(SAP)-role is BASIC";
						break;
					case 0x34:
						strPar += "\\tab long DLSAP-address whose DL(SAP)-role is INITIATOR";
						break;
					case 0x35:
						strPar += "\\tab long DLSAP-address whose DL(SAP)-role is UNCONSTRAINED RESPONDER";
						break;
					case 0x36:
						strPar += "\\tab long DLSAP-address whose DL(SAP)-role is CONSTRAINED RESPONDER";
						break;
					case 0x38:
						strPar += "\\tab long DLCEP-address of a peer DLCEP";
						break;
					case 0x39:
						strPar += "\\tab long DLCEP-address of a publisher DLCEP";
						break;
					case 0x3A:
						strPar += "\\tab long DLCEP-address of a subscriber DLCEP’s publisher";
						break;
					case 0x3B:
						strPar += "\\tab long DLCEP-address of a subscriber DLCEP (which exists during DLCEPestablishment)";
						break;
					case 0x3C:
						strPar += "\\tab long DLSEP-address";
						break;
					default:
						strPar += String.Format("\\tab 0x{0:X2}", m_data.m_byData[j]);
						break;
					}
					
					strPar += "\\par ";
					
					// Bit 0x10 clear means a short entry: the type byte plus a two-byte address.
					// For example 0x21 reads a 16-bit address, while 0x31 reads 32 bits.
					if ((m_data.m_byData[j] & 0x10) == 0)
					{
						if (m_data.m_byData.Length > j+2)
						{
							strPar += "\\tab DL-Address: ";
							i = 256 * m_data.m_byData[j+1] + m_data.m_byData[j+2];
							strPar += i.ToString();
							strPar += "\\par ";
						}
						// j moves forward even when the address bytes were missing. This pushes j
						// past the end, so the loop stops.
						j += 3;
					}
					else
					{
						if (m_data.m_byData.Length > j+4)
						{
							strPar += "\\tab DL-Address: ";
							Int64 lValue;
							lValue = ((Convert.ToInt64(m_data.m_byData[j+1]) << 24) +
								(Convert.ToInt64(m_data.m_byData[j+2]) << 16) +
								(Convert.ToInt64(m_data.m_byData[j+3]) << 8) +
								Convert.ToInt64(m_data.m_byData[j+4]));
							strPar += lValue.ToString();
							strPar += "\\par ";
						}
						j += 5;
					}
					strPar += "\\par ";
				}
				strPar += "\\par ";
			}
			strPar += "}";
			return strPar;
		}
	}
}
