/*
 * coredll.c - a STAND-IN, not the real thing.
 *
 * It replaces two things this machine does not have:
 *   1. the Windows CE kernel library "coredll.dll", of which it offers only the serial-port calls
 *      that LanmeTix/src/_internal/serialmodule/Serial.cs makes (Mono loads this file as
 *      libcoredll.so for DllImport("coredll.dll"));
 *   2. the RFID reader/writer at the other end of the port. Every "COMn:" or "\\.\COMn" name
 *      opens the same emulated device, which lives in this process.
 *
 * The device parses each command frame written with WriteFile
 *     02 ADDR KIND LEN DATA[LEN] 03 SUM 0D      (SUM = byte sum of 02..03, mod 256)
 * computes its answer from its state (modes, two EEPROM banks, tags in the field) and queues the
 * reply frames for ReadFile / ClearCommError. It answers only while the port's baud rate equals
 * the speed in its action-mode option byte (bits 6-7: 0 = 19200, 1 = 9600, 2/3 = 38400).
 * In auto scan, RDLOOP and continuous-inventory scan modes it queues its own frames every
 * PERIOD_MS, driven by the host's polling (no threads).
 *
 * Environment:
 *   TR3STUB_TAGS   comma-separated UIDs, most significant byte first as users see them, each
 *                  optionally followed by ":blocks" (default 64 blocks of 4 bytes), e.g.
 *                  E004010012345678,E0040100ABCDEF01:28 . Unset: two tags; empty: no tag.
 *   TR3STUB_ROMVER ROM version text (9 characters, default "135 SIM01").
 *   TR3STUB_MODEL  model name text (default "RW-EMULATOR").
 *   TR3STUB_TRACE  if set, every frame in and out is printed on stderr.
 * State is static and is reset when the library is loaded.
 */
#define _POSIX_C_SOURCE 200809L
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <pthread.h>

#define EXPORT __attribute__((visibility("default")))

/* ---- Windows CE serial API types, laid out as Serial.cs marshals them ---- */
typedef struct {                  /* DCB: 28 bytes; the C# chars are 1-byte (ANSI struct) */
    uint32_t DCBlength, BaudRate, fBitFields;
    uint16_t wReserved, XonLim, XoffLim;
    uint8_t ByteSize, Parity, StopBits;
    char XonChar, XoffChar, ErrorChar, EofChar, EvtChar;
    uint16_t wReserved1;
} DCB;
typedef struct { uint32_t rdInterval, rdMult, rdConst, wrMult, wrConst; } COMMTIMEOUTS;
typedef struct { uint32_t flags, cbInQue, cbOutQue; } COMSTAT; /* C# class has more fields after */
typedef char dcb_size_check[sizeof(DCB) == 28 ? 1 : -1];

#define HANDLE_DEV ((void *)(intptr_t)0x7C3D)
#define HANDLE_BAD ((void *)(intptr_t)-1)
enum { ERR_FILE_NOT_FOUND = 2, ERR_ACCESS_DENIED = 5, ERR_INVALID_HANDLE = 6 };

/* ---- device constants ---- */
#define BS 4                       /* block size of every tag */
#define MAXTAGS 16
#define PERIOD_MS 300              /* unsolicited frames in auto scan, RDLOOP, continuous inventory */
enum { K_ACK = 0x30, K_NACK = 0x31, K_SIMPLEREAD = 0x44, K_SENDUID = 0x49, K_RDLOOP = 0x4C,
       K_SIMPLEREADUID = 0x64, K_GETP = 0x4F, K_SETP = 0x4E, K_ISO = 0x78, K_SWRITE = 0x4A,
       K_SREAD = 0x52, K_BUZZER = 0x42 };
/* NACK error byte (second data byte of a 31 frame) */
enum { E_SUM = 0x01, E_CMD = 0x02, E_PARAM = 0x03, E_NOTAG = 0x10, E_RANGE = 0x11 };

struct tag { uint8_t uid[8]; /* wire order: least significant byte first, E0 last */
             uint8_t dsfid, afi, quiet; int nblk; uint8_t mem[256 * BS]; };
struct amode { uint8_t scan, opt; uint16_t poll; };

