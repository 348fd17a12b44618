/*
 * Turns one decoded FMS message, held in m_data.m_sDataFMS, into an RTF string for display, with
 * one private method per service. Each method returns an empty string when the raw byte array is
 * null. Otherwise it opens an \rtf1 group, sets one tab stop and writes a bold underlined heading.
 * For the services that branch on message class, requests walk the tagged parts list, responses
 * show a heading and at most one labelled line, and error messages are handed whole to
 * DecodeFmsErrorType. The report, status, event and reject decoders skip the class check and
 * always walk the parts list, after checking the structure flag, the decode error and the parts
 * list in that order.
 */
using System;
using System.Collections.Generic;

using jalreLin;

namespace velvaRix
{
	public partial class ParamDecoder_FF
	{
		/// <summary>
		/// Builds the Physical Read text. In a request, tag 0 is the local address and tag 1 the
		/// length, while a response shows the raw message bytes rather than the parts list.
		/// </summary>
		private string DecodeFmsPhysRead()
		{
			string sText = "";
			uint uiTemp;
			int	 i;
			uint j;
			int	 k;

			// A null byte array means there is nothing to show, so no RTF group is opened and the
			// caller gets an empty string rather than a heading.
			if(m_data.m_sDataFMS.m_byData == null)
				return "";

			// The class decides the layout: eCRQ gets the request heading, eCRS the response
			// heading and eCER the error text. Any other class skips all three branches, and the
			// method returns the still empty sText.
			if(m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRQ)
			{
				// \tx2000 sets a tab stop 2000 twips from the margin, so every "Label:\tab value"
				// line puts its value in the same column. The heading group is bold and underlined
				// and is followed by a line break.
				sText = sText + "{\\rtf1";
				sText = sText + "\\tx2000 ";
				sText = sText + "{\\b \\ul Physical Read Request\\par}\\line ";

				// These three guards run in a fixed order, and each one appends the closing brace
				// before returning. This keeps the result a balanced RTF group even when nothing
				// was decoded.
				if(m_data.m_sDataFMS.m_bIsStructure == false)
				{
					sText = sText + "Missing structure information!\\par";
					sText = sText + "}";
					return sText;
				}

				// Data may be present but not decoded successfully
				if(m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure )
				{
					sText = sText + "Error when decoding data!\\par";
					sText = sText + "}";
					return sText;
				}

				if(m_data.m_sDataFMS.m_lstDataParts == null)
				{
					sText = sText + "No data!\\par";
					sText = sText + "}";
					return sText;
				}

				// Parts are matched by tag alone. A tag with no branch here produces no output,
				// and parts are printed in the order the list holds them.
				foreach(FmsDataStructure sData in m_data.m_sDataFMS.m_lstDataParts)
				{
					if(sData.m_byTag == 0)
					{
						sText = sText + "Local Address:\\tab ";
						// Rebuilds the address big-endian from the part's bytes, walking from the
						// last byte back and shifting each byte left by 8 times its distance from
						// the end. Only indexes 0 to 3 are added. For {0x00, 0x01, 0x02, 0x03},
						// byte 0x03 gets shift 0 and byte 0x00 gets shift 24, giving 0x00010203,
						// which is printed in decimal as 66051.
						uiTemp = 0;
						for(i=sData.m_byData.Length-1; i>=0; i--)
						{
							if(i<4)
							{
								j  = Convert.ToUInt32( sData.m_byData[i] );
								j <<= (8 * (sData.m_byData.Length-1-i));
								uiTemp = uiTemp + j;
							}
						}
						sText = sText + uiTemp.ToString();
						sText = sText + "\\par ";
					}
					if(sData.m_byTag == 1)
					{
						sText = sText + "Length:\\tab ";
						// Only the first byte of the length part is shown, in decimal, so the part
						// must hold at least one byte. Any further bytes are ignored.
						sText = sText + sData.m_byData[0].ToString();
						sText = sText + "\\par ";
					}
				}
				sText = sText + "}";
			}
			else if(m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRS)
			{
				sText = sText + "{\\rtf1";
				sText = sText + "\\tx2000 ";
				sText = sText + "{\\b \\ul Physical Read Response\\par}\\line ";

				// The response is shown from the raw byte array, not from the parts list, so the
				// structure checks used by the request do not apply here. An empty array gets a
				// notice instead.
				if(m_data.m_sDataFMS.m_byData.Length == 0)
				{
					sText = sText + "Missing data information!\\par";
					sText = sText + "}";
					return sText;
				}

				sText = sText + "Data:\\tab ";
				// Each byte becomes two uppercase hex digits and a space, so {0x0A, 0xFF} prints
				// as "0A FF " with a trailing space.
				for(k=0; k<m_data.m_sDataFMS.m_byData.Length; k++)
					sText = sText + string.Format("{0:X2} ", m_data.m_sDataFMS.m_byData[k]);

				sText = sText + "\\par ";
				sText = sText + "}";
			}
			else if(m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCER)
			{
				// The error path replaces the whole text with what DecodeFmsErrorType builds from
				// the service label and the standard error type. No heading is written in this
				// method.
				sText = DecodeFmsErrorType("Physical Read", eErrorType.eStandard);
			}

			return sText;
		}

