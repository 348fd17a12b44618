/*
 * Stand-in for the monitor hardware libraries isPBmon.dll and isFFmon.dll (isPBmonAPI.cs and
 * isFFmonAPI.cs). Built twice: libisPBmon.so exports the isPBMON_ functions, libisFFmon.so (with
 * -DISFF) the isFFMON_ functions. The module replays a capture file in the program's record format
 * (0x00 len ident payload for an escape, else len, UInt16 bit-time delta, telegram bytes) in a loop
 * at the capture's baud rate, or at the one SetBaud sets (a DP module), starting at connect;
 * every answer is computed from the replayed telegrams. Environment:
 *   ISMON_CAPTURE  capture file (default monitor_capture.TLG beside the library)
 *   ISMON_CARD     folder that is the memory card (default $TMPDIR or /tmp, then isMonCard, created
 *                  on demand; a named folder that does not exist means no card)
 * The PB library takes DP/PA captures, the FF library FF captures (module escape 0x98/0x99, or the
 * 31.25 kbit/s time base); any other capture gives HARDWARE_MISMATCH. Telegrams are decoded for
 * DP/PA only, so the FF library answers GetState, GetStatistics and SetFilter with NOT_SUPPORTED.
 *
 * Stream blocks (GetDataPtr): a pointer to a UInt32 length (little endian) followed by that many
 * bytes, valid until the next GetDataPtr or CloseStream on that stream. Result NO_ERROR with a
 * block, NO_DATA (null) when nothing new has arrived yet, DATA_END (null) when a finite stream is
 * done.
 *  - live and flash file streams: records in the .TLG file format. A stream starts with a time
 *    base escape (0x04: 5 bytes seconds since 1970 + UInt16 divider of 12 MHz, or 0x06 module
 *    escape for PA/FF modules); a gap of 65536 bit times or more is an escape 0x01 (6 bytes, bits
 *    16..63) before the telegram; escapes 0x02 (flags), 0x03 (extension), 0x15 (marker) follow
 *    their telegram; 0x05 (no payload) marks telegrams lost because the reader fell behind.
 *  - analog stream: one unsigned byte per sample, 96 MHz / 2^divider samples per second; DP NRZ
 *    (1 and idle 192, 0 64), PA/FF Manchester (176/80, idle 128), the level lower or higher for
 *    telegrams flagged LvlL/LvlH.
 * Instances of SetFilter/SelectTrigger: 0 oscilloscope trigger, 1 recording filter, 2 start
 * trigger, 3 stop trigger. Trigger masks use the TriggerSelection.eTrigger bits.
 * ScopeControl 0 arms the oscilloscope on its trigger source, 1 resets the trigger (a record
 * waiting for its trigger, or the next one, runs without trigger).
 */
#define _GNU_SOURCE
#include <dirent.h>
#include <dlfcn.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/statvfs.h>
#include <time.h>

#ifdef ISFF
#define API(n) isFFMON_##n
#define ADDRESSES 256
#define LOWER_OK 0
#else
#define API(n) isPBMON_##n
#define ADDRESSES 127
#define LOWER_OK 1
#endif

enum { NO_ERROR, INVALID_HANDLE, INVALID_PARAMETER, ALREADY_INITIALIZED, DRIVER_ERROR, NO_FREE_RESOURCE,
       CONNECTION_FAILED, HARDWARE_MISMATCH, MORE_DATA, SYNTAX_ERROR, NO_DATA, DATA_END, FILTER_FAILURE,
       FIRMWARE_ERROR, NOT_SUPPORTED, NO_MEMORYCARD, MEMORYCARD_BUSY, MEMORYCARD_ERROR, MEMORYCARD_FULL,
       FILENAME_CONFLICT, FILE_NOT_FOUND };

/* TriggerSelection.eTrigger bits */
enum { LvlL = 1, LvlH = 2, Peak = 4, FE = 8, PE = 16, Noise = 32, BrL = 64, BrH = 128, Diag = 256,
       XchgDwn = 1024, SetPrm = 4096, Retry = 16384, TlgErr = 32768, tSynE = 65536, TlgS = 131072,
       TlgL = 262144, LErE = 524288, SDE = 1048576, SAPE = 2097152, CRCE = 4194304, EDE = 8388608,
       Flt = 16777216 };

typedef struct { uint8_t structSize, CardErrorDetail; uint32_t dwCardSize, dwVolumeSize, dwFreeSpace; } tFlashCardInfo;
typedef struct { uint8_t structSize; uint32_t dwFileSize; char strFileName[13]; } tFlashFileInfo;

typedef struct {
    uint8_t *b, *tail; uint32_t len, tlen; uint64_t t; uint32_t ev;
    int snd, da, sa_f, da_f, fc, req, tok, dx, lost, diag, dps, msac2, slot, index, dsap, ssap, lvl;
} tel_t;

typedef struct { int alt, key; uint8_t set[32]; } term_t;
typedef struct { int n; term_t *t; } filt_t;

typedef struct {
    uint8_t *buf; tel_t *tel; int n, module, mbp; uint32_t baud; uint16_t div; uint64_t period;
    struct timespec t0; uint64_t k;
    uint32_t cnt[128][4][9], cyc[128]; uint8_t lvmin[128], lvmax[128], role[ADDRESSES]; uint64_t lastdx[128];
    filt_t filt[4]; uint32_t trig[4];
    FILE *rf; char rname[13]; int rwait; uint64_t rlast; uint8_t rbase[14]; int rbaselen;
    uint8_t sdiv, depth, level, src; uint32_t sidx, tpos; int armed; uint64_t arm_t; int64_t trig_k;
} module_t;

enum { S_LIVE, S_FILE, S_ANALOG };
typedef struct { int kind; module_t *d; uint64_t k, last; uint8_t *data; long size, pos; uint8_t *blk; long blen; } strm_t;

static pthread_mutex_t mx = PTHREAD_MUTEX_INITIALIZER;
static module_t *devs[8];
static strm_t *strms[32];