static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;
static __thread uint32_t last_err;
static int is_open, trace;
static DCB dcb;
static COMMTIMEOUTS cto;
static uint8_t rx[1024];  static int rxn;      /* bytes from the host, not yet parsed */
static uint8_t txq[65536]; static int tq;      /* bytes for the host (cbInQue) */
static uint8_t raddr;                          /* ADDR put in replies */

static struct tag tags[MAXTAGS]; static int ntags;
static struct amode am, am_ee;                 /* action mode: RAM and EEPROM copy */
static uint8_t tagmode, tagmode_ee;            /* RF tag mode: RAM and EEPROM copy */
static uint8_t prm[4];                         /* 76 anti-collision, 77 carrier setting,
                                                  78 RF communication, 79 compatibility */
static const uint8_t prm_max[4] = { 3, 2, 1, 1 };
static uint8_t carrier, lasterr, cur_uid[8];
static uint8_t ee[2][40];                      /* EEPROM banks 70 and 72 */
static int loop_cmd; static uint8_t loop_start, loop_len, loop_afi, loop_afi_on;
static long long next_auto;
static char romver[10] = "135 SIM01", model[33] = "RW-EMULATOR";

static long long now_ms(void)
{
    struct timespec ts; clock_gettime(CLOCK_MONOTONIC, &ts);
    return (long long)ts.tv_sec * 1000 + ts.tv_nsec / 1000000;
}

static void dump(const char *what, const uint8_t *f, int n)
{
    int i;
    if (!trace) return;
    fprintf(stderr, "[coredll stub] %s", what);
    for (i = 0; i < n; i++) fprintf(stderr, " %02X", f[i]);
    fprintf(stderr, "\n");
}

/* ---- reply frames ---- */
static void frame(uint8_t kind, const uint8_t *d, int n)
{
    uint8_t f[262], s = 0; int k = 0, i;
    if (n < 0 || n > 255 || tq + n + 7 > (int)sizeof txq) return;
    f[k++] = 0x02; f[k++] = raddr; f[k++] = kind; f[k++] = (uint8_t)n;
    if (n) memcpy(f + k, d, n);
    k += n; f[k++] = 0x03;
    for (i = 0; i < k; i++) s += f[i];
    f[k++] = s; f[k++] = 0x0D;
    memcpy(txq + tq, f, k); tq += k;
    dump("->", f, k);
}
static void ack(void) { frame(K_ACK, NULL, 0); }
static void reply(uint8_t sub, const uint8_t *p, int n)      /* 30 LEN sub payload */
{
    uint8_t d[256]; d[0] = sub;
    if (n > 254) n = 254;
    if (n) memcpy(d + 1, p, n);
    frame(K_ACK, d, n + 1);
}
static void nack(uint8_t detail, uint8_t err)                 /* 31 02 detail err */
{
    uint8_t d[2] = { detail, err }; lasterr = err; frame(K_NACK, d, 2);
}

/* ---- device state ---- */
static uint32_t dev_baud(void)
{
    switch (am.opt >> 6) { case 0: return 19200; case 1: return 9600; default: return 38400; }
}
static int link_ok(void) { return is_open && dcb.BaudRate == dev_baud(); }
static int hexv(int c)
{
    return c >= '0' && c <= '9' ? c - '0' : c >= 'a' && c <= 'f' ? c - 'a' + 10
         : c >= 'A' && c <= 'F' ? c - 'A' + 10 : -1;
}
static void add_tag(const char *entry)
{
    uint8_t msb[8]; int nd = 0, i, v, nblk = 64; struct tag *t; const char *s = entry;
    for (; *s && *s != ':'; s++) {
        if ((v = hexv((unsigned char)*s)) < 0) { if (*s == ' ' || *s == '-') continue; nd = -99; break; }
        if (nd >= 16) { nd = -99; break; }
        msb[nd / 2] = (uint8_t)((nd & 1) ? (msb[nd / 2] << 4) | v : v); nd++;
    }
    if (*s == ':') nblk = atoi(s + 1);
    if (nd != 16 || nblk < 1 || nblk > 256 || ntags >= MAXTAGS) {
        fprintf(stderr, "[coredll stub] TR3STUB_TAGS: ignoring entry \"%s\"\n", entry);
        return;
    }
    t = &tags[ntags++];
    memset(t, 0, sizeof *t);
    for (i = 0; i < 8; i++) t->uid[i] = msb[7 - i];
    t->nblk = nblk;
}
static void power_on(void)      /* Restart: RAM settings from the EEPROM copies */
{
    int i;
    am = am_ee; tagmode = tagmode_ee; carrier = 1; loop_cmd = 0;
    for (i = 0; i < ntags; i++) tags[i].quiet = 0;
    next_auto = now_ms() + PERIOD_MS;
}
__attribute__((constructor)) static void init(void)
{
    const char *e = getenv("TR3STUB_TAGS");
    char buf[1024], *p, *q;
    trace = getenv("TR3STUB_TRACE") != NULL;
    if ((p = getenv("TR3STUB_ROMVER")) != NULL) snprintf(romver, sizeof romver, "%-9s", p);
    if ((p = getenv("TR3STUB_MODEL")) != NULL) snprintf(model, sizeof model, "%s", p);
    snprintf(buf, sizeof buf, "%s", e ? e : "E004010012345678,E0040100ABCDEF01");
    for (p = buf; p; p = q) {
        if ((q = strchr(p, ',')) != NULL) *q++ = 0;
        while (*p == ' ') p++;
        if (*p) add_tag(p);
    }
    memset(&am_ee, 0, sizeof am_ee);            /* command scan mode, 19200 bps */
    tagmode_ee = 0x44;                          /* ISO15693 1/4, 10 %, dual subcarrier */
    memset(ee, 0, sizeof ee);
    ee[1][7] = 8;                               /* EEPROM 46/47: RDLOOP start block 0, 8 bytes */
    power_on();
}

