/*
 * Tests that turn space-separated hex strings into telegrams, run them through
 * TelegramHandler.ExtractLayerData for PROFIBUS DP, Foundation Fieldbus and PROFINET, and check
 * the decoded layer fields. For FF and PROFINET they also check the text built from the decoded
 * data by ParamDecoder_FF and ParamDecoder_Profinet. Each test creates one TelegramHandler and
 * reuses it for every telegram in that test.
 */
using System;
using System.Linq;
using jalreLin;
using Xunit;

namespace velvaRix.Tests
{
    public class ProtocolDecodeTests
    {
        private static TelegramData_S1 Decode(TelegramHandler th, eDataProtocol protocol, MainDialog.eFieldbusType busType, string sHex)
        {
            // Tokens must be separated by exactly one space; a doubled, leading or trailing space
            // produces an empty token and Convert.ToByte throws.
            byte[] by = sHex.Split(' ').Select(s => Convert.ToByte(s, 16)).ToArray();
            TelegramData_S1 d = new TelegramData_S1(1, DateTime.Now, 0, by, protocol);
            // The test fails here whenever extraction returns false, so callers only ever see
            // telegrams the handler accepted; d is passed by ref and the handler's filled-in copy
            // is what gets returned.
            Assert.True(th.ExtractLayerData(ref d, 4, busType, false));
            return d;
        }

        [Fact]
        public void DpDiagnosisRequestAndDpv1ReadDecodeTheirSapsAndServices()
        {
            TelegramHandler th = new TelegramHandler();
            TelegramData_S1 d = Decode(th, eDataProtocol.ePB, MainDialog.eFieldbusType.Profibus_DP, "68 05 05 68 85 82 6D 3C 3E EE 16");
            TelegramData_S2 s2 = d.m_sDataS2;
            // Both sides are object arrays, so each element is boxed and compared with Equals; the
            // expected value must have the same type as the field, not just the same number.
            Assert.Equal(new object[] { 5, 2, eServiceS2.eSRDHigh, ePrmS2.eReq, eSAP.eMS0, eSAP.eSlaveDiagnosis, eServiceS7.eDPV0_SlaveDiag, eDecodeError.eNoError },
                new object[] { s2.m_iDADR, s2.m_iSADR, s2.m_eService, s2.m_ePRM, s2.m_eSourceSAP, s2.m_eTargetSAP, s2.m_sDataS7.m_eService, d.m_eDecodeError });

            // Only the S2 layer of this second telegram is kept, and the DPV1 slot and index are
            // read from the S8 layer beneath S7.
            s2 = Decode(th, eDataProtocol.ePB, MainDialog.eFieldbusType.Profibus_DP, "68 09 09 68 85 82 4C 33 33 5E 01 02 04 1E 16").m_sDataS2;
            TelegramData_S8 s8 = s2.m_sDataS7.m_sDataS8;
            // The UInt16 casts are required because a boxed int 1 does not equal a boxed UInt16 1.
            Assert.Equal(new object[] { eServiceS2.eSRDLow, ePrmS2.eReq, eSAP.eMS1, eSAP.eCommunication, eServiceS7.eDPV1_Read, eServiceS8.eParamRead, (UInt16)1, (UInt16)2 },
                new object[] { s2.m_eService, s2.m_ePRM, s2.m_eSourceSAP, s2.m_eTargetSAP, s2.m_sDataS7.m_eService, s8.m_eService, s8.m_wSlot, s8.m_wIndex });
        }