		/// <summary>
		/// Follows the Physical Read decoder, with two differences: request tag 1 holds the bytes
		/// to write, dumped as hex, and the response carries no fields, so only its heading is
		/// shown.
		/// </summary>
		private string DecodeFmsPhysWrite()
		{
			string sText = "";
			uint uiTemp;
			int	 i;
			uint j;
			int	 k;

			if(m_data.m_sDataFMS.m_byData == null)
				return "";

			// Same class dispatch as the read decoder. Requests walk the parts list, responses
			// show a heading only and errors go to DecodeFmsErrorType.
			if(m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRQ)
			{
				sText = sText + "{\\rtf1";
				sText = sText + "\\tx2000 ";
				sText = sText + "{\\b \\ul Physical Write Request\\par}\\line ";

				if(m_data.m_sDataFMS.m_bIsStructure == false)
				{
					sText = sText + "Missing structure information!\\par";
					sText = sText + "}";
					return sText;
				}

				// Data may be present but not decoded successfully
				if(m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure )
				{
					sText = sText + "Error when decoding data!\\par";
					sText = sText + "}";
					return sText;
				}

				if(m_data.m_sDataFMS.m_lstDataParts == null)
				{
					sText = sText + "No data!\\par";
					sText = sText + "}";
					return sText;
				}

				foreach(FmsDataStructure sData in m_data.m_sDataFMS.m_lstDataParts)
				{
					// Uses the same big-endian rebuild of the local address as the Physical Read
					// request, limited to byte indexes 0 to 3.
					if(sData.m_byTag == 0)
					{
						sText = sText + "Local Address:\\tab ";
						uiTemp = 0;
						for(i=sData.m_byData.Length-1; i>=0; i--)
						{
							if(i<4)
							{
								j  = Convert.ToUInt32( sData.m_byData[i] );
								j <<= (8 * (sData.m_byData.Length-1-i));
								uiTemp = uiTemp + j;
							}
						}
						sText = sText + uiTemp.ToString();
						sText = sText + "\\par ";
					}
					if(sData.m_byTag == 1)
					{
						// In this request, tag 1 is the data being written rather than a length as
						// in the read request, so all of its bytes are shown and not just the
						// first.
						sText = sText + "Data:\\tab ";
						// The written data is dumped in transmission order, like Load Data in
						// the download segment.
						for(k=0; k<sData.m_byData.Length; k++)
							sText = sText + string.Format("{0:X2} ", sData.m_byData[k]);

						sText = sText + "\\par ";
					}
				}
				sText = sText + "}";
			}
			else if(m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRS)
			{
				// A write response has no content to decode, so the RTF group is closed right
				// after the heading. The byte array is not read beyond the null check at the top.
				sText = sText + "{\\rtf1";
				sText = sText + "\\tx2000 ";
				sText = sText + "{\\b \\ul Physical Write Response\\par}\\line ";
				sText = sText + "}";
			}
			else if(m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCER)
			{
				sText = DecodeFmsErrorType("Physical Write", eErrorType.eStandard);
			}

			return sText;
		}

		/// <summary>
		/// Decodes Initiate Put OD. A request holds a single consequence code in the first raw
		/// byte, which is read directly from m_byData rather than from the parts list.
		/// </summary>
		private string DecodeFmsInitiatePutOD()
		{
			string sText = "";

			if(m_data.m_sDataFMS.m_byData == null)
				return "";

			if(m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRQ)
			{
				sText = sText + "{\\rtf1";
				sText = sText + "\\tx2000 ";
				sText = sText + "{\\b \\ul Initiate Put OD Request\\par}\\line ";

				// This empty check must run before m_byData[0] is read below, because indexing an
				// empty array would throw.
				if(m_data.m_sDataFMS.m_byData.Length == 0)
				{
					sText = sText + "Missing data information!\\par";
					sText = sText + "}";
					return sText;
				}

				sText = sText + "Consequence:\\tab ";
				// Codes 0, 1 and 2 have text. Any other value is printed as its decimal number, so
				// code 7 shows as "code 7".
				switch(m_data.m_sDataFMS.m_byData[0])
				{
					case 0:
						sText = sText + "OD loading non interacting";
						break;
					case 1:
						sText = sText + "OD appending interacting";
						break;
					case 2:
						sText = sText + "OD fresh loading interacting";
						break;
					default:
						sText = sText + string.Format("code {0}", m_data.m_sDataFMS.m_byData[0]);
						break;
				}
				sText = sText + "\\par ";
				sText = sText + "}";
			}
			else if(m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRS)
			{
				sText = sText + "{\\rtf1";
				sText = sText + "\\tx2000 ";
				sText = sText + "{\\b \\ul Initiate Put OD Response\\par}\\line ";
				sText = sText + "}";
			}
			else if(m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCER)
			{
				sText = DecodeFmsErrorType("Initiate Put OD", eErrorType.eStandard);
			}

			return sText;
		}