/* ---- ISO15693 tag commands (KIND 78) ---- */
static int pick(uint8_t opt, const uint8_t *uid)   /* the tag that answers, or -1 */
{
    int i, m = opt & 3;
    if (!carrier) return -1;
    for (i = 0; i < ntags; i++) {
        if (m == 0 && !tags[i].quiet) return i;
        if (m == 1 && memcmp(tags[i].uid, uid, 8) == 0) return i;
        if (m == 2 && memcmp(tags[i].uid, cur_uid, 8) == 0) return i;
    }
    return -1;
}
static void send_uid(const struct tag *t)          /* 49 09 DSFID UID[8] */
{
    uint8_t d[9]; d[0] = t->dsfid; memcpy(d + 1, t->uid, 8); frame(K_SENDUID, d, 9);
}
static void iso(const uint8_t *d, int n)
{
    uint8_t c = d[0], o = 0, out[256]; int i, t, b = n > 1 ? d[1] : 0, len, cnt, sec, k = 0, at;
    /* position of the option byte; an addressed command has the 8 UID bytes after it */
    switch (c) {
    case 0x02: case 0x26: case 0x2B: at = 1; break;
    case 0x20: at = 2; break;
    case 0x23: case 0xA0: at = 3; break;
    case 0x21: at = 2 + BS; break;
    case 0xA1: at = n > 2 ? 3 + d[2] : n; break;
    case 0x01: case 0xF0: case 0xF2: at = -1; break;
    default: nack(c, E_CMD); return;
    }
    if (at >= 0) {
        if (at >= n) { nack(c, E_PARAM); return; }
        o = d[at];
        if (n != at + 1 + ((o & 3) == 1 ? 8 : 0)) { nack(c, E_PARAM); return; }
    }
    sec = (o & 0x10) != 0;
    switch (c) {
    case 0x01:                                         /* Inventory: 01 opt */
        if (n != 2) { nack(c, E_PARAM); return; }
        if ((t = pick(0, NULL)) < 0) { nack(c, E_NOTAG); return; }
        memcpy(cur_uid, tags[t].uid, 8);
        out[0] = tags[t].dsfid; memcpy(out + 1, tags[t].uid, 8);
        reply(c, out, 9);
        return;
    case 0xF0:                                         /* Inventory2: F0 opt type */
        if (n != 3 || d[2] > 1) { nack(c, E_PARAM); return; }
        for (cnt = 0, i = 0; carrier && i < ntags; i++) cnt += !tags[i].quiet;
        out[0] = (uint8_t)cnt; reply(c, out, 1);
        for (i = 0; d[2] == 1 && carrier && i < ntags; i++) if (!tags[i].quiet) send_uid(&tags[i]);
        return;
    case 0xF2:                                         /* RDLOOP: F2 mode opt start len afi */
        if (n != 6 || d[1] > 1 || d[4] > 247) { nack(c, E_PARAM); return; }
        loop_cmd = d[1] == 0;
        loop_start = d[3]; loop_len = d[4]; loop_afi_on = (d[2] & 0x20) != 0; loop_afi = d[5];
        next_auto = now_ms() + PERIOD_MS;
        reply(c, NULL, 0);
        return;
    }
    t = pick(o, d + at + 1);
    if (c == 0x02) { if ((o & 3) && t >= 0) tags[t].quiet = 1; return; }   /* StayQuiet: silent */
    if (c == 0x26 && (o & 3) == 0) {                   /* ResetToReady to every tag */
        if (!carrier || !ntags) { nack(c, E_NOTAG); return; }
        for (i = 0; i < ntags; i++) tags[i].quiet = 0;
        reply(c, NULL, 0);
        return;
    }
    if (t < 0) { nack(c, E_NOTAG); return; }
    struct tag *g = &tags[t];
    switch (c) {
    case 0x26: g->quiet = 0; reply(c, NULL, 0); return;
    case 0x2B:                                         /* 0F UID DSFID AFI nblk-1 bsize-1 IC */
        out[0] = 0x0F; memcpy(out + 1, g->uid, 8);
        out[9] = g->dsfid; out[10] = g->afi; out[11] = (uint8_t)(g->nblk - 1); out[12] = BS - 1;
        out[13] = 0x01;
        reply(c, out, 14);
        return;
    case 0x20: case 0x23:                              /* read single / multiple blocks */
        cnt = c == 0x23 ? d[2] + 1 : 1;
        if (b + cnt > g->nblk) { nack(c, E_RANGE); return; }
        if (cnt * (BS + sec) > 254) { nack(c, E_PARAM); return; }
        for (i = 0; i < cnt; i++) {
            if (sec) out[k++] = 0x00;                  /* block security status: unlocked */
            memcpy(out + k, g->mem + (b + i) * BS, BS); k += BS;
        }
        reply(c, out, k);
        return;
    case 0x21:                                         /* 21 blk data[BS] opt [uid] */
        if (b >= g->nblk) { nack(c, E_RANGE); return; }
        memcpy(g->mem + b * BS, d + 2, BS);
        reply(c, NULL, 0);
        return;
    case 0xA0: case 0xA1:                              /* A0 blk len opt / A1 blk len data opt */
        len = d[2];
        if (len > 254) { nack(c, E_PARAM); return; }
        if (b * BS + len > g->nblk * BS) { nack(c, E_RANGE); return; }
        if (c == 0xA0) reply(c, g->mem + b * BS, len);
        else { memcpy(g->mem + b * BS, d + 3, len); reply(c, NULL, 0); }
        return;
    }
}