static int valid_dev(void *h) { for (int i = 0; i < 8; i++) if (h && devs[i] == h) return 1; return 0; }
static int valid_strm(void *h) { for (int i = 0; i < 32; i++) if (h && strms[i] == h) return 1; return 0; }

/* ---- capture ---- */

static uint64_t dur(module_t *d, tel_t *x) { return d->mbp ? (x->len + 3) * 8 : x->len * 11; }
static tel_t *tel(module_t *d, uint64_t k) { return &d->tel[k % d->n]; }
static uint64_t T(module_t *d, uint64_t k) { return k / d->n * d->period + tel(d, k)->t; }

static uint64_t now_bits(module_t *d)
{
    struct timespec ts; clock_gettime(CLOCK_MONOTONIC, &ts);
    double s = (ts.tv_sec - d->t0.tv_sec) + (ts.tv_nsec - d->t0.tv_nsec) / 1e9;
    return (uint64_t)(s * d->baud);
}

static uint64_t find_k(module_t *d, uint64_t t)
{
    uint64_t loop = t / d->period; int i = 0;
    while (i < d->n && d->tel[i].t < t - loop * d->period) i++;
    return loop * d->n + i;
}

static int load(module_t *d, const char *path)
{
    FILE *f = fopen(path, "rb"); long size;
    if (!f) return 0;
    fseek(f, 0, SEEK_END); size = ftell(f); fseek(f, 0, SEEK_SET);
    d->buf = malloc(size + 1);
    if (fread(d->buf, 1, size, f) != (size_t)size) size = 0;
    fclose(f);
    d->tel = calloc(size / 4 + 1, sizeof(tel_t));
    int base = 0, tailopen = 0; uint64_t t = 0; long pos = 0;
    d->module = -1;
    while (pos + 3 <= size) {
        uint8_t *p = d->buf + pos;
        if (p[0] == 0) {
            if (pos + 3 + p[1] > size) break;
            if (p[2] == 4 && p[1] >= 7 && !base) {
                d->div = p[8] | p[9] << 8; base = 1;
                d->baud = d->div == 1023 ? 31250 : 12000000 / (d->div + 1);
                if (d->div == 1023) d->module = -2;
            } else if (p[2] == 6 && p[1] == 11 && !base) {
                d->module = p[8]; d->baud = 31250; base = 1;
            } else if (p[2] == 1 && p[1] == 6) {
                for (int i = 0; i < 6; i++) t += (uint64_t)p[3 + i] << ((i + 2) * 8);
                tailopen = 0;
            } else if (p[2] != 4 && p[2] != 6 && d->n > 0 && tailopen) {
                tel_t *x = &d->tel[d->n - 1];
                if (!x->tail) x->tail = p;
                x->tlen += 3 + p[1];
            }
            pos += 3 + p[1];
        } else {
            if (pos + 3 + p[0] > size) break;
            t += p[1] | p[2] << 8;
            tel_t *x = &d->tel[d->n++];
            x->b = p + 3; x->len = p[0]; x->t = t; tailopen = 1;
            pos += 3 + p[0];
        }
    }
    if (!base || d->n == 0) return 0;
    d->mbp = d->baud == 31250;
    uint64_t t0 = d->tel[0].t;
    for (int i = 0; i < d->n; i++) d->tel[i].t -= t0;
    d->period = t;
    tel_t *last = &d->tel[d->n - 1];
    if (d->period < last->t + dur(d, last) + 33) d->period = last->t + dur(d, last) + 33;
    return 1;
}

static uint32_t flags_of(tel_t *x)
{
    uint32_t fl = 0;
    for (uint32_t o = 0; o + 3 <= x->tlen; o += 3 + x->tail[o + 1])
        if (x->tail[o + 2] == 2 && x->tail[o + 1] == 4) fl |= x->tail[o + 3];
    return fl;
}

