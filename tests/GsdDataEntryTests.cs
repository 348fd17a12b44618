/*
 * Checks that a GsdDataEntry written with ToStream and read back with FromStream keeps all seven
 * fields, and that reading consumes exactly the bytes that were written.
 */
using System.IO;
using jalreLin;
using Xunit;

namespace velvaRix.Tests
{
    public class GsdDataEntryTests
    {
        [Fact]
        public void ToStreamAndFromStreamGiveTheSameEntry()
        {
            GsdDataEntry entry = new GsdDataEntry(0x80A7, "Vendor", "Device", "1.2", "HW 3", "SW 4", "/tmp/dev.gsd");
            MemoryStream stream = new MemoryStream();
            entry.ToStream(new BinaryWriter(stream));
            stream.Position = 0;
            GsdDataEntry read = new GsdDataEntry();
            read.FromStream(new BinaryReader(stream));
            Assert.Equal(entry.m_wIdentNo, read.m_wIdentNo);
            Assert.Equal(entry.m_sVendor, read.m_sVendor);
            Assert.Equal(entry.m_sDeviceType, read.m_sDeviceType);
            Assert.Equal(entry.m_sRevision, read.m_sRevision);
            Assert.Equal(entry.m_sHWRevision, read.m_sHWRevision);
            Assert.Equal(entry.m_sSWRevision, read.m_sSWRevision);
            Assert.Equal(entry.m_sFilePath, read.m_sFilePath);
            // Position equal to Length means FromStream read neither fewer nor more bytes than
            // ToStream wrote.
            Assert.Equal(stream.Length, stream.Position);
        }
    }
}