/* ---- parameter commands (KIND 4F get / 4E set) ---- */
static int ee_bank(uint8_t sel) { return sel == 0x70 ? 0 : sel == 0x72 ? 1 : -1; }
static void getp(const uint8_t *d, int n)
{
    uint8_t c = d[0], out[64]; int k = 0, bank, i;
    if (c >= 0x76 && c <= 0x79) {
        if (n == 1) reply(c, &prm[c - 0x76], 1); else nack(c, E_PARAM);
        return;
    }
    switch (c) {
    case 0x00:                                         /* scan 00 opt [00 hi lo] */
        if (n != 1) break;
        out[k++] = am.scan; out[k++] = 0; out[k++] = am.opt;
        if (am.scan == 0x03) { out[k++] = 0; out[k++] = am.poll >> 8; out[k++] = am.poll & 0xFF; }
        reply(c, out, k);
        return;
    case 0x09: if (n != 1) break; reply(c, &tagmode, 1); return;
    case 0x50: if (n != 1) break; reply(c, cur_uid, 8); return;
    case 0x80: if (n != 1) break; reply(c, &lasterr, 1); return;
    case 0x90: if (n != 1) break; reply(c, (const uint8_t *)romver, 9); return;
    case 0x93: if (n != 1) break; reply(c, (const uint8_t *)model, (int)strlen(model)); return;
    case 0x70: case 0x72:                              /* 70|72 slot count -> slot count 2*count bytes */
        if (n != 3) break;
        bank = ee_bank(c);
        if (d[1] < 1 || d[2] < 1 || (d[1] - 1 + d[2]) * 2 > 40) { nack(c, E_RANGE); return; }
        out[k++] = d[1]; out[k++] = d[2];
        for (i = 0; i < d[2] * 2; i++) out[k++] = ee[bank][(d[1] - 1) * 2 + i];
        reply(c, out, k);
        return;
    case 0xB4:                                         /* B4 addr -> byte (0-39 bank 70, 40-79 bank 72) */
        if (n != 2) break;
        if (d[1] >= 80) { nack(c, E_RANGE); return; }
        reply(c, &ee[d[1] / 40][d[1] % 40], 1);
        return;
    default: nack(c, E_CMD); return;
    }
    nack(c, E_PARAM);
}
static void setp(const uint8_t *d, int n)
{
    uint8_t c = d[0]; int bank, i;
    if (c >= 0x76 && c <= 0x79) {
        if (n != 2 || d[1] > prm_max[c - 0x76]) { nack(c, E_PARAM); return; }
        prm[c - 0x76] = d[1]; reply(c, NULL, 0); return;
    }
    switch (c) {
    case 0x00: case 0x10: {                            /* 00|10 scan 00 opt [00 hi lo] */
        struct amode m;
        static const uint8_t scans[] = { 0x00, 0x01, 0x02, 0x03, 0x24, 0x50, 0x58, 0x59 };
        if (n != 4 && n != 7) break;
        if (!memchr(scans, d[1], sizeof scans)) break;
        m.scan = d[1]; m.opt = d[3]; m.poll = n == 7 ? (uint16_t)(d[5] << 8 | d[6]) : 0;
        ack();                                         /* sent at the old speed */
        if (c == 0x10) am_ee = m;                      /* EEPROM: takes effect at Restart */
        else { am = m; loop_cmd = 0; next_auto = now_ms() + PERIOD_MS; }
        return;
    }
    case 0x09: case 0x19:                              /* RF tag mode; 19 = EEPROM copy */
        if (n != 2) break;
        if (c == 0x09) tagmode = d[1]; else tagmode_ee = d[1];
        ack();
        return;
    case 0x50: if (n != 9) break; memcpy(cur_uid, d + 1, 8); reply(c, NULL, 0); return;
    case 0x70: case 0x72:                              /* 70|72 slot count low high ... */
        bank = ee_bank(c);
        if (n < 3 || n != 3 + d[2] * 2) break;
        if (d[1] < 1 || d[2] < 1 || (d[1] - 1 + d[2]) * 2 > 40) { nack(c, E_RANGE); return; }
        for (i = 0; i < d[2] * 2; i++) ee[bank][(d[1] - 1) * 2 + i] = d[3 + i];
        reply(c, NULL, 0);
        return;
    case 0xB4:
        if (n != 3) break;
        if (d[1] >= 80) { nack(c, E_RANGE); return; }
        ee[d[1] / 40][d[1] % 40] = d[2]; reply(c, NULL, 0);
        return;
    case 0x9D: if (n != 1) break; power_on(); tq = 0; return;   /* Restart: no reply */
    case 0x52:                                         /* power down: carrier off, no reply */
        if (n != 1) break;
        carrier = 0;
        for (i = 0; i < ntags; i++) tags[i].quiet = 0;
        return;
    case 0x9E:                                         /* carrier 0 off, 1 on, 2 off->on */
        if (n != 2 || d[1] > 2) break;
        carrier = d[1] != 0;
        if (!carrier) for (i = 0; i < ntags; i++) tags[i].quiet = 0;    /* tags lose power */
        reply(c, NULL, 0);
        return;
    default: nack(c, E_CMD); return;
    }
    nack(c, E_PARAM);
}

