using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using isOsziControl.PA;

[assembly: InternalsVisibleTo("Tests")]

namespace isOsziControl
{
    /// <summary>
    /// One telegram found in the samples: DP as UART characters, PA and FF as Manchester bit
    /// groups. The indexes are sample positions times the scale given to Decode, so they can be
    /// drawn as pixels.
    /// </summary>
    internal class DecodeTelegram
    {
        public int StartIndex;
        public int EndIndex;
        public bool WrongPolarity;
        public DPDecodeStruct[] DPData = new DPDecodeStruct[0];
        public PABitListStruct[] PAData = new PABitListStruct[0];
        public FFBitListStruct[] FFData = new FFBitListStruct[0];

        static readonly ePABitType[] SD = { ePABitType.One, ePABitType.NPlus, ePABitType.NMinus, ePABitType.One, ePABitType.Zero, ePABitType.NMinus, ePABitType.NPlus, ePABitType.Zero };
        static readonly ePABitType[] ED = { ePABitType.One, ePABitType.NPlus, ePABitType.NMinus, ePABitType.NPlus, ePABitType.NMinus, ePABitType.One, ePABitType.Zero, ePABitType.One };

        /// <summary>
        /// Character errors of all bytes, plus the start delimiter, length, check sum and end
        /// delimiter of SD1, SD2 and SD3 telegrams.
        /// </summary>
        public eDPDecodeError GetError()
        {
            eDPDecodeError err = eDPDecodeError.None;
            foreach (DPDecodeStruct d in DPData)
            {
                if (!d.ParityOK()) err |= eDPDecodeError.ParityError;
                if (!d.EndBitOK()) err |= eDPDecodeError.EndBitError;
            }
            byte[] v = GetBytes();
            if (v[0] != 0x10 && v[0] != 0x68 && v[0] != 0xA2 && v[0] != 0xDC && v[0] != 0xE5)
                err |= eDPDecodeError.StartFound;
            else if (v[0] == 0x10 || v[0] == 0x68 || v[0] == 0xA2)
            {
                // SD2 carries its length twice and sums from the byte after the second SD.
                int len = v[0] == 0x10 ? 6 : v[0] == 0xA2 ? 14 : (v.Length > 1 ? v[1] + 6 : 0);
                byte fcs = 0;
                for (int i = (v[0] == 0x68 ? 4 : 1); i < v.Length - 2; i++)
                    fcs += v[i];
                if (v.Length != len || v[v.Length - 1] != 0x16 || v[v.Length - 2] != fcs)
                    err |= eDPDecodeError.FrameError;
            }
            return err;
        }

        /// <summary>
        /// The telegram bytes: every DP character, or the DATA groups of a PA or FF frame.
        /// </summary>
        public byte[] GetBytes()
        {
            if (DPData.Length > 0)
                return DPData.Select(d => d.Value).ToArray();
            return PAData.Concat(FFData).Where(g => g.TelegramInfo == ePATelegramInfo.DATA).Select(g => g.Value).ToArray();
        }

        /// <summary>
        /// Decodes count samples from start. Below 3 samples per bit for DP or 4 for PA and FF
        /// nothing is decoded.
        /// </summary>
        public static DecodeTelegram[] Decode(byte[] samples, int start, int count, eFieldbusType bus, double samplesPerBit, double scale)
        {
            Func<double, int> x = p => (int)((p - start) * scale);
            if (bus == eFieldbusType.Profibus_DP)
                return samplesPerBit < 3 ? new DecodeTelegram[0] : DecodeDP(samples, start, start + count, samplesPerBit, x);
            return samplesPerBit < 4 ? new DecodeTelegram[0] : DecodeManchester(samples, start, start + count, samplesPerBit, bus == eFieldbusType.Profibus_PA, x);
        }

        /// <summary>
        /// Above 128 is a 1. A character starts at a falling edge; characters with more than two
        /// idle bits between them belong to different telegrams.
        /// </summary>
        static DecodeTelegram[] DecodeDP(byte[] s, int start, int end, double spb, Func<double, int> x)
        {
            List<DecodeTelegram> tels = new List<DecodeTelegram>();
            List<DPDecodeStruct> chars = new List<DPDecodeStruct>();
            double last = 0;
            int i = start + 1;
            while (i < end)
            {
                if (s[i - 1] > 128 && s[i] <= 128 && i + 11 * spb <= end)
                {
                    byte[] bits = new byte[11];
                    for (int b = 0; b < 11; b++)
                        bits[b] = (byte)(s[i + (int)((b + 0.5) * spb)] > 128 ? 1 : 0);
                    if (bits[0] == 0)
                    {
                        if (chars.Count > 0 && i - last > 2 * spb)
                        {
                            tels.Add(NewDP(chars));
                            chars.Clear();
                        }
                        chars.Add(new DPDecodeStruct(x(i), x(i + 11 * spb), bits));
                        last = i + 11 * spb;
                        i = (int)(i + 10.5 * spb);
                        continue;
                    }
                }
                i++;
            }
            if (chars.Count > 0)
                tels.Add(NewDP(chars));
            return tels.ToArray();
        }