		/// <summary>
		/// Decodes Put OD. A request lists each tag 0 part as one line of hex under a single Object
		/// Descriptions label, and the response and error paths follow the same pattern as the
		/// other class-dispatched services.
		/// </summary>
		private string DecodeFmsPutOd()
		{
			string sText = "";

			if(m_data.m_sDataFMS.m_byData == null)
				return "";

			if(m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRQ)
			{
				sText = sText + "{\\rtf1";
				sText = sText + "\\tx2000 ";
				sText = sText + "{\\b \\ul Put OD Request\\par}\\line ";

				if(m_data.m_sDataFMS.m_bIsStructure == false)
				{
					sText = sText + "Missing structure information!\\par";
					sText = sText + "}";
					return sText;
				}

				// Data may be present but not decoded successfully
				if(m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure )
				{
					sText = sText + "Error when decoding data!\\par";
					sText = sText + "}";
					return sText;
				}

				if(m_data.m_sDataFMS.m_lstDataParts == null)
				{
					sText = sText + "No data!\\par";
					sText = sText + "}";
					return sText;
				}

				// No tab or paragraph follows the label, so the first description's \tab puts its
				// bytes on the label's line. Each later description starts on its own line,
				// indented by its tab.
				sText = sText + "Object Descriptions:";

				foreach(FmsDataStructure sData in m_data.m_sDataFMS.m_lstDataParts)
				{
					if(sData.m_byTag == 0)
					{
						sText = sText + "\\tab ";
						for(int k=0; k<sData.m_byData.Length; k++)
							sText = sText + string.Format("{0:X2} ", sData.m_byData[k]);

						sText = sText + "\\par ";
					}
				}
				sText = sText + "}";
			}
			else if(m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRS)
			{
				sText = sText + "{\\rtf1";
				sText = sText + "\\tx2000 ";
				sText = sText + "{\\b \\ul Put OD Response\\par}\\line ";
				sText = sText + "}";
			}
			else if(m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCER)
			{
				sText = DecodeFmsErrorType("Put OD", eErrorType.eStandard);
			}

			return sText;
		}

		/// <summary>
		/// Terminate Put OD carries no fields in either direction, so only the heading is written.
		/// Its error path passes eErrorType.eOD rather than eErrorType.eStandard, so
		/// DecodeFmsErrorType receives a different error type than it does for the other services
		/// here.
		/// </summary>
		private string DecodeFmsTerminatePutOd()
		{
			string sText = "";

			if(m_data.m_sDataFMS.m_byData == null)
				return "";

			if(m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRQ)
			{
				sText = sText + "{\\rtf1";
				sText = sText + "\\tx2000 ";
				sText = sText + "{\\b \\ul Terminate Put OD Request\\par}\\line ";
				sText = sText + "}";
			}
			else if(m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRS)
			{
				sText = sText + "{\\rtf1";
				sText = sText + "\\tx2000 ";
				sText = sText + "{\\b \\ul Terminate Put OD Response\\par}\\line ";
				sText = sText + "}";
			}
			else if(m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCER)
			{
				sText = DecodeFmsErrorType("Terminate Put OD", eErrorType.eOD);
			}

			return sText;
		}

		/// <summary>
		/// Decodes the start of a generic download sequence. A request holds a two-byte index in
		/// tag 0 and a domain name in tag 1, and the response carries no fields.
		/// </summary>
		private string DecodeFmsGenericInitiateDownloadSequence()
		{
			string sText = "";
			uint	uiTemp;
			int		i;
			uint	j;
			int		k;
			char	cTemp;

			if(m_data.m_sDataFMS.m_byData == null)
				return "";

			if(m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRQ)
			{
				sText = sText + "{\\rtf1";
				sText = sText + "\\tx2000 ";
				sText = sText + "{\\b \\ul Generic Initiate Download Sequence Request\\par}\\line ";

				if(m_data.m_sDataFMS.m_bIsStructure == false)
				{
					sText = sText + "Missing structure information!\\par";
					sText = sText + "}";
					return sText;
				}

				// Data may be present but not decoded successfully
				if(m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure )
				{
					sText = sText + "Error when decoding data!\\par";
					sText = sText + "}";
					return sText;
				}

				if(m_data.m_sDataFMS.m_lstDataParts == null)
				{
					sText = sText + "No data!\\par";
					sText = sText + "}";
					return sText;
				}

				foreach(FmsDataStructure sData in m_data.m_sDataFMS.m_lstDataParts)
				{
					if(sData.m_byTag == 0)
					{
						sText = sText + "Index:\\tab ";
						// The index is rebuilt big-endian from at most byte indexes 0 and 1. For
						// {0x12, 0x34}, byte 0x34 gets shift 0 and byte 0x12 gets shift 8, giving
						// 0x1234, which prints as 4660 in decimal.
						uiTemp = 0;
						for(i=sData.m_byData.Length-1; i>=0; i--)
						{
							if(i<2)
							{
								j  = Convert.ToUInt32( sData.m_byData[i] );
								j <<= (8 * (sData.m_byData.Length-1-i));
								uiTemp = uiTemp + j;
							}
						}
						sText = sText + uiTemp.ToString();
						sText = sText + "\\par ";
					}
					if(sData.m_byTag == 1)
					{
						sText = sText + "Domain Name:\\tab ";
						for(k=0; k<sData.m_byData.Length; k++)
						{
							// Each byte is cast straight to a char, so byte 0x41 becomes 'A'.
							// Bytes are not decoded as a multi-byte encoding and no terminator is
							// looked for, so every byte of the part is printed.
							cTemp = (char)sData.m_byData[k];
							sText = sText + cTemp.ToString();
						}
						sText = sText + "\\par ";
					}
				}
				sText = sText + "}";
			}
			else if(m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRS)
			{
				sText = sText + "{\\rtf1";
				sText = sText + "\\tx2000 ";
				sText = sText + "{\\b \\ul Generic Initiate Download Sequence Response\\par}\\line ";
				sText = sText + "}";
			}
			else if(m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCER)
			{
				sText = DecodeFmsErrorType("Generic Initiate Download Sequence", eErrorType.eStandard);
			}

			return sText;
		}

