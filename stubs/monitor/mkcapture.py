# Writes monitor_capture.TLG, the default capture of monitor.c: one second of PROFIBUS DP at 187.5 kbit/s in the record format of Telegram.FileBlocks.cs
import struct, datetime
BAUD_DIV = 63                      # 12 MHz / (63 + 1) = 187500 bit/s
CYCLE = 3750                       # constant bus cycle of 20 ms in bit times
tels = []                          # (start bit time, bytes, flags)
t = 0
def fcs(b): return sum(b) & 0xFF
def sd1(da, sa, fc): return bytes([0x10, da, sa, fc, fcs([da, sa, fc]), 0x16])
def sd2(da, sa, fc, du):
    body = [da, sa, fc] + list(du)
    return bytes([0x68, len(body), len(body), 0x68] + body + [fcs(body), 0x16])
def send(b, idle_after, flags=0):
    global t
    tels.append((t, b, flags)); t += len(b) * 11 + idle_after
fcb = {5: 0, 6: 0, 7: 0}; fcb2 = 0
def dx_fc(s):
    fcb[s] ^= 1
    return 0x5D | (fcb[s] << 5)
diag6 = False
for c in range(50):
    t = c * CYCLE
    if diag6:                                              # master 2 reads the diagnosis slave 6 announced
        send(sd2(0x86, 0x82, dx_fc(6), [60, 62]), 30)
        send(sd2(0x82, 0x86, 0x08, [62, 60, 0x08, 0x0C, 0x00, 0x02, 0x80, 0x2B, 0x42, 0x03, 0x00]), 45)
        diag6 = False
    req5 = sd2(5, 2, dx_fc(5), [c & 0xFF, 0x01])
    send(req5, 30)
    if c == 40:                                            # disturbed answer: wrong FCS and parity error, master repeats
        bad = bytearray(sd2(2, 5, 0x08, [(c * 3) & 0xFF, 0x80])); bad[7] ^= 0x10
        send(bytes(bad), 200, 0x10)
        send(req5, 30)
    send(sd2(2, 5, 0x08, [(c * 3) & 0xFF, 0x80]), 45)
    send(sd2(6, 2, dx_fc(6), [0x00, 0x10 + c // 5, 0x00, 0x64]), 30)
    fc6 = 0x0A if c == 30 else 0x08                        # DH: slave 6 has new diagnosis data
    diag6 = c == 30
    send(sd2(2, 6, fc6, [0x01, (100 + c * 7) & 0xFF, 0x00, 0x3F]), 45)
    req7 = sd2(7, 2, dx_fc(7), [1 << (c % 8)])
    if c == 12:                                            # slave 7 misses one poll, the repetition is answered
        send(req7, 200)
    send(req7, 30)
    send(bytes([0xE5]), 45, 0x01 if c in (20, 45) else 0)  # short acknowledgement, twice with too low a level
    if c % 10 == 0:                                        # Global_Control broadcast, no answer
        send(sd2(0xFF, 0x82, 0x46, [58, 62, 0x00, 0x00]), 50)
    gap = [3, 4, 5, 6, 7, 8, 9][c % 7]                     # GAP update: FDL status request
    send(sd1(gap, 2, 0x49), 30 if gap in (5, 6, 7) else 200)
    if gap in (5, 6, 7):
        send(sd1(2, gap, 0x00), 45)
    send(bytes([0xDC, 1, 2]), 50)                          # token to master 1
    if c % 25 == 5:                                        # master 1 (class 2) reads slave 6's diagnosis
        fcb2 ^= 1
        send(sd2(0x86, 0x81, 0x5D | (fcb2 << 5), [60, 62]), 30)
        send(sd2(0x81, 0x86, 0x08, [62, 60, 0x08, 0x0C, 0x00, 0x02, 0x80, 0x2B]), 45)
    send(bytes([0xDC, 2, 1]), 50)                          # token back to master 2
secs = int(datetime.datetime(2024, 3, 15, 10, 0, tzinfo=datetime.timezone.utc).timestamp())
out = bytearray([0, 7, 4]) + secs.to_bytes(5, 'little') + struct.pack('<H', BAUD_DIV)
for i, (start, b, flags) in enumerate(tels):
    prev = tels[i - 1][0] - (50 * CYCLE if i == 0 else 0)
    out += bytes([len(b)]) + struct.pack('<H', start - prev) + b
    if flags:
        out += bytes([0, 4, 2]) + struct.pack('<I', flags)
open('monitor_capture.TLG', 'wb').write(out)
print(len(tels), 'telegrams', len(out), 'bytes')