/* Decodes every telegram of the capture once: who sent it, what it is, which errors it shows. */
static void analyse(module_t *d)
{
    for (int i = 0; i < d->n; i++) {
        tel_t *x = &d->tel[i];
        x->ev = flags_of(x);
        x->lvl = x->ev & LvlL ? 20 : x->ev & LvlH ? 120 : d->mbp ? 48 : 64;
        x->snd = x->da = x->sa_f = x->da_f = x->fc = x->dsap = x->ssap = x->dps = x->msac2 = x->slot = x->index = -1;
#ifndef ISFF
        static const int dpsap[] = { 62, 61, 60, 59, 58, 57, 56, 55 };
        tel_t *prev = &d->tel[(i + d->n - 1) % d->n];
        uint8_t *b = x->b; int n = x->len, exp = 0, h = 1;
        switch (b[0]) {
        case 0x10: exp = 6; break;
        case 0x68: h = 4;
            if (n < 4) { exp = 4; break; }
            exp = b[1] + 6;
            if (b[1] != b[2]) x->ev |= LErE;
            if (b[3] != 0x68) x->ev |= SDE;
            break;
        case 0xA2: exp = 14; break;
        case 0xDC: exp = 3; break;
        case 0xE5: exp = 1; break;
        default: x->ev |= TlgErr;
        }
        if (exp && n < exp) x->ev |= TlgS;
        if (exp && n > exp) x->ev |= TlgL;
        if (exp > 3 && n == exp) {
            int sum = 0;
            for (int j = h; j < n - 2; j++) sum += b[j];
            if ((sum & 0xFF) != b[n - 2]) x->ev |= CRCE;
            if (b[n - 1] != 0x16) x->ev |= EDE;
        }
        if (b[0] == 0xDC && n >= 3) {
            x->da_f = b[1] & 0x7F; x->snd = x->sa_f = b[2] & 0x7F; x->req = x->tok = 1;
        } else if ((b[0] == 0x10 || b[0] == 0x68 || b[0] == 0xA2) && n >= h + 3) {
            int dul = (n < exp ? n : exp) - h - 5, ext = (b[h] >> 7) + (b[h + 1] >> 7);
            uint8_t *du = b + h + 3;
            x->da_f = b[h] & 0x7F; x->snd = x->sa_f = b[h + 1] & 0x7F; x->fc = b[h + 2]; x->req = (x->fc & 0x40) != 0;
            if (dul < ext) x->ev |= SAPE;
            else {
                if (b[h] & 0x80) x->dsap = du[0];
                if (b[h + 1] & 0x80) x->ssap = du[b[h] >> 7];
                du += ext; dul -= ext;
            }
            int code = x->fc & 0x0F, sap = x->req ? x->dsap : x->ssap;
            if (x->req) {
                x->da = x->da_f;
                x->dx = !ext && (code == 0x0C || code == 0x0D) && x->da != 127;
                if (x->dsap == 60) { x->ev |= Diag; x->diag = 1; }
                if (x->dsap == 61) x->ev |= SetPrm;
            }
            if (!ext && (x->dx || (!x->req && (code == 8 || code == 0x0A)))) x->dps = 0;
            for (int j = 0; j < 8; j++) if (sap == dpsap[j]) x->dps = j + 1;
            if (sap >= 0 && sap <= 49) {
                static const int fn[][2] = { {0x57, 1}, {0x57, 0}, {0x5E, 1}, {0x5E, 0}, {0xDE, 0}, {0x5F, 1}, {0x5F, 0},
                    {0xDF, 0}, {0x51, 1}, {0x51, 0}, {0xD1, 0}, {0x58, 1}, {0x48, 1}, {0x48, 0} };
                if (dul <= 0) x->msac2 = x->req ? 14 : -1;
                else for (int j = 0; j < 14; j++) if (du[0] == fn[j][0] && x->req == fn[j][1]) x->msac2 = j;
                if (x->msac2 >= 2 && x->msac2 <= 10 && dul >= 3) { x->slot = du[1]; x->index = du[2]; }
            }
        } else if (b[0] == 0xE5 && prev->req && !prev->tok) x->snd = prev->da;
        uint64_t gap = (i ? x->t : d->period) - prev->t;
        if (!d->mbp && x->req && gap < dur(d, prev) + 33) x->ev |= tSynE;
        if (x->ev & (TlgS | TlgL | LErE | SDE | SAPE | CRCE | EDE | tSynE)) x->ev |= TlgErr;
#endif
    }
    tel_t *lastreq = NULL;
    for (int r = 0; r < 2; r++)
        for (int i = 0; i < d->n; i++) {
            tel_t *x = &d->tel[i], *next = &d->tel[(i + 1) % d->n];
            if (!x->req || x->tok) continue;
            if (r && lastreq && lastreq->len == x->len && !memcmp(lastreq->b, x->b, x->len)) x->ev |= Retry;
            lastreq = x;
            int code = x->fc & 0x0F;
            if (r && x->da != 127 && (code == 9 || code == 0x0C || code == 0x0D) && next->req) {
                x->lost = 1;
                if (x->dx) x->ev |= XchgDwn;
            }
        }
}

/* ---- filter ---- */

enum { K_SA, K_DA, K_SD, K_FC, K_LE, K_LER, K_DSAP, K_SSAP, K_DPS, K_MSAC2, K_SLOT, K_INDEX };
static const char *keys[] = { "SA", "DA", "SD", "FC", "LE", "LER", "DSAP", "SSAP", "DP_SERVICE", "MSAC2", "Slot", "Index" };
typedef struct { const char *s; int v; } name_t;
static const name_t sdn[] = { {"SD1", 0x10}, {"SD2", 0x68}, {"SD3", 0xA2}, {"SD4", 0xDC}, {"SC", 0xE5}, {0, 0} };
static const name_t fcn[] = { {"FDL_STATUS.req", 9}, {"SRD_LO.req", 0xC}, {"SRD_HI.req", 0xD}, {"SDN_LO.req", 4},
    {"SDN_HI.req", 6}, {"LSAP_STATUS.req", 0xF}, {"ACK.pos", 0}, {"ACK.neg", 1}, {"ACK.neg(RR)", 2}, {"ACK.neg(RS)", 3}, {0, 0} };
static const name_t sapn[] = { {"NIL", 0}, {"Set_Slave_Add", 55}, {"Rd_Inp", 56}, {"Rd_Outp", 57}, {"Global_Control", 58},
    {"Get_Cfg", 59}, {"Slave_Diagnosis", 60}, {"Set_Prm", 61}, {"Chk_Cfg", 62}, {0, 0} };
static const name_t dpsn[] = { {"Data_Exchange", 0}, {"Chk_Cfg", 1}, {"Set_Prm", 2}, {"Slave_Diagnosis", 3}, {"Get_Cfg", 4},
    {"Global_Control", 5}, {"Rd_Outp", 6}, {"Rd_Inp", 7}, {"Set_Slave_Add", 8}, {0, 0} };
static const name_t msn[] = { {"INIT.req", 0}, {"INIT.res", 1}, {"RD.req", 2}, {"RD.res", 3}, {"RD.err", 4}, {"WR.req", 5},
    {"WR.res", 6}, {"WR.err", 7}, {"DT.req", 8}, {"DT.res", 9}, {"DT.err", 10}, {"ABORT.req", 11}, {"IDLE.req", 12},
    {"IDLE.res", 13}, {"POLL.req", 14}, {0, 0} };

static int word(const char *s, int i) { int j = i; while (s[j] && !strchr(" \t&#=[],", s[j])) j++; return j - i; }
static int skip(const char *s, int i) { while (s[i] == ' ' || s[i] == '\t') i++; return i; }