		/// <summary>
		/// Decodes one segment of a generic download. Besides the index and domain name, a request
		/// may carry tag 2 load data and a tag 3 flag that says whether more segments follow.
		/// </summary>
		private string DecodeFmsGenericDownloadSegment()
		{
			string sText = "";
			uint	uiTemp;
			int		i;
			uint	j;
			int		k;
			char	cTemp;

			if(m_data.m_sDataFMS.m_byData == null)
				return "";

			if(m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRQ)
			{
				sText = sText + "{\\rtf1";
				sText = sText + "\\tx2000 ";
				sText = sText + "{\\b \\ul Generic Download Segment Request\\par}\\line ";

				if(m_data.m_sDataFMS.m_bIsStructure == false)
				{
					sText = sText + "Missing structure information!\\par";
					sText = sText + "}";
					return sText;
				}

				// Data may be present but not decoded successfully
				if(m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure )
				{
					sText = sText + "Error when decoding data!\\par";
					sText = sText + "}";
					return sText;
				}

				if(m_data.m_sDataFMS.m_lstDataParts == null)
				{
					sText = sText + "No data!\\par";
					sText = sText + "}";
					return sText;
				}

				foreach(FmsDataStructure sData in m_data.m_sDataFMS.m_lstDataParts)
				{
					if(sData.m_byTag == 0)
					{
						sText = sText + "Index:\\tab ";
						uiTemp = 0;
						for(i=sData.m_byData.Length-1; i>=0; i--)
						{
							if(i<2)
							{
								j  = Convert.ToUInt32( sData.m_byData[i] );
								j <<= (8 * (sData.m_byData.Length-1-i));
								uiTemp = uiTemp + j;
							}
						}
						sText = sText + uiTemp.ToString();
						sText = sText + "\\par ";
					}
					if(sData.m_byTag == 1)
					{
						sText = sText + "Domain Name:\\tab ";
						for(k=0; k<sData.m_byData.Length; k++)
						{
							cTemp = (char)sData.m_byData[k];
							sText = sText + cTemp.ToString();
						}
						sText = sText + "\\par ";
					}
					if(sData.m_byTag == 2)
					{
						sText = sText + "Load Data:\\tab ";
						// Load Data is printed in transmission order. For example, {0x01, 0x02}
						// becomes "01 02 ".
						for(k=0; k<sData.m_byData.Length; k++)
							sText = sText + string.Format("{0:X2} ", sData.m_byData[k]);

						sText = sText + "\\par ";
					}
					if(sData.m_byTag == 3)
					{
						// Only the first byte of the flag part counts. Any nonzero value means
						// more segments follow, and zero means this is the last one.
						if(sData.m_byData[0] != 0)
							sText = sText + "\\tab more follows...\\par";
						else
							sText = sText + "\\tab no more follows\\par";
					}
				}
				sText = sText + "}";
			}
			else if(m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRS)
			{
				sText = sText + "{\\rtf1";
				sText = sText + "\\tx2000 ";
				sText = sText + "{\\b \\ul Generic Download Segment Response\\par}\\line ";
				sText = sText + "}";
			}
			else if(m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCER)
			{
				sText = DecodeFmsErrorType("Generic Download Segment", eErrorType.eStandard);
			}

			return sText;
		}