        [Fact]
        public void FfReadRequestDecodesItsClassesServiceAndIndex()
        {
            TelegramHandler th = new TelegramHandler();
            TelegramData_FF_DLL dll = Decode(th, eDataProtocol.eFF, MainDialog.eFieldbusType.FoundationFieldbus_1, "D1 10 20 30 40 04 92 01 A1 02 10 00 00 00").m_sDataDLL;
            TelegramData_FF_FMS fms = dll.m_sDataFMS;
            Assert.Equal(new object[] { eFF_DllClass.eDT1, eFF_FASService.eDTC_REQ, eFF_FMSClass.eCRQ, (byte)1, eFF_FMSService.eRead },
                new object[] { dll.m_eClass, fms.m_eFasService, fms.m_eFmsClass, fms.m_byInvokeId, fms.m_eFmsService });
            // DecodeFmsData returns text containing the control words \tab and \par, so the
            // expected strings escape the backslash to match them literally.
            string sText = new ParamDecoder_FF { m_data = dll, m_TelHandler = th }.DecodeFmsData();
            Assert.Contains("Read Request", sText);
            Assert.Contains("Index:\\tab 4096", sText);

            // a Get OD request with a one-byte index
            dll = Decode(th, eDataProtocol.eFF, MainDialog.eFieldbusType.FoundationFieldbus_1, "D1 10 20 30 40 04 92 01 C2 01 00 11 05 00 00").m_sDataDLL;
            Assert.Equal(eFF_FMSService.eGetOD, dll.m_sDataFMS.m_eFmsService);
            // Including the trailing \par pins the index to exactly 5, so a longer number
            // beginning with 5 would not pass.
            Assert.Contains("Index:\\tab 5\\par", new ParamDecoder_FF { m_data = dll, m_TelHandler = th }.DecodeFmsData());

            // Initiate Put OD, Put OD and Terminate Put OD requests are titled as requests
            foreach (string sTag in new[] { "71 1C 02 00 00", "F1 1D 02 AB CD 00 00", "71 1E 00 00 00" })
            {
                // All three tags share the same header prefix; only the title of the decoded text
                // is checked, not their other fields.
                dll = Decode(th, eDataProtocol.eFF, MainDialog.eFieldbusType.FoundationFieldbus_1, "D1 10 20 30 40 04 92 01 " + sTag).m_sDataDLL;
                Assert.Contains("Put OD Request", new ParamDecoder_FF { m_data = dll, m_TelHandler = th }.DecodeFmsData());
            }
        }

        [Fact]
        public void ProfinetDcpIdentifyRequestDecodesItsFrameId()
        {
            TelegramHandler th = new TelegramHandler();
            TelegramData_PN_L2 l2 = Decode(th, eDataProtocol.ePN, MainDialog.eFieldbusType.Profinet,
                "01 0E CF 00 00 00 00 11 22 33 44 55 88 92 FE FE 05 00 00 00 00 01 00 01 00 04 FF FF 00 00").m_sDataPnL2;
            TelegramData_PN_L3 l3 = l2.m_sDataL3;
            Assert.Equal(new object[] { ePN_EtherType.eProfinet, ePN_FrameId.eDcpIdentReq, eDecodeError.eNoError, eDecodeError.eNoError },
                new object[] { l2.m_eEtherType, l3.m_eFrameId, l2.m_eDecodeError, l3.m_eDecodeError });
            // This is an exact string match, so any change to the wording or the Xid formatting of
            // m_sInfo breaks it.
            Assert.Equal("Identify Request, Xid=0x00000001, All Selector", l3.m_sInfo);
            Assert.Contains("Identify Request", new ParamDecoder_Profinet { m_PN_L3_Data = l3 }.DecodePN_L3());

            // a name of station of odd length is followed by a padding byte, then the device ID block
            l3 = Decode(th, eDataProtocol.ePN, MainDialog.eFieldbusType.Profinet,
                "01 0E CF 00 00 00 00 11 22 33 44 55 88 92 FE FE 05 00 00 00 00 02 00 01 00 10 02 02 00 03 61 62 63 00 02 03 00 04 00 2A 01 02").m_sDataPnL2.m_sDataL3;
            Assert.Contains("Device ID:\\tab 0x0102", new ParamDecoder_Profinet { m_PN_L3_Data = l3 }.DecodePN_L3());
        }
    }
}