/* Parses "KEY=value & KEY=[v,v] # ..." (FilterData.GetFilterString); returns -1 or the error position. */
static int parse(filt_t *f, const char *s)
{
    const name_t *tabs[] = { 0, 0, sdn, fcn, 0, 0, sapn, sapn, dpsn, msn, 0, 0 };
    int i = skip(s, 0), alt = 0;
    f->n = 0; free(f->t); f->t = NULL;
    if (!s[i]) return -1;
    for (;;) {
        int l = word(s, i), key = -1;
        for (int k = 0; k < 12; k++) if ((int)strlen(keys[k]) == l && !strncmp(s + i, keys[k], l)) key = k;
        if (key < 0) return i;
        f->t = realloc(f->t, (f->n + 1) * sizeof(term_t));
        term_t *t = &f->t[f->n++];
        memset(t, 0, sizeof *t); t->alt = alt; t->key = key;
        i = skip(s, i + l);
        if (key != K_LER) {
            if (s[i] != '=') return i;
            i = skip(s, i + 1);
            int list = s[i] == '[';
            if (list) i = skip(s, i + 1);
            for (;;) {
                char *e; long v; l = word(s, i);
                if (!l) return i;
                v = strtol(s + i, &e, 0);
                if (e != s + i + l) {
                    v = -1;
                    for (const name_t *nm = tabs[key]; nm && nm->s; nm++)
                        if ((int)strlen(nm->s) == l && !strncmp(s + i, nm->s, l)) v = nm->v;
                }
                if (v < 0 || v > 255) return i;
                t->set[v >> 3] |= 1 << (v & 7);
                i = skip(s, i + l);
                if (!list) break;
                if (s[i] == ']') { i = skip(s, i + 1); break; }
                if (s[i] != ',') return i;
                i = skip(s, i + 1);
            }
        }
        if (!s[i]) return -1;
        if (s[i] == '#') alt++;
        else if (s[i] != '&') return i;
        i = skip(s, i + 1);
    }
}

static int in(term_t *t, int v) { return v >= 0 && v < 256 && (t->set[v >> 3] >> (v & 7) & 1); }

static int term_ok(term_t *t, tel_t *x)
{
    switch (t->key) {
    case K_SA: return in(t, x->sa_f);
    case K_DA: return in(t, x->da_f);
    case K_SD: return in(t, x->b[0]);
    case K_FC: return x->fc >= 0 && in(t, x->fc & 0x0F) && (x->req || (x->fc & 0x0F) <= 3);
    case K_LE: return x->b[0] == 0x68 && x->len > 2 && in(t, x->b[1]);
    case K_LER: return x->b[0] == 0x68 && x->len > 2 && x->b[1] != x->b[2];
    case K_DSAP: return in(t, x->dsap) || (x->fc >= 0 && x->dsap < 0 && in(t, 0));
    case K_SSAP: return in(t, x->ssap) || (x->fc >= 0 && x->ssap < 0 && in(t, 0));
    case K_DPS: return in(t, x->dps);
    case K_MSAC2: return in(t, x->msac2);
    case K_SLOT: return in(t, x->slot);
    default: return in(t, x->index);
    }
}

/* An empty filter lets everything through. */
static int match(filt_t *f, tel_t *x)
{
    if (!f->n) return 1;
    for (int i = 0; i < f->n;) {
        int alt = f->t[i].alt, ok = 1;
        for (; i < f->n && f->t[i].alt == alt; i++) ok = ok && term_ok(&f->t[i], x);
        if (ok) return 1;
    }
    return 0;
}

/* ---- record writer ---- */

typedef struct { uint8_t *p; long n, cap; } out_t;
static void put(out_t *o, const void *p, long n)
{
    if (o->n + n > o->cap) { o->cap = (o->n + n) * 2 + 256; o->p = realloc(o->p, o->cap); }
    memcpy(o->p + o->n, p, n); o->n += n;
}

/* Time base escape for the wall clock now; returns the bit time of that whole second. */
static uint64_t put_base(out_t *o, module_t *d)
{
    struct timespec w; clock_gettime(CLOCK_REALTIME, &w);
    uint8_t r[14] = { 0, 7, 4 };
    for (int i = 0; i < 5; i++) r[3 + i] = (uint64_t)w.tv_sec >> (8 * i);
    if (d->module >= 0) { r[1] = 11; r[2] = 6; r[8] = d->module; memset(r + 9, 0, 5); put(o, r, 14); }
    else { r[8] = d->div; r[9] = d->div >> 8; put(o, r, 10); }
    uint64_t now = now_bits(d), back = (uint64_t)(w.tv_nsec / 1e9 * d->baud);
    return now > back ? now - back : 0;
}

static void put_tel(out_t *o, module_t *d, uint64_t k, uint64_t *last)
{
    tel_t *x = tel(d, k); uint64_t gap = T(d, k) > *last ? T(d, k) - *last : 0;
    uint8_t r[9] = { 0, 6, 1 };
    *last = T(d, k);
    if (gap >> 16) { for (int i = 0; i < 6; i++) r[3 + i] = gap >> (16 + 8 * i); put(o, r, 9); }
    r[0] = x->len; r[1] = gap; r[2] = gap >> 8;
    put(o, r, 3); put(o, x->b, x->len);
    if (x->tlen) put(o, x->tail, x->tlen);
}

/* ---- the running module ---- */

static void count(module_t *d, int a, int layer, int idx)
{
    if (a >= 0 && a < 127) d->cnt[a][layer][idx]++;
    d->cnt[127][layer][idx]++;
}