		/// <summary>
		/// Decodes the end of a generic download sequence. The request repeats the index and domain
		/// name parts, and the response reports one final result taken from its raw bytes.
		/// </summary>
		private string DecodeFmsGenericTerminateDownloadSequence()
		{
			string sText = "";
			uint	uiTemp;
			int		i;
			uint	j;
			int		k;
			char	cTemp;

			if(m_data.m_sDataFMS.m_byData == null)
				return "";

			if(m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRQ)
			{
				sText = sText + "{\\rtf1";
				sText = sText + "\\tx2000 ";
				sText = sText + "{\\b \\ul Generic Terminate Download Sequence Request\\par}\\line ";

				if(m_data.m_sDataFMS.m_bIsStructure == false)
				{
					sText = sText + "Missing structure information!\\par";
					sText = sText + "}";
					return sText;
				}

				// Data may be present but not decoded successfully
				if(m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure )
				{
					sText = sText + "Error when decoding data!\\par";
					sText = sText + "}";
					return sText;
				}

				if(m_data.m_sDataFMS.m_lstDataParts == null)
				{
					sText = sText + "No data!\\par";
					sText = sText + "}";
					return sText;
				}

				foreach(FmsDataStructure sData in m_data.m_sDataFMS.m_lstDataParts)
				{
					if(sData.m_byTag == 0)
					{
						sText = sText + "Index:\\tab ";
						uiTemp = 0;
						for(i=sData.m_byData.Length-1; i>=0; i--)
						{
							if(i<2)
							{
								j  = Convert.ToUInt32( sData.m_byData[i] );
								j <<= (8 * (sData.m_byData.Length-1-i));
								uiTemp = uiTemp + j;
							}
						}
						sText = sText + uiTemp.ToString();
						sText = sText + "\\par ";
					}
					if(sData.m_byTag == 1)
					{
						sText = sText + "Domain Name:\\tab ";
						for(k=0; k<sData.m_byData.Length; k++)
						{
							cTemp = (char)sData.m_byData[k];
							sText = sText + cTemp.ToString();
						}
						sText = sText + "\\par ";
					}
				}
				sText = sText + "}";
			}
			else if(m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCRS)
			{
				sText = sText + "{\\rtf1";
				sText = sText + "\\tx2000 ";
				sText = sText + "{\\b \\ul Generic Terminate Download Sequence Response\\par}\\line ";

				// As in the Physical Read response, the result comes from the raw byte array, so
				// an empty array must be caught before byte 0 is read.
				if(m_data.m_sDataFMS.m_byData.Length == 0)
				{
					sText = sText + "Missing data information!\\par";
					sText = sText + "}";
					return sText;
				}

				sText = sText + "Final Result:\\tab ";
				// Only zero prints "no". Every other value of the first byte, such as 1 or 0xFF,
				// prints "yes".
				if(m_data.m_sDataFMS.m_byData[0] == 0)
					sText = sText + "no";
				else
					sText = sText + "yes";

				sText = sText + "\\par ";
				sText = sText + "}";
			}
			else if(m_data.m_sDataFMS.m_eFmsClass == eFF_FMSClass.eCER)
			{
				sText = DecodeFmsErrorType("Generic Terminate Download Sequence", eErrorType.eStandard);
			}

			return sText;
		}

		/// <summary>
		/// Decodes Information Report from tag 0 index, tags 1 and 2 names, tag 3 subindex and tag
		/// 4 data. The message class is not checked, so every message with a non-null byte array
		/// gets the same heading and part walk.
		/// </summary>
		private string DecodeFmsInformationReport()
		{
			string sText = "";
			uint	uiTemp;
			int		i;
			uint	j;
			int		k;
			char	cTemp;

			if(m_data.m_sDataFMS.m_byData == null)
				return "";

			sText = sText + "{\\rtf1";
			sText = sText + "\\tx2000 ";
			sText = sText + "{\\b \\ul Information Report\\par}\\line ";

			if(m_data.m_sDataFMS.m_bIsStructure == false)
			{
				sText = sText + "Missing structure information!\\par";
				sText = sText + "}";
				return sText;
			}

			// Data may be present but not decoded successfully
			if(m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure )
			{
				sText = sText + "Error when decoding data!\\par";
				sText = sText + "}";
				return sText;
			}

			if(m_data.m_sDataFMS.m_lstDataParts == null)
			{
				sText = sText + "No data!\\par";
				sText = sText + "}";
				return sText;
			}

			foreach(FmsDataStructure sData in m_data.m_sDataFMS.m_lstDataParts)
			{
				if(sData.m_byTag == 0)
				{
					sText = sText + "Index:\\tab ";
					uiTemp = 0;
					// Same two-byte big-endian index rebuild as in the download decoders. A
					// one-byte part such as {0x05} gives 5.
					for(i=sData.m_byData.Length-1; i>=0; i--)
					{
						if(i<2)
						{
							j  = Convert.ToUInt32( sData.m_byData[i] );
							j <<= (8 * (sData.m_byData.Length-1-i));
							uiTemp = uiTemp + j;
						}
					}
					sText = sText + uiTemp.ToString();
					sText = sText + "\\par ";
				}
				if(sData.m_byTag == 1)
				{
					sText = sText + "Variable Name:\\tab ";
					for(k=0; k<sData.m_byData.Length; k++)
					{
						cTemp = (char)sData.m_byData[k];
						sText = sText + cTemp.ToString();
					}
					sText = sText + "\\par ";
				}
				if(sData.m_byTag == 2)
				{
					sText = sText + "Variable List Name:\\tab ";
					for(k=0; k<sData.m_byData.Length; k++)
					{
						cTemp = (char)sData.m_byData[k];
						sText = sText + cTemp.ToString();
					}
					sText = sText + "\\par ";
				}
				if(sData.m_byTag == 3)
				{
					// The subindex is the first byte of the part, shown in decimal. Any further
					// bytes are ignored.
					sText = sText + "Subindex:\\tab ";
					sText = sText + sData.m_byData[0].ToString();
					sText = sText + "\\par ";
				}
				if(sData.m_byTag == 4)
				{
					sText = sText + "Data:\\tab ";
					for(k=0; k<sData.m_byData.Length; k++)
						sText = sText + string.Format("{0:X2} ", sData.m_byData[k]);

					sText = sText + "\\par ";
				}
			}
			sText = sText + "}";

			return sText;
		}