        static DecodeTelegram NewDP(List<DPDecodeStruct> chars)
        {
            DecodeTelegram tel = new DecodeTelegram();
            tel.DPData = chars.ToArray();
            tel.StartIndex = chars[0].StartIndex;
            tel.EndIndex = chars[chars.Count - 1].EndIndex;
            return tel;
        }

        /// <summary>
        /// Above 152 is high, below 104 low, between is idle. A frame runs from the first non-idle
        /// sample to the next idle half bit; each half bit is read in its middle, and every level
        /// change moves the next half bit to the edge found. High-low is 1, low-high 0, high-high
        /// N+ and low-low N-. A frame whose start delimiter is found only with all bits inverted
        /// has the wrong polarity.
        /// </summary>
        static DecodeTelegram[] DecodeManchester(byte[] s, int start, int end, double spb, bool pa, Func<double, int> x)
        {
            Func<byte, int> level = v => v > 152 ? 1 : (v < 104 ? -1 : 0);
            List<DecodeTelegram> tels = new List<DecodeTelegram>();
            double half = spb / 2;
            int i = start;
            while (i < end)
            {
                if (level(s[i]) == 0)
                {
                    i++;
                    continue;
                }
                List<int> halves = new List<int>();
                List<double> pos = new List<double>();
                double p = i;
                while (p + half <= end)
                {
                    int l = level(s[(int)(p + half / 2)]);
                    if (l == 0)
                        break;
                    halves.Add(l);
                    pos.Add(p);
                    double next = p + half;
                    if (level(s[Math.Min(end - 1, (int)(next + half / 2))]) != l)
                    {
                        int k = (int)(next - half / 2);
                        while (k < next + half / 2 && k < end - 1 && level(s[k]) == l)
                            k++;
                        next = k;
                    }
                    p = next;
                }

                List<FFBitStruct> bits = new List<FFBitStruct>();
                for (int h = 0; h + 1 < halves.Count; h += 2)
                {
                    ePABitType t = halves[h] == halves[h + 1] ? (halves[h] > 0 ? ePABitType.NPlus : ePABitType.NMinus) : (halves[h] > 0 ? ePABitType.One : ePABitType.Zero);
                    bits.Add(new FFBitStruct(x(pos[h]), x(pos[h + 1] + half), t));
                }

                DecodeTelegram tel = new DecodeTelegram();
                int sd = Find(bits, SD);
                if (sd < 0)
                {
                    Invert(bits);
                    sd = Find(bits, SD);
                    tel.WrongPolarity = sd >= 0;
                    if (sd < 0)
                        Invert(bits);
                }

                List<FFBitListStruct> groups = new List<FFBitListStruct>();
                Func<ePATelegramInfo, int, int, FFBitListStruct> group = (info, from, n) =>
                    pa ? new PABitListStruct(info, bits.GetRange(from, n).ToArray()) : new FFBitListStruct(info, bits.GetRange(from, n).ToArray());
                int b = 0;
                if (sd >= 0)
                {
                    if (sd > 0)
                        groups.Add(group(ePATelegramInfo.PRE, 0, sd));
                    groups.Add(group(ePATelegramInfo.SD, sd, 8));
                    int firstData = groups.Count;
                    for (b = sd + 8; b + 8 <= bits.Count && !Match(bits, ED, b); b += 8)
                        groups.Add(group(ePATelegramInfo.DATA, b, 8));
                    if (Match(bits, ED, b))
                    {
                        // The two octets before the end delimiter are the frame check sequence.
                        for (int c = Math.Max(firstData, groups.Count - 2); c < groups.Count; c++)
                            groups[c].TelegramInfo = ePATelegramInfo.CHECKSUM;
                        groups.Add(group(ePATelegramInfo.ED, b, 8));
                        b += 8;
                    }
                }
                if (b < bits.Count)
                    groups.Add(group(ePATelegramInfo.UNKNOWN, b, bits.Count - b));

                if (pa)
                    tel.PAData = groups.Cast<PABitListStruct>().ToArray();
                else
                    tel.FFData = groups.ToArray();
                tel.StartIndex = x(i);
                tel.EndIndex = x(p);
                if (bits.Count > 0)
                    tels.Add(tel);
                i = (int)p + 1;
            }
            return tels.ToArray();
        }

        static int Find(List<FFBitStruct> bits, ePABitType[] pattern)
        {
            for (int i = 0; i + pattern.Length <= bits.Count; i++)
                if (Match(bits, pattern, i))
                    return i;
            return -1;
        }

        static bool Match(List<FFBitStruct> bits, ePABitType[] pattern, int at)
        {
            return at + pattern.Length <= bits.Count && pattern.Select((t, k) => bits[at + k].Value == t).All(m => m);
        }

        static void Invert(List<FFBitStruct> bits)
        {
            for (int i = 0; i < bits.Count; i++)
                bits[i] = new FFBitStruct(bits[i].StartIndex, bits[i].EndIndex, (ePABitType)((int)bits[i].Value ^ 1));
        }
    }
}