static void process(module_t *d, uint64_t k)
{
    static const struct { uint32_t bit; int layer, idx; } map[] = { {LvlL, 0, 0}, {LvlH, 0, 1}, {Peak, 0, 2}, {Noise, 0, 3},
        {BrL, 0, 4}, {BrH, 0, 5}, {PE, 1, 0}, {FE, 1, 1}, {TlgS, 2, 0}, {TlgL, 2, 1}, {CRCE, 2, 2}, {EDE, 2, 3},
        {SDE, 2, 4}, {LErE, 2, 5}, {tSynE, 2, 6}, {SAPE, 2, 7} };
    tel_t *x = tel(d, k); int s = x->snd, a = x->da; uint64_t t = T(d, k);
    if (s >= 0 && s < ADDRESSES) d->role[s] |= x->req ? 0x80 : 0x01;
    for (int i = 0; i < 16; i++) if (x->ev & map[i].bit) count(d, s, map[i].layer, map[i].idx);
    if (x->ev & Retry) count(d, a, 2, 8);
    if (x->lost && x->dx) count(d, a, 3, 0);
    if (x->diag) count(d, a, 3, 1);
    if (x->dx && !(x->ev & Retry) && a >= 0 && a < 127) {
        if (d->lastdx[a]) d->cyc[a] = (t - d->lastdx[a]) * 10000 / d->baud;
        d->lastdx[a] = t;
    }
    for (int i = 0; s >= 0 && s < 127 && i < 2; i++) {
        int j = i ? 127 : s;
        if (!d->lvmax[j] || x->lvl < d->lvmin[j]) d->lvmin[j] = x->lvl;
        if (x->lvl > d->lvmax[j]) d->lvmax[j] = x->lvl;
    }
    uint32_t ev = x->ev & 0x00FFFFFF;
    if (d->rf) {
        if (d->rwait && (!(d->trig[2] & 0x01FFFFFF) || (ev & d->trig[2]) || (d->trig[2] & 0x01000000 && match(&d->filt[2], x))))
            d->rwait = 0;
        if (!d->rwait) {
            if (match(&d->filt[1], x)) {
                out_t o = { 0 };
                put(&o, d->rbase, d->rbaselen); d->rbaselen = 0;
                put_tel(&o, d, k, &d->rlast);
                fwrite(o.p, 1, o.n, d->rf); free(o.p);
            }
            if ((ev & d->trig[3]) || (d->trig[3] & 0x02000000 && match(&d->filt[3], x))) { fclose(d->rf); d->rf = NULL; }
        }
    }
    if (d->armed && d->trig_k < 0 && t >= d->arm_t &&
        (d->src == 4 ? match(&d->filt[0], x) : d->src == 5 ? (ev & d->trig[0]) != 0 : d->src == 2 ? (ev & Peak) != 0 : 1))
        d->trig_k = k;
}

static void advance(module_t *d)
{
    uint64_t now = now_bits(d);
    while (T(d, d->k) + dur(d, tel(d, d->k)) <= now) process(d, d->k++);
}

static const char *card(char *buf, int create)
{
    const char *c = getenv("ISMON_CARD");
    if (c && *c) return c;
    const char *tmp = getenv("TMPDIR");
    snprintf(buf, 4096, "%s/isMonCard", tmp && *tmp ? tmp : "/tmp");
    if (create) mkdir(buf, 0777);
    return buf;
}

/* power-up sample rate 750 kHz (divider 7, the oscilloscope control's default), or about 8 samples
   per bit where that gives fewer than 4 */
static void sample_rate(module_t *d)
{
    d->sdiv = 96e6 / (128.0 * d->baud) >= 4 ? 7 : 0;
    while (d->sdiv < 7 && 96e6 / ((1 << (d->sdiv + 1)) * (double)d->baud) >= 8) d->sdiv++;
}

static void *lib_anchor(void) { return (void *)&lib_anchor; }

/* ---- exported functions ---- */

void *API(Connect2Hardware)(const char *sHardware, uint32_t *dwError)
{
    char def[4096]; Dl_info info; const char *path = getenv("ISMON_CAPTURE");
    int slot = -1;
    (void)sHardware;
    if (!path || !*path) {
        dladdr(lib_anchor(), &info);
        snprintf(def, sizeof def, "%s", info.dli_fname);
        char *sl = strrchr(def, '/');
        snprintf(sl ? sl + 1 : def, sizeof def - (sl ? sl + 1 - def : 0), "monitor_capture.TLG");
        path = def;
    }
    pthread_mutex_lock(&mx);
    for (int i = 7; i >= 0; i--) if (!devs[i]) slot = i;
    module_t *d = calloc(1, sizeof(module_t));
    uint32_t err = slot < 0 ? NO_FREE_RESOURCE : load(d, path) ? NO_ERROR : CONNECTION_FAILED;
#ifdef ISFF
    int ok = d->module == 0x98 || d->module == 0x99 || d->module == -2;
#else
    int ok = d->module < 0 || (d->module >= 0x70 && d->module <= 0x74) || d->module == 0x88 || d->module == 0x90 || d->module == 0x91;
#endif
    if (!err && !ok) err = HARDWARE_MISMATCH;
    if (err) { free(d->buf); free(d->tel); free(d); d = NULL; }
    else {
        analyse(d);
        clock_gettime(CLOCK_MONOTONIC, &d->t0);
        d->depth = 1; d->level = 128; d->trig_k = -1;
        sample_rate(d);
        devs[slot] = d;
    }
    if (dwError) *dwError = err;
    pthread_mutex_unlock(&mx);
    return d;
}

static void close_stream(strm_t *s)
{
    for (int i = 0; i < 32; i++) if (strms[i] == s) strms[i] = NULL;
    free(s->data); free(s->blk); free(s);
}

uint32_t API(Disconnect)(void *h)
{
    pthread_mutex_lock(&mx);
    if (!valid_dev(h)) { pthread_mutex_unlock(&mx); return INVALID_HANDLE; }
    module_t *d = h;
    for (int i = 0; i < 32; i++) if (strms[i] && strms[i]->d == d) close_stream(strms[i]);
    for (int i = 0; i < 8; i++) if (devs[i] == d) devs[i] = NULL;
    if (d->rf) { advance(d); fclose(d->rf); }
    for (int i = 0; i < 4; i++) free(d->filt[i].t);
    free(d->buf); free(d->tel); free(d);
    pthread_mutex_unlock(&mx);
    return NO_ERROR;
}

#define DEV(h) module_t *d = h; pthread_mutex_lock(&mx); if (!valid_dev(h)) { pthread_mutex_unlock(&mx); return INVALID_HANDLE; } advance(d)
#define RET(r) do { uint32_t r_ = (r); pthread_mutex_unlock(&mx); return r_; } while (0)

#ifndef ISFF
/* A DP module listens at the rate it is set to (0 = 9.6 kbit/s .. 9 = 12 Mbit/s), so the bus of the
   capture goes on at that rate from the bit time it has reached; a PA module keeps 31.25 kbit/s. */