		/// <summary>
		/// Decodes Unsolicited Status from up to three tagged parts: a logical status code, a
		/// physical status code and a local detail dump. It does not branch on the message class.
		/// </summary>
		private string DecodeFmsUnsolicitedStatus()
		{
			string sText = "";

			if(m_data.m_sDataFMS.m_byData == null)
				return "";

			sText = sText + "{\\rtf1";
			sText = sText + "\\tx2000 ";
			sText = sText + "{\\b \\ul Unsolicited Status\\par}\\line ";

			if(m_data.m_sDataFMS.m_bIsStructure == false)
			{
				sText = sText + "Missing structure information!\\par";
				sText = sText + "}";
				return sText;
			}

			// Data may be present but not decoded successfully
			if(m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure )
			{
				sText = sText + "Error when decoding data!\\par";
				sText = sText + "}";
				return sText;
			}

			if(m_data.m_sDataFMS.m_lstDataParts == null)
			{
				sText = sText + "No data!\\par";
				sText = sText + "}";
				return sText;
			}

			foreach(FmsDataStructure sData in m_data.m_sDataFMS.m_lstDataParts)
			{
				if(sData.m_byTag == 0)
				{
					sText = sText + "Logical Status:\\tab ";
					// Only codes 0, 2, 4 and 5 have text. Codes 1, 3 and any other value fall to
					// the default and print as "status" followed by the decimal value, so 3 shows
					// as "status 3".
					switch(sData.m_byData[0])
					{
						case 0:
							sText = sText + "state changes allowed";
							break;
						case 2:
							sText = sText + "limited services permitted";
							break;
						case 4:
							sText = sText + "OD loading non-interacting";
							break;
						case 5:
							sText = sText + "OD loading interacting";
							break;
						default:
							sText = sText + string.Format("status {0}", sData.m_byData[0]);
							break;
					}
					sText = sText + "\\par ";
				}
				if(sData.m_byTag == 1)
				{
					sText = sText + "Physical Status:\\tab ";
					// Codes 0 to 3 each have text. Values of 4 and above print as "status"
					// followed by the number.
					switch(sData.m_byData[0])
					{
						case 0:
							sText = sText + "operational";
							break;
						case 1:
							sText = sText + "partially operational";
							break;
						case 2:
							sText = sText + "inoperable";
							break;
						case 3:
							sText = sText + "needs commissioning";
							break;
						default:
							sText = sText + string.Format("status {0}", sData.m_byData[0]);
							break;
					}
					sText = sText + "\\par ";
				}
				if(sData.m_byTag == 2)
				{
					// For example, {0x01, 0x02, 0x03} is printed as "03 02 01 ", unlike the data
					// dumps elsewhere in this class, which keep byte order.
					sText = sText + "Local Detail:\\tab ";
					// Local Detail is printed from last byte to first, in reverse transmission
					// order.
					for(int i=sData.m_byData.Length-1; i>=0; i--)
						sText = sText + string.Format("{0:X2} ", sData.m_byData[i]);

					sText = sText + "\\par ";
				}
			}
			sText = sText + "}";

			return sText;
		}

