using System;
using System.IO;
using GSD_PARSERLib;
using ISOBJECTMODELLib;
using Xunit;

namespace velvaRix.Tests
{
    public class GsdParserTests
    {
        private static GSD2OMClass Parse(string sText)
        {
            string sFile = Path.GetTempFileName();
            File.WriteAllText(sFile, sText);
            GSD2OMClass gsd = new GSD2OMClass();
            try
            {
                gsd.ParseFile(sFile);
            }
            finally
            {
                File.Delete(sFile);
            }
            return gsd;
        }

        [Fact]
        public void DiagnosisTextsAndIdentNumberAreReadAsSlaveDiagnosisReadsThem()
        {
            GSD2OMClass gsd = Parse("#Profibus_DP\n; test device\nIdent_Number = 0x80A7\n" +
                "Unit_Diag_Bit(0) = \"Overtemperature\" ; bit 0\nUnit_Diag_Bit(0x11) = \"Wire \\\n   break\"\n" +
                "Unit_Diag_Area = 16-17\nValue(0) = \"OK\"\nValue(3) = \"Short circuit\"\nEnd_Unit_Diag_Area\n");
            object obj = null;
            gsd.GetModel(ref obj);
            ISModelObject model = (ISModelObject)obj;
            model.Parameter("Ident_Number", ref obj);
            Assert.Equal((ushort)0x80A7, (ushort)((ISParameter)obj).Value);

            model.Object("Unit_Diag_Bit", ref obj);
            ParamCollection bits = null;
            ((ISModelObject)obj).ParameterColl(ref bits);
            Assert.Equal(2, bits.Count);
            Assert.Equal("17", ((ISParameter)bits.Item(1)).Name);
            Assert.Equal("Wire break", ((ISParameter)bits.Item(1)).Value);

            model.Object("Unit_Diag_Area", ref obj);
            ObjectCollection areas = null;
            ((ISModelObject)obj).ObjectColl(ref areas);
            Assert.Equal(1, areas.Count);
            ISModelObject area = (ISModelObject)areas.Item(0);
            area.Parameter("First_Bit", ref obj);
            Assert.Equal((UInt16)16, (UInt16)((ISParameter)obj).Value);
            area.Parameter("Last_Bit", ref obj);
            Assert.Equal((UInt16)17, (UInt16)((ISParameter)obj).Value);
            area.Object("Value", ref obj);
            ParamCollection values = null;
            ((ISModelObject)obj).ParameterColl(ref values);
            Assert.Equal("3", ((ISParameter)values.Item(1)).Name);
            Assert.Equal("Short circuit", ((ISParameter)values.Item(1)).Value);

            model.Object("Channel_Diag", ref obj);
            Assert.Null(obj);
        }

        [Fact]
        public void FileThatIsNoGsdFailsToParseAndGivesNoModel()
        {
            string sFile = Path.GetTempFileName();
            File.WriteAllText(sFile, "Vendor_Name = \"Test\"\n");
            GSD2OMClass gsd = new GSD2OMClass();
            Assert.ThrowsAny<Exception>(() => gsd.ParseFile(sFile));
            File.Delete(sFile);
            object obj = null;
            gsd.GetModel(ref obj);
            Assert.Null(obj);
        }
    }
}