uint32_t API(SetBaud)(void *h, uint8_t baudrate)
{
    static const uint32_t rate[] = { 9600, 19200, 45450, 93750, 187500, 500000, 1500000, 3000000, 6000000, 12000000 };
    struct timespec ts;
    DEV(h);
    if (baudrate >= sizeof rate / sizeof *rate) RET(INVALID_PARAMETER);
    if (!d->mbp) {
        uint64_t now = now_bits(d);
        d->div = 12000000 / rate[baudrate] - 1;
        d->baud = 12000000 / (d->div + 1);
        clock_gettime(CLOCK_MONOTONIC, &ts);
        d->t0.tv_sec = ts.tv_sec - now / d->baud;
        d->t0.tv_nsec = ts.tv_nsec - (long)((now % d->baud) * 1e9 / d->baud);
        sample_rate(d);
    }
    RET(NO_ERROR);
}
/* A single monitor module, no repeater: there are no channels to list. */
uint32_t API(GetChannelList)(void *h, uint8_t *ptr) { (void)ptr; DEV(h); RET(NOT_SUPPORTED); }
#else
uint32_t API(LockHardware)(void *h, const char *key) { (void)key; DEV(h); RET(NOT_SUPPORTED); }
uint32_t API(UnlockHardware)(void *h, const char *key) { (void)key; DEV(h); RET(NOT_SUPPORTED); }
void *API(GetLocalFileData)(const char *name, uint32_t *pErr) { (void)name; if (pErr) *pErr = NOT_SUPPORTED; return NULL; }
#endif

uint32_t API(SetFilter)(void *h, uint8_t instanz, const char *pStrFilter, uint32_t *pErrorPos)
{
    DEV(h);
#ifdef ISFF
    (void)instanz; (void)pStrFilter; (void)pErrorPos;
    RET(NOT_SUPPORTED);
#else
    if (instanz > 3) RET(INVALID_PARAMETER);
    filt_t f = { 0 };
    int pos = parse(&f, pStrFilter ? pStrFilter : "");
    if (pErrorPos) *pErrorPos = pos < 0 ? 0 : pos;
    if (pos >= 0) { free(f.t); RET(SYNTAX_ERROR); }
    free(d->filt[instanz].t);
    d->filt[instanz] = f;
    RET(NO_ERROR);
#endif
}

uint32_t API(SelectTrigger)(void *h, uint8_t instanz, uint32_t dwTrigger)
{
    DEV(h);
    if (instanz > 3) RET(INVALID_PARAMETER);
    d->trig[instanz] = dwTrigger;
    RET(NO_ERROR);
}

uint32_t API(ScopeSetup)(void *h, uint8_t property, uint8_t *p)
{
    DEV(h);
    if (!p) RET(INVALID_PARAMETER);
    uint32_t v = p[0] | (property == 3 || property == 5 ? p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24 : 0);
    switch (property) {
    case 1: if (v > 15) RET(INVALID_PARAMETER); d->sdiv = v; break;
    case 2: if (v < 1 || v > 16) RET(INVALID_PARAMETER); d->depth = v; break;
    case 3: d->sidx = v; break;
    case 4: d->level = v; break;
    case 5: d->tpos = v; break;
    case 6: d->src = v; break;
    default: RET(INVALID_PARAMETER);
    }
    RET(NO_ERROR);
}

/* 0 arms the scope (it triggers on the next telegram meeting the trigger source), 1 resets the
   trigger: the source is cleared and the scope armed, so the record runs without trigger. */
uint32_t API(ScopeControl)(void *h, uint8_t action)
{
    DEV(h);
    if (action > 1) RET(INVALID_PARAMETER);
    d->armed = 1; d->arm_t = now_bits(d); d->trig_k = -1;
    if (action) d->src = 0;
    RET(NO_ERROR);
}

uint32_t API(GetFlashcardInfo)(void *h, uint32_t reserved, tFlashCardInfo *p)
{
    char buf[4096]; struct statvfs s;
    (void)reserved;
    DEV(h);
    if (!p) RET(INVALID_PARAMETER);
    if (statvfs(card(buf, 1), &s)) RET(NO_MEMORYCARD);
    uint64_t size = (uint64_t)s.f_blocks * s.f_frsize, fr = (uint64_t)s.f_bavail * s.f_frsize;
    p->structSize = sizeof *p; p->CardErrorDetail = 0;
    p->dwCardSize = p->dwVolumeSize = size > 0xFFFFFFFFu ? 0xFFFFFFFFu : size;
    p->dwFreeSpace = fr > 0xFFFFFFFFu ? 0xFFFFFFFFu : fr;
    RET(NO_ERROR);
}

static int card_file(const struct dirent *e) { return e->d_type == DT_REG && strlen(e->d_name) <= 12; }

uint32_t API(EnumFlashFiles)(void *h, uint32_t ix, tFlashFileInfo *p)
{
    char buf[4096], path[8200]; struct dirent **list; struct stat st;
    DEV(h);
    if (!p) RET(INVALID_PARAMETER);
    if (d->rf) fflush(d->rf);
    const char *c = card(buf, 1);
    int n = scandir(c, &list, card_file, alphasort);
    if (n < 0) RET(NO_MEMORYCARD);
    uint32_t r = ix < (uint32_t)n ? NO_ERROR : DATA_END;
    if (!r) {
        snprintf(path, sizeof path, "%s/%s", c, list[ix]->d_name);
        p->structSize = sizeof *p;
        p->dwFileSize = stat(path, &st) ? 0 : st.st_size;
        snprintf(p->strFileName, 13, "%.12s", list[ix]->d_name);
    }
    for (int i = 0; i < n; i++) free(list[i]);
    free(list);
    RET(r);
}

/* The replayed stream goes into the named file on the card, filtered by instance 1, from the start
   trigger (instance 2) to the stop trigger (instance 3) or StopRecording; the file stays empty until its
   first telegram. Names are 8.3; the FF library takes upper case letters only (isFFmonAPI.cs). */
