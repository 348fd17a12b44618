/*
 * Builds sample arrays by hand and checks how DecodeTelegram splits them into telegrams and
 * characters and what errors it reports. Profibus DP is coded as UART characters on two levels,
 * and Profibus PA as Manchester symbols around an idle level. Spb gives the samples per bit for DP
 * and half a Manchester symbol for PA, so the PA decode is called with twice that value.
 */
using System.Collections.Generic;
using System.Linq;
using isOsziControl;
using isOsziControl.PA;
using Xunit;

namespace velvaRix.Tests
{
    public class OsziDecodeTests
    {
        /// <summary>
        /// Samples per bit; every helper repeats each level this many times.
        /// </summary>
        const int Spb = 8;

        // DP: idle and 1 = 192, 0 = 64; start bit, 8 data bits LSB first, parity, stop bit.
        static void AddDPChar(List<byte> s, byte value, bool rightParity)
        {
            List<int> bits = new List<int> { 0 };
            for (int i = 0; i < 8; i++)
                bits.Add((value >> i) & 1);
            // The sum includes the start bit 0, so this is even parity over the data bits: 0xE5
            // has five ones, so the right parity bit is 1 and the wrong one is 0.
            bits.Add((bits.Sum() % 2) ^ (rightParity ? 0 : 1));
            bits.Add(1);
            foreach (int b in bits)
                s.AddRange(Enumerable.Repeat((byte)(b == 1 ? 192 : 64), Spb));
        }

        static void AddIdle(List<byte> s, int bits, byte level)
        {
            // Counts in bit times, so bits * Spb samples are added.
            s.AddRange(Enumerable.Repeat(level, bits * Spb));
        }

        [Fact]
        public void DPCharacterWithRightAndWrongParity()
        {
            List<byte> s = new List<byte>();
            AddIdle(s, 5, 192);
            AddDPChar(s, 0xE5, true);
            // 33 idle bits between the characters make the decoder report them as two telegrams,
            // as asserted below.
            AddIdle(s, 33, 192);
            AddDPChar(s, 0xE5, false);
            AddIdle(s, 5, 192);

            DecodeTelegram[] tels = DecodeTelegram.Decode(s.ToArray(), 0, s.Count, eFieldbusType.Profibus_DP, Spb, 1);

            Assert.Equal(2, tels.Length);
            Assert.Equal(0xE5, tels[0].DPData.Single().Value);
            Assert.Equal(eDPDecodeError.None, tels[0].GetError());
            Assert.Equal(0xE5, tels[1].DPData.Single().Value);
            // The character still decodes to 0xE5 but carries a parity error, and the telegram
            // reports that error.
            Assert.False(tels[1].DPData[0].ParityOK());
            Assert.True(tels[1].DPData[0].HasErrors());
            Assert.Equal(eDPDecodeError.ParityError, tels[1].GetError());
        }

        [Fact]
        public void DPTelegramWithWrongCheckSumIsAFrameError()
        {
            List<byte> s = new List<byte>();
            AddIdle(s, 5, 192);
            foreach (byte b in new byte[] { 0x10, 0x02, 0x01, 0x49, 0x4C, 0x16 })
                AddDPChar(s, b, true);
            AddIdle(s, 33, 192);
            // The telegrams differ only in the fifth byte: the first has 0x4C, which is 0x02 +
            // 0x01 + 0x49, and the second has 0x4D.
            foreach (byte b in new byte[] { 0x10, 0x02, 0x01, 0x49, 0x4D, 0x16 })
                AddDPChar(s, b, true);

            DecodeTelegram[] tels = DecodeTelegram.Decode(s.ToArray(), 0, s.Count, eFieldbusType.Profibus_DP, Spb, 1);

            Assert.Equal(2, tels.Length);
            Assert.Equal(new byte[] { 0x10, 0x02, 0x01, 0x49, 0x4C, 0x16 }, tels[0].GetBytes());
            Assert.Equal(eDPDecodeError.None, tels[0].GetError());
            Assert.Equal(eDPDecodeError.FrameError, tels[1].GetError());
        }

        // PA: idle 128, high 176, low 80; 1 = high-low, 0 = low-high, N+ high, N- low.
        static byte[] Manchester(string symbols, bool inverted)
        {
            List<byte> s = new List<byte>();
            AddIdle(s, 2, 128);
            foreach (string sym in symbols.Split(' '))
            {
                // "1" is high then low, "0" low then high, "+" high twice and "-" low twice;
                // inverted swaps high and low in every half.
                bool first = sym == "1" || sym == "+", second = sym == "0" || sym == "+";
                s.AddRange(Enumerable.Repeat((byte)(first ^ inverted ? 176 : 80), Spb));
                s.AddRange(Enumerable.Repeat((byte)(second ^ inverted ? 176 : 80), Spb));
            }
            AddIdle(s, 2, 128);
            return s.ToArray();
        }

        [Fact]
        public void PAPreambleAndStartDelimiterInManchesterCode()
        {
            // PRE 0xAA, SD, data 0x10, two check octets 0x12 0x34, ED
            string frame = "1 0 1 0 1 0 1 0  1 + - 1 0 - + 0  0 0 0 1 0 0 0 0  0 0 0 1 0 0 1 0  0 0 1 1 0 1 0 0  1 + - + - 1 0 1".Replace("  ", " ");

            foreach (bool inverted in new[] { false, true })
            {
                byte[] samples = Manchester(frame, inverted);
                // Each Manchester symbol is two halves of Spb samples, so 2 * Spb samples make one
                // bit.
                DecodeTelegram tel = DecodeTelegram.Decode(samples, 0, samples.Length, eFieldbusType.Profibus_PA, 2 * Spb, 1).Single();

                // The inverted signal must still decode, and it is flagged as wrong polarity.
                Assert.Equal(inverted, tel.WrongPolarity);
                Assert.Equal(new[] { ePATelegramInfo.PRE, ePATelegramInfo.SD, ePATelegramInfo.DATA, ePATelegramInfo.CHECKSUM, ePATelegramInfo.CHECKSUM, ePATelegramInfo.ED },
                    tel.PAData.Select(g => g.TelegramInfo).ToArray());
                Assert.Equal(0xAA, tel.PAData[0].Value);
                Assert.Equal("1 N+ N- 1 0 N- N+ 0", string.Join(" ", tel.PAData[1].Data.Select(b => b.ToString())));
                Assert.Equal(new byte[] { 0x10, 0x12, 0x34 }, tel.PAData.Skip(2).Take(3).Select(g => g.Value).ToArray());
                // GetBytes returns only the data octet, leaving out the preamble, the delimiters
                // and the two check octets.
                Assert.Equal(new byte[] { 0x10 }, tel.GetBytes());
            }
        }
    }
}