		/// <summary>
		/// Decodes Event Notification with the same class-independent part walk: tag 0 index, tag 1
		/// event name, tag 2 event number from one byte and tag 3 event data as hex.
		/// </summary>
		private string DecodeFmsEventNotification()
		{
			string sText = "";
			uint	uiTemp;
			int		i;
			uint	j;
			int		k;
			char	cTemp;

			if(m_data.m_sDataFMS.m_byData == null)
				return "";

			sText = sText + "{\\rtf1";
			sText = sText + "\\tx2000 ";
			sText = sText + "{\\b \\ul Event Notification\\par}\\line ";

			if(m_data.m_sDataFMS.m_bIsStructure == false)
			{
				sText = sText + "Missing structure information!\\par";
				sText = sText + "}";
				return sText;
			}

			// Data may be present but not decoded successfully
			if(m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure )
			{
				sText = sText + "Error when decoding data!\\par";
				sText = sText + "}";
				return sText;
			}

			if(m_data.m_sDataFMS.m_lstDataParts == null)
			{
				sText = sText + "No data!\\par";
				sText = sText + "}";
				return sText;
			}

			foreach(FmsDataStructure sData in m_data.m_sDataFMS.m_lstDataParts)
			{
				if(sData.m_byTag == 0)
				{
					sText = sText + "Index:\\tab ";
					uiTemp = 0;
					for(i=sData.m_byData.Length-1; i>=0; i--)
					{
						if(i<2)
						{
							j  = Convert.ToUInt32( sData.m_byData[i] );
							j <<= (8 * (sData.m_byData.Length-1-i));
							uiTemp = uiTemp + j;
						}
					}
					sText = sText + uiTemp.ToString();
					sText = sText + "\\par ";
				}
				if(sData.m_byTag == 1)
				{
					sText = sText + "Event Name:\\tab ";
					for(k=0; k<sData.m_byData.Length; k++)
					{
						cTemp = (char)sData.m_byData[k];
						sText = sText + cTemp.ToString();
					}
					sText = sText + "\\par ";
				}
				if(sData.m_byTag == 2)
				{
					// The event number is the first byte of the part, in decimal, so values run
					// from 0 to 255. Any further bytes are ignored.
					sText = sText + "Event Number:\\tab ";
					sText = sText + sData.m_byData[0].ToString();
					sText = sText + "\\par ";
				}
				if(sData.m_byTag == 3)
				{
					sText = sText + "Event Data:\\tab ";
					for(k=0; k<sData.m_byData.Length; k++)
						sText = sText + string.Format("{0:X2} ", sData.m_byData[k]);

					sText = sText + "\\par ";
				}
			}
			sText = sText + "}";

			return sText;
		}

		/// <summary>
		/// Extends Information Report with a type description part. Tags 0 to 3 are read as in
		/// DecodeFmsInformationReport, tag 4 is handed to DecodeFmsTypeDescription, and the data
		/// part moves to tag 5.
		/// </summary>
		private string DecodeFmsInformationReportWithType()
		{
			string sText = "";
			uint	uiTemp;
			int		i;
			uint	j;
			int		k;
			char	cTemp;

			if(m_data.m_sDataFMS.m_byData == null)
				return "";

			sText = sText + "{\\rtf1";
			sText = sText + "\\tx2000 ";
			sText = sText + "{\\b \\ul Information Report With Type\\par}\\line ";

			if(m_data.m_sDataFMS.m_bIsStructure == false)
			{
				sText = sText + "Missing structure information!\\par";
				sText = sText + "}";
				return sText;
			}

			// Data may be present but not decoded successfully
			if(m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure )
			{
				sText = sText + "Error when decoding data!\\par";
				sText = sText + "}";
				return sText;
			}

			if(m_data.m_sDataFMS.m_lstDataParts == null)
			{
				sText = sText + "No data!\\par";
				sText = sText + "}";
				return sText;
			}

			foreach(FmsDataStructure sData in m_data.m_sDataFMS.m_lstDataParts)
			{
				if(sData.m_byTag == 0)
				{
					sText = sText + "Index:\\tab ";
					uiTemp = 0;
					for(i=sData.m_byData.Length-1; i>=0; i--)
					{
						if(i<2)
						{
							j  = Convert.ToUInt32( sData.m_byData[i] );
							j <<= (8 * (sData.m_byData.Length-1-i));
							uiTemp = uiTemp + j;
						}
					}
					sText = sText + uiTemp.ToString();
					sText = sText + "\\par ";
				}
				if(sData.m_byTag == 1)
				{
					sText = sText + "Variable Name:\\tab ";
					for(k=0; k<sData.m_byData.Length; k++)
					{
						cTemp = (char)sData.m_byData[k];
						sText = sText + cTemp.ToString();
					}
					sText = sText + "\\par ";
				}
				if(sData.m_byTag == 2)
				{
					sText = sText + "Variable List Name:\\tab ";
					for(k=0; k<sData.m_byData.Length; k++)
					{
						cTemp = (char)sData.m_byData[k];
						sText = sText + cTemp.ToString();
					}
					sText = sText + "\\par ";
				}
				if(sData.m_byTag == 3)
				{
					sText = sText + "Subindex:\\tab ";
					sText = sText + sData.m_byData[0].ToString();
					sText = sText + "\\par ";
				}
				if(sData.m_byTag == 4)
				{
					// DecodeFmsTypeDescription receives the whole part, and its returned text is
					// appended unchanged. Any labels and paragraph breaks in the type description
					// come from that method.
					sText = sText + DecodeFmsTypeDescription(sData);
				}
				if(sData.m_byTag == 5)
				{
					sText = sText + "Data:\\tab ";
					for(k=0; k<sData.m_byData.Length; k++)
						sText = sText + string.Format("{0:X2} ", sData.m_byData[k]);

					sText = sText + "\\par ";
				}
			}
			sText = sText + "}";

			return sText;
		}