/* ---- one command frame from the host ---- */
static void handle(const uint8_t *f)
{
    uint8_t kind = f[2]; int n = f[3], t, len; const uint8_t *d = f + 4; uint8_t out[256];
    if ((kind == K_GETP || kind == K_SETP || kind == K_ISO) && n < 1) { nack(kind, E_PARAM); return; }
    switch (kind) {
    case K_GETP: getp(d, n); return;
    case K_SETP: setp(d, n); return;
    case K_ISO: iso(d, n); return;
    case K_BUZZER: if (n == 2 && d[0] == 1) ack(); return;      /* no reply when not requested */
    case K_SWRITE:                                     /* 4A 00 00 00 00 data: [len lo, len hi, 0, 0] data */
        if (n < 4) { nack(kind, E_PARAM); return; }
        if ((t = pick(0, NULL)) < 0) { nack(kind, E_NOTAG); return; }
        len = n - 4;
        if (4 + len > tags[t].nblk * BS) { nack(kind, E_RANGE); return; }
        tags[t].mem[0] = len & 0xFF; tags[t].mem[1] = len >> 8; tags[t].mem[2] = tags[t].mem[3] = 0;
        memcpy(tags[t].mem + 4, d + 4, len);
        ack();
        return;
    case K_SREAD:                                      /* 52: the data SimpleWrite stored */
        if ((t = pick(0, NULL)) < 0) { nack(kind, E_NOTAG); return; }
        len = tags[t].mem[0] | tags[t].mem[1] << 8;
        if (len > tags[t].nblk * BS - 4) len = tags[t].nblk * BS - 4;
        if (am.opt & 0x20) {                           /* send data with UID */
            if (len > 247) len = 247;
            memcpy(out, tags[t].uid, 8); memcpy(out + 8, tags[t].mem + 4, len);
            frame(K_SIMPLEREADUID, out, 8 + len);
        } else {
            if (len > 255) len = 255;
            frame(K_SIMPLEREAD, tags[t].mem + 4, len);
        }
        return;
    default: nack(kind, E_CMD); return;
    }
}