uint32_t API(StartRecording)(void *h, const char *name, uint8_t bReserved, void *pContext, uint32_t dwContext)
{
    char buf[4096], path[8200]; struct stat st; int base = 0, ext = -1, i = 0;
    (void)bReserved; (void)pContext; (void)dwContext;
    DEV(h);
    if (!name) RET(INVALID_PARAMETER);
    for (; name[i]; i++) {
        if (name[i] == '.' && ext < 0) { ext = 0; continue; }
        if (!((name[i] >= 'A' && name[i] <= 'Z') || (LOWER_OK && name[i] >= 'a' && name[i] <= 'z') || (name[i] >= '0' && name[i] <= '9') || name[i] == '_')) break;
        if (ext < 0) base++; else ext++;
    }
    if (name[i] || base < 1 || base > 8 || ext > 3 || ext == 0) RET(FILENAME_CONFLICT);
    if (d->rf) RET(MEMORYCARD_BUSY);
    const char *c = card(buf, 1);
    if (stat(c, &st)) RET(NO_MEMORYCARD);
    snprintf(path, sizeof path, "%s/%s", c, name);
    if (!stat(path, &st)) RET(FILENAME_CONFLICT);
    if (!(d->rf = fopen(path, "wb"))) RET(MEMORYCARD_ERROR);
    out_t o = { 0 };
    d->rlast = put_base(&o, d);
    memcpy(d->rbase, o.p, o.n); d->rbaselen = o.n; free(o.p);
    snprintf(d->rname, 13, "%s", name);
    d->rwait = 1;
    RET(NO_ERROR);
}

uint32_t API(StopRecording)(void *h)
{
    DEV(h);
    if (d->rf) { fclose(d->rf); d->rf = NULL; }
    RET(NO_ERROR);
}

/* The module keeps no event log of its own. */
uint32_t API(InitializeEventlog)(void *h, void *id, uint8_t len) { (void)id; (void)len; DEV(h); RET(NOT_SUPPORTED); }
uint32_t API(AddStatisticsEventDef)(void *h, uint8_t v, uint8_t a, uint8_t op, void *ref) { (void)v; (void)a; (void)op; (void)ref; DEV(h); RET(NOT_SUPPORTED); }
uint32_t API(StartEventlog)(void *h, uint16_t rate, uint16_t size) { (void)rate; (void)size; DEV(h); RET(NOT_SUPPORTED); }
uint32_t API(StopEventlog)(void *h) { DEV(h); RET(NOT_SUPPORTED); }

static void *new_stream(module_t *d, int kind, uint32_t *pErr)
{
    for (int i = 0; i < 32; i++)
        if (!strms[i]) {
            strm_t *s = calloc(1, sizeof(strm_t));
            s->kind = kind; s->d = d;
            if (pErr) *pErr = NO_ERROR;
            return strms[i] = s;
        }
    if (pErr) *pErr = NO_FREE_RESOURCE;
    return NULL;
}

#define DEVP(h) module_t *d = h; pthread_mutex_lock(&mx); \
    if (!valid_dev(h)) { if (pErr) *pErr = INVALID_HANDLE; pthread_mutex_unlock(&mx); return NULL; } advance(d)

void *API(GetLiveProtocolData)(void *h, uint32_t *pErr)
{
    DEVP(h);
    strm_t *s = new_stream(d, S_LIVE, pErr);
    if (s) {
        out_t o = { 0 };
        s->last = put_base(&o, d);
        s->data = o.p; s->size = o.n;
        s->k = find_k(d, now_bits(d));
    }
    pthread_mutex_unlock(&mx);
    return s;
}

void *API(GetFlashFileData)(void *h, const char *name, uint32_t *pErr)
{
    char buf[4096], path[8200]; struct stat st; strm_t *s = NULL;
    DEVP(h);
    const char *c = card(buf, 1);
    snprintf(path, sizeof path, "%s/%s", c, name ? name : "");
    FILE *f = NULL;
    uint32_t err = stat(c, &st) ? NO_MEMORYCARD : !name || !*name || !(f = fopen(path, "rb")) ? FILE_NOT_FOUND
        : d->rf && !strcmp(d->rname, name) ? MEMORYCARD_BUSY : NO_ERROR;
    if (!err && (s = new_stream(d, S_FILE, &err))) {
        fseek(f, 0, SEEK_END); s->size = ftell(f); fseek(f, 0, SEEK_SET);
        s->data = malloc(s->size + 1);
        if (fread(s->data, 1, s->size, f) != (size_t)s->size) s->size = 0;
    }
    if (f) fclose(f);
    if (pErr) *pErr = err;
    pthread_mutex_unlock(&mx);
    return s;
}

void *API(GetAnalogData)(void *h, uint32_t *pErr)
{
    DEVP(h);
    if (!d->armed) { d->armed = 1; d->arm_t = now_bits(d); d->trig_k = -1; }
    strm_t *s = new_stream(d, S_ANALOG, pErr);
    pthread_mutex_unlock(&mx);
    return s;
}

void *API(GetEventLog)(void *h, uint32_t *pErr)
{
    DEVP(h);
    if (pErr) *pErr = NOT_SUPPORTED;
    pthread_mutex_unlock(&mx);
    return NULL;
}

uint32_t API(CloseStream)(void *hStream)
{
    pthread_mutex_lock(&mx);
    if (!valid_strm(hStream)) RET(INVALID_HANDLE);
    close_stream(hStream);
    RET(NO_ERROR);
}

static int sample(module_t *d, tel_t *x, double off)
{
    static const char sd[] = "1PM10MP0", ed[] = "1PMPM101";
    int j = (int)off, amp = x->lvl > 127 ? 127 : x->lvl;
    if (!d->mbp) {
        int bp = j % 11, v = x->b[j / 11], bit;
        bit = bp == 0 ? 0 : bp <= 8 ? v >> (bp - 1) & 1 : bp == 9 ? __builtin_popcount(v) & 1 : 1;
        return bit ? 128 + amp : 128 - amp;
    }
    int o = j / 8, bp = j % 8, second = off - j >= 0.5;
    char sym = o == 0 ? (bp & 1 ? '0' : '1') : o == 1 ? sd[bp] : o == (int)x->len + 2 ? ed[bp]
        : (x->b[o - 2] >> (7 - bp) & 1) + '0';
    int high = sym == 'P' || (sym == '1' && !second) || (sym == '0' && second);
    return high ? 128 + amp : 128 - amp;
}