		/// <summary>
		/// Extends Event Notification with a type description. The description takes tag 3 and the
		/// event data moves to tag 4, so these tag numbers differ from those in
		/// DecodeFmsEventNotification.
		/// </summary>
		private string DecodeFmsEventNotificationWithType()
		{
			string sText = "";
			uint	uiTemp;
			int		i;
			uint	j;
			int		k;
			char	cTemp;

			if(m_data.m_sDataFMS.m_byData == null)
				return "";

			sText = sText + "{\\rtf1";
			sText = sText + "\\tx2000 ";
			sText = sText + "{\\b \\ul Event Notification With Type\\par}\\line ";

			if(m_data.m_sDataFMS.m_bIsStructure == false)
			{
				sText = sText + "Missing structure information!\\par";
				sText = sText + "}";
				return sText;
			}

			// Data may be present but not decoded successfully
			if(m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure )
			{
				sText = sText + "Error when decoding data!\\par";
				sText = sText + "}";
				return sText;
			}

			if(m_data.m_sDataFMS.m_lstDataParts == null)
			{
				sText = sText + "No data!\\par";
				sText = sText + "}";
				return sText;
			}

			foreach(FmsDataStructure sData in m_data.m_sDataFMS.m_lstDataParts)
			{
				if(sData.m_byTag == 0)
				{
					sText = sText + "Index:\\tab ";
					uiTemp = 0;
					for(i=sData.m_byData.Length-1; i>=0; i--)
					{
						if(i<2)
						{
							j  = Convert.ToUInt32( sData.m_byData[i] );
							j <<= (8 * (sData.m_byData.Length-1-i));
							uiTemp = uiTemp + j;
						}
					}
					sText = sText + uiTemp.ToString();
					sText = sText + "\\par ";
				}
				if(sData.m_byTag == 1)
				{
					sText = sText + "Event Name:\\tab ";
					for(k=0; k<sData.m_byData.Length; k++)
					{
						cTemp = (char)sData.m_byData[k];
						sText = sText + cTemp.ToString();
					}
					sText = sText + "\\par ";
				}
				if(sData.m_byTag == 2)
				{
					sText = sText + "Event Number:\\tab ";
					sText = sText + sData.m_byData[0].ToString();
					sText = sText + "\\par ";
				}
				if(sData.m_byTag == 3)
				{
					// As in the report decoder, the type description text comes entirely from
					// DecodeFmsTypeDescription and is appended as returned.
					sText = sText + DecodeFmsTypeDescription(sData);
				}
				if(sData.m_byTag == 4)
				{
					sText = sText + "Event Data:\\tab ";
					for(k=0; k<sData.m_byData.Length; k++)
						sText = sText + string.Format("{0:X2} ", sData.m_byData[k]);

					sText = sText + "\\par ";
				}
			}
			sText = sText + "}";

			return sText;
		}

		/// <summary>
		/// Decodes Reject from two one-byte parts: the invoke ID of the rejected message, shown in
		/// decimal, and a reject code. No class check is made.
		/// </summary>
		private string DecodeFmsReject()
		{
			string sText = "";

			if(m_data.m_sDataFMS.m_byData == null)
				return "";

			sText = sText + "{\\rtf1";
			sText = sText + "\\tx2000 ";
			sText = sText + "{\\b \\ul Reject\\par}\\line ";

			if(m_data.m_sDataFMS.m_bIsStructure == false)
			{
				sText = sText + "Missing structure information!\\par";
				sText = sText + "}";
				return sText;
			}

			// Data may be present but not decoded successfully
			if(m_data.m_sDataFMS.m_eDecodeError == eDecodeError.eFFWrongFmsDataStructure )
			{
				sText = sText + "Error when decoding data!\\par";
				sText = sText + "}";
				return sText;
			}

			if(m_data.m_sDataFMS.m_lstDataParts == null)
			{
				sText = sText + "No data!\\par";
				sText = sText + "}";
				return sText;
			}

			foreach(FmsDataStructure sData in m_data.m_sDataFMS.m_lstDataParts)
			{
				if(sData.m_byTag == 0)
				{
					// Only the first byte of the part is shown as the invoke ID, so IDs run from 0
					// to 255.
					sText = sText + "Original Invoke ID:\\tab ";
					sText = sText + sData.m_byData[0].ToString();
					sText = sText + "\\par ";
				}
				if(sData.m_byTag == 1)
				{
					sText = sText + "Reject Code:\\tab ";
					// Only codes 0 and 5 have text. Any other value prints as "code" followed by
					// its number, such as "code 3".
					switch(sData.m_byData[0])
					{
						case 0:
							sText = sText + "other";
							break;
						case 5:
							sText = sText + "PDU size";
							break;
						default:
							sText = sText + string.Format("code {0}", sData.m_byData[0]);
							break;
					}
					sText = sText + "\\par ";
				}
			}
			sText = sText + "}";

			return sText;
		}
	}
}