static void parse(void)
{
    int s, fl, i; uint8_t sum;
    for (;;) {
        for (s = 0; s < rxn && rx[s] != 0x02; s++) ;
        memmove(rx, rx + s, rxn - s); rxn -= s;
        if (rxn < 4 || rxn < (fl = rx[3] + 7)) return;
        if (rx[fl - 3] != 0x03 || rx[fl - 1] != 0x0D) { memmove(rx, rx + 1, --rxn); continue; }
        dump("<-", rx, fl);
        raddr = rx[1] == 0xFF ? 0x00 : rx[1];         /* broadcast: answer with own address 0 */
        for (sum = 0, i = 0; i < fl - 2; i++) sum += rx[i];
        if (sum != rx[fl - 2]) nack(rx[3] ? rx[4] : rx[2], E_SUM);
        else handle(rx);
        memmove(rx, rx + fl, rxn - fl); rxn -= fl;
    }
}

/* frames the reader sends by itself, paced by the host's polling */
static void tick(void)
{
    int i, rd, inv, au; long long t = now_ms(); uint8_t out[256]; struct tag *g;
    if (!link_ok() || t < next_auto) return;
    next_auto = t + PERIOD_MS;
    rd = loop_cmd || am.scan == 0x58 || am.scan == 0x59;
    inv = am.scan == 0x50;
    au = !rd && am.scan == 0x01;
    if ((!rd && !inv && !au) || !carrier) return;
    raddr = 0x00;
    for (i = 0; i < ntags; i++) {
        g = &tags[i];
        if (g->quiet) continue;
        if (inv) { frame(K_SIMPLEREADUID, g->uid, 8); continue; }   /* 64 08 UID[8] */
        {
            int start = loop_cmd ? loop_start : ee[1][6], len = loop_cmd ? loop_len : ee[1][7];
            if (loop_cmd && loop_afi_on && loop_afi && g->afi != loop_afi) continue;
            if (len > 247) len = 247;
            if (start * BS + len > g->nblk * BS) continue;
            if (au && !(am.opt & 0x20)) { frame(K_SIMPLEREAD, g->mem + start * BS, len); continue; }
            memcpy(out, g->uid, 8); memcpy(out + 8, g->mem + start * BS, len);
            frame(au ? K_SIMPLEREADUID : K_RDLOOP, out, 8 + len);   /* 64 / 4C LEN UID[8] data */
        }
    }
}

/* ---- the Windows CE API ---- */