void *API(GetDataPtr)(void *hStream, uint32_t *pResult)
{
    uint32_t r = NO_ERROR;
    out_t o = { 0 };
    pthread_mutex_lock(&mx);
    if (!valid_strm(hStream)) { if (pResult) *pResult = INVALID_HANDLE; pthread_mutex_unlock(&mx); return NULL; }
    strm_t *s = hStream; module_t *d = s->d;
    advance(d);
    put(&o, &r, 4);
    if (s->kind == S_LIVE) {
        uint64_t now = now_bits(d);
        if (s->pos < s->size) { put(&o, s->data, s->size); s->pos = s->size; }
        if (now > T(d, s->k) + 2 * (uint64_t)d->baud) {
            static const uint8_t lost[3] = { 0, 0, 5 };
            put(&o, lost, 3);
            s->k = find_k(d, now - d->baud / 10);
        }
        while (o.n < 60000 && T(d, s->k) + dur(d, tel(d, s->k)) <= now) put_tel(&o, d, s->k++, &s->last);
        if (o.n == 4) r = NO_DATA;
    } else if (s->kind == S_FILE) {
        long end = s->pos;
        while (end < s->size && end + 3 <= s->size) {
            long len = 3 + (s->data[end] ? s->data[end] : s->data[end + 1]);
            if (end + len > s->size || (end - s->pos + len > 32768 && end > s->pos)) break;
            end += len;
        }
        if (end == s->pos) r = DATA_END;
        else { put(&o, s->data + s->pos, end - s->pos); s->pos = end; }
    } else {
        double bps = d->baud * (double)(1 << d->sdiv) / 96e6;
        long span = d->depth * 65536L;
        if (!s->data && d->trig_k >= 0) {
            double t0 = (double)T(d, d->trig_k) - d->tpos * bps;
            if (now_bits(d) >= t0 + span * bps) {
                uint64_t k = d->trig_k;
                while (k > 0 && T(d, k - 1) + dur(d, tel(d, k - 1)) > t0) k--;
                s->data = malloc(span); s->size = span; s->pos = d->sidx < (uint32_t)span ? d->sidx : span;
                for (long i = 0; i < span; i++) {
                    double x = t0 + i * bps;
                    while (x >= 0 && T(d, k) + dur(d, tel(d, k)) <= x) k++;
                    s->data[i] = x >= 0 && T(d, k) <= x ? sample(d, tel(d, k), x - T(d, k)) : d->mbp ? 128 : 192;
                }
            }
        }
        if (!s->data) r = NO_DATA;
        else if (s->pos >= s->size) { r = DATA_END; d->armed = 0; }
        else {
            long n = s->size - s->pos > 65536 ? 65536 : s->size - s->pos;
            put(&o, s->data + s->pos, n); s->pos += n;
        }
    }
    uint32_t len = o.n - 4;
    memcpy(o.p, &len, 4);
    free(s->blk);
    s->blk = r ? NULL : o.p;
    if (r) free(o.p);
    if (pResult) *pResult = r;
    pthread_mutex_unlock(&mx);
    return s->blk;
}

uint32_t API(ResetStatistics)(void *h)
{
    DEV(h);
    memset(d->cnt, 0, sizeof d->cnt); memset(d->cyc, 0, sizeof d->cyc); memset(d->lastdx, 0, sizeof d->lastdx);
    memset(d->lvmin, 0, sizeof d->lvmin); memset(d->lvmax, 0, sizeof d->lvmax);
    RET(NO_ERROR);
}

/* Layout Status.HandleStatisticDataPB reads: counters little endian, 16 bit per address and 32 bit
   for the segment (address 127); layer 3 per address adds the slave cycle time in 100 us. */
uint32_t API(GetStatistics)(void *h, uint8_t select, uint8_t address, uint8_t *pData, uint16_t *pDataSize)
{
    DEV(h);
#ifdef ISFF
    (void)select; (void)address; (void)pData; (void)pDataSize;
    RET(NOT_SUPPORTED);
#else
    static const int ncnt[] = { 6, 2, 9, 2, 0 };
    if (select > 4 || address > 127 || !pData) RET(INVALID_PARAMETER);
    int w = address == 127 ? 4 : 2, n = 0;
    memset(pData, 0, 256);
    for (int i = 0; i < ncnt[select]; i++, n += w)
        for (int b = 0; b < w; b++) pData[n + b] = d->cnt[address][select][i] >> (8 * b);
    if (select == 0) { pData[n++] = d->lvmin[address]; pData[n++] = d->lvmax[address]; pData[n++] = 0; }
    if (select == 3 && w == 2) { pData[n++] = d->cyc[address]; pData[n++] = d->cyc[address] >> 8; }
    if (pDataSize) *pDataSize = n;
    RET(NO_ERROR);
#endif
}

/* One byte per address: 0x80 | severity for a station that sent requests or the token, severity
   alone for one that answered, 0 for one not heard. Severity 1 ok, 2 when the address has error
   counts in the selected layer since the last reset. */
uint32_t API(GetState)(void *h, uint8_t select, uint8_t *ptr)
{
    DEV(h);
#ifdef ISFF
    (void)select; (void)ptr;
    RET(NOT_SUPPORTED);
#else
    if (select > 4 || !ptr) RET(INVALID_PARAMETER);
    for (int a = 0; a < ADDRESSES; a++) {
        int sev = 1;
        for (int i = 0; select < 4 && i < 9; i++) if (d->cnt[a][select][i]) sev = 2;
        ptr[a] = d->role[a] & 0x80 ? 0x80 | sev : d->role[a] ? sev : 0;
    }
    RET(NO_ERROR);
#endif
}