EXPORT void *CreateFileW(const uint16_t *name, uint32_t access, uint32_t share, uint32_t sec,
                         uint32_t disp, uint32_t flags, void *tmpl)
{
    char a[64]; int i = 0, j; void *h = HANDLE_BAD;
    (void)access; (void)share; (void)sec; (void)disp; (void)flags; (void)tmpl;
    for (; name && name[i] && i < 63; i++) a[i] = name[i] < 128 ? (char)name[i] : '?';
    a[i] = 0;
    j = strncmp(a, "\\\\.\\", 4) == 0 ? 4 : 0;
    if ((a[j] | 32) == 'c' && (a[j + 1] | 32) == 'o' && (a[j + 2] | 32) == 'm' && a[j + 3] >= '0' && a[j + 3] <= '9') {
        for (i = j + 3; a[i] >= '0' && a[i] <= '9'; i++) ;
        if ((j == 0 && a[i] == ':' && a[i + 1] == 0) || (j == 4 && a[i] == 0)) {
            pthread_mutex_lock(&mu);
            if (is_open) last_err = ERR_ACCESS_DENIED;
            else {
                is_open = 1; rxn = 0; tq = 0; h = HANDLE_DEV;
                memset(&dcb, 0, sizeof dcb);
                dcb.DCBlength = sizeof dcb; dcb.BaudRate = 9600; dcb.fBitFields = 1; dcb.ByteSize = 8;
                memset(&cto, 0, sizeof cto);
            }
            pthread_mutex_unlock(&mu);
            return h;
        }
    }
    last_err = ERR_FILE_NOT_FOUND;
    return h;
}

EXPORT uint32_t GetLastError(void) { return last_err; }

/* every call but CreateFileW/GetLastError: lock, check the handle; leave() unlocks */
static int enter(void *h)
{
    pthread_mutex_lock(&mu);
    if (h == HANDLE_DEV && is_open) return 1;
    last_err = ERR_INVALID_HANDLE;
    pthread_mutex_unlock(&mu);
    return 0;
}
static int leave(void) { pthread_mutex_unlock(&mu); return 1; }

EXPORT int SetupComm(void *h, uint32_t in, uint32_t out)
{
    (void)in; (void)out;
    return enter(h) && leave();
}
EXPORT int PurgeComm(void *h, uint32_t f)
{
    if (!enter(h)) return 0;
    if (f & 0x0A) tq = 0;                              /* RXABORT|RXCLEAR: what the host would read */
    if (f & 0x05) rxn = 0;                             /* TXABORT|TXCLEAR: what the reader has not taken */
    return leave();
}
EXPORT int GetCommState(void *h, DCB *p)
{
    if (!enter(h)) return 0;
    if (p) *p = dcb;
    return leave();
}
EXPORT int SetCommState(void *h, const DCB *p)
{
    if (!enter(h)) return 0;
    if (p) dcb = *p;                                   /* keeps the baud rate that is set */
    return leave();
}
EXPORT int GetCommTimeouts(void *h, COMMTIMEOUTS *p)
{
    if (!enter(h)) return 0;
    if (p) *p = cto;
    return leave();
}
EXPORT int SetCommTimeouts(void *h, const COMMTIMEOUTS *p)
{
    if (!enter(h)) return 0;
    if (p) cto = *p;
    return leave();
}
EXPORT int ClearCommError(void *h, uint32_t *err, COMSTAT *st)
{
    if (!enter(h)) return 0;
    tick();
    if (err) *err = 0;
    if (st) { st->flags = 0; st->cbInQue = (uint32_t)tq; st->cbOutQue = 0; }
    return leave();
}
EXPORT int ReadFile(void *h, uint8_t *buf, uint32_t n, uint32_t *got, void *ov)
{
    (void)ov;
    if (!enter(h)) return 0;
    tick();
    if ((int)n > tq) n = (uint32_t)tq;                 /* never blocks */
    if (n) { memcpy(buf, txq, n); memmove(txq, txq + n, tq - n); tq -= (int)n; }
    if (got) *got = n;
    return leave();
}
EXPORT int WriteFile(void *h, const uint8_t *buf, uint32_t n, uint32_t *put, void *ov)
{
    uint32_t i;
    (void)ov;
    if (!enter(h)) return 0;
    if (link_ok()) {                                   /* at a wrong baud rate the reader hears noise */
        for (i = 0; i < n; i++) {
            if (rxn == (int)sizeof rx) memmove(rx, rx + 1, --rxn);
            rx[rxn++] = buf[i];
        }
        parse();
    }
    if (put) *put = n;
    return leave();
}
EXPORT int CloseHandle(void *h)
{
    if (!enter(h)) return 0;
    is_open = 0; rxn = 0; tq = 0;
    return leave();
}
