#!/usr/bin/env python3
# Stand-in for tests, not part of the program: a pretend interface unit with 1-3 receivers that
# serves the command convention of src/IFU/Command/CAreaCmd.cs on a pseudo-terminal linked at a
# given path. Written areas are kept per receiver and read back byte for byte; modes, admin
# password, counters, logs, light levels, status and muting statistics come from its own state.
# usage: ifu_stub.py LINK [--beams N] [--receivers R] [--pitch 14|25|30] [--fault silent|badbcc|endcode]
import argparse, os, time, tty

p = argparse.ArgumentParser()
p.add_argument("link")
p.add_argument("--beams", type=int, default=40)
p.add_argument("--receivers", type=int, default=2)
p.add_argument("--pitch", default="14")
p.add_argument("--fault", default="")
A = p.parse_args()
PITCH = {"14": "00", "30": "10", "25": "18"}[A.pitch]
MODES = {"0100": "00", "0101": "08", "0102": "02", "0103": "03", "0104": "06", "0105": "04", "0106": "05", "0107": "09"}
T0 = time.time()


def le(v, n):  # little-endian hex of n bytes
    return "".join("%02X" % ((v >> (8 * i)) & 0xFF) for i in range(n))


def asc(s, n):  # ASCII text as hex, "_" padded
    return "".join("%02X" % ord(c) for c in s.ljust(n, "_")[:n])


def defaults():
    g = {"3000": "00" * 8, "3100": "0000" + le(80, 2), "3200": "00" * 4, "3300": ("0000" + le(30, 2)) * 2,
         "3400": le(100000, 4), "3500": (le(100, 2) + le(80, 2) + le(20, 2) + "0000") * 2, "3600": "00" * 28,
         "3700": "00" * 16, "3800": "00" * 48, "3900": "01000000", "3A00": "01000A00", "3B00": "00" * 4,
         "3C00": "00" * 4, "3D00": "01000000"}
    r = [{"1100": le(30000, 4), "1200": "FF" * 32, "1300": "00" * 24, "1400": "00" * 32, "1500": "00" * 4,
          "1600": "00" * 36} for _ in range(A.receivers)]
    return g, r


S = {"mode": "00", "pw": None, "pw_on": False, "muts": 23, "mut_base": 0}
G, R = defaults()
RX = [{"on_base": T0 - 3600 * (10 + c), "on_before": 0, "on_total": 3600 * (10 + c), "load": 1000 + c,
       "load_before": 0, "load_total": 1000 + c, "err": [], "warn": [], "ext": []} for c in range(A.receivers)]


def quarters(c):  # power-on time in quarter hours
    return int((time.time() - RX[c]["on_base"]) / 900)


def log(c, kind, code, sub, ident):
    RX[c][kind].append((code, sub, ident, quarters(c)))


def log_area(c, kind, per_cpu, newest=None):
    out = ""
    for cpu in range(2):
        recs = RX[c][kind][-(newest or per_cpu):]
        body = "".join("%02X%02X%s%s" % (code, sub + cpu, le(ident, 2), le(q, 4)) for code, sub, ident, q in recs)
        out += body.ljust(per_cpu * 16, "0")
    return out


def mut_record(i):
    b = 1 + i % A.beams
    return le(1000 + 10 * i, 4) + le(200 + i, 4) + le(50 + i % 7, 4) + le(300, 4) + le(20 + i % 3, 4) + \
        "%02X%02X%02X00" % (i % A.receivers, b, min(b + 1, A.beams))


def basic(c):
    return "5000%02X%s00000000%s%s" % (A.beams, PITCH, le(0x0110, 2), le(0x0001, 2))


def status():
    th = int(int(G["3400"][6:8] + G["3400"][4:6] + G["3400"][2:4] + G["3400"][0:2], 16))
    pt = int(R[0]["1100"][6:8] + R[0]["1100"][4:6] + R[0]["1100"][2:4] + R[0]["1100"][0:2], 16)
    f = [0] * 110
    f[0] = f[15] = int(S["mode"] == "00")                     # OSSD, light received
    f[4] = int(quarters(0) / 4 > pt)                           # power-on time elapsed
    f[5] = int(RX[0]["load"] > th)                             # load count exceeded
    f[6] = 1                                                   # STABLE
    f[102] = f[106] = int(G["3D00"][:2] != "00")               # CPU A/B DIP or config
    f[103] = f[107] = int(G["3C00"][:2] != "00")               # CPU A/B PNP/NPN
    return "".join("%02X" % v for v in f) + le(quarters(0), 4) + le(RX[0]["load"], 4) + le(240, 2) + \
        le(10, 2) + le(10000, 4) + "00000000"


def area(a, c):  # current text of an area for receiver c (None: no such area)
    if a in G:
        return G[a]
    if a in R[c]:
        return R[c][a]
    rx = RX[c]
    lv = lambda f: "".join(le(f(b), 2) for b in range(A.beams))
    return {
        "1000": basic(c),
        "1700": le(quarters(c), 4) + le(rx["on_before"], 4),
        "1701": le(int((time.time() - T0 + rx["on_total"]) / 900), 4) + le(rx["on_before"], 4),
        "1800": le(rx["load"], 4) + le(rx["load_before"], 4),
        "1801": le(rx["load_total"], 4) + le(rx["load_before"], 4),
        "1900": log_area(c, "err", 50), "1A00": log_area(c, "warn", 25),
        "3E00": le(10, 2) + "0000",
        "3F00": "".join("%s%02X00" % (le(q & 0xFFFF, 2), code) for code, _, _, q in RX[0]["ext"][-10:]).ljust(80, "0"),
        "4000": "%02X" % A.receivers, "4100": le(S["muts"], 2),
        "4200": "".join(mut_record(S["mut_base"] + i) for i in range(S["muts"])),
        "5000": "".join(basic(i) if i < A.receivers else "00" * 12 for i in range(3)),
        "5100": lv(lambda b: 100 + (7 * b + 13 * c) % 50), "5200": lv(lambda b: (3 * b + c) % 10),
        "5300": status(),
        "5400": R[c]["1200"] + R[c]["1300"] + R[c]["1400"], "5500": R[c]["1500"] + R[c]["1600"] + R[c]["1100"],
        "5600": G["3000"] + G["3100"] + G["3200"] + G["3300"] + G["3400"],
        "5700": G["3500"] + G["3600"] + G["3700"], "5800": G["3800"] + G["3900"] + G["3A00"] + G["3B00"],
        "5900": log_area(c, "err", 10, 10), "5A00": log_area(c, "warn", 10, 10),
        "5B00": "".join(mut_record(S["mut_base"] + i) for i in range(max(0, S["muts"] - 10), S["muts"])),
        "5C00": asc("S%07d" % (1000 + c), 16), "5D00": asc("SDM-RX%03d" % A.beams, 16),
    }.get(a)


STRINGS = {"2001": lambda c: "SDM-RX%03d" % A.beams, "2002": lambda c: "RXSOFT", "2003": lambda c: "V1.10",
           "2004": lambda c: "S%07d" % (1000 + c)}


def op(code, arg, c):
    if code in MODES:
        if code == "0103" and S["pw_on"] and arg != S["pw"]:
            return "2201"
        S["mode"] = MODES[code]
        log(c, "warn", 0x10, int(S["mode"], 16), int(code, 16))
        if S["mode"] == "00":
            for rx in RX:
                rx["load"] += 1
                rx["load_total"] += 1
            S["muts"] = min(100, S["muts"] + 1)
    elif code == "0001":
        RX[c]["on_before"], RX[c]["on_base"] = quarters(c), time.time()
    elif code == "0002":
        RX[c]["load_before"], RX[c]["load"] = RX[c]["load"], 0
    elif code == "0003":
        if S["pw"] is not None and arg != S["pw"]:
            return "2201"
        S["pw"], S["pw_on"] = None, False
    elif code == "0004":
        if S["pw"] is None:
            return "2201"
        S["pw_on"] = True
    elif code == "0010":
        S["mut_base"], S["muts"] = S["mut_base"] + S["muts"], 0
    elif code == "0012":
        g, r = defaults()
        G.update(g)
        R[c].update(r[c])
        S["pw"], S["pw_on"] = None, False
    elif code not in ("0000",) and not code.startswith("02"):
        return "1001"
    return "0000"


def handle(text, c):
    mrc = text[:4]
    if mrc == "0801":
        log(0, "ext", 0x01, 0, 0)
        return mrc + "0000" + text[4:]
    if mrc == "0601":
        return mrc + "0000" + S["mode"]
    if mrc == "0502":
        return mrc + "0000" + "0110"
    if mrc == "3001":
        rc = op(text[4:8], text[8:], c)
        if rc != "0000":
            log(c, "err", 0x31, 1, int(text[4:8], 16))
        return mrc + rc
    if mrc == "4101":
        s = STRINGS.get(text[4:8])
        return mrc + ("0000" + s(c).ljust(int(text[8:12], 16), "_") if s else "1101")
    if mrc == "4102":
        if text[4:8] != "2000":
            return mrc + "1101"
        S["pw"] = text[12:18]
        return mrc + "0000"
    if mrc in ("0101", "0102"):
        a, off, ln = text[4:8], int(text[8:12], 16) * 2, int(text[12:16], 16)
        n = (ln & 0xFF if ln & 0x8000 else ln) * 2
        if mrc == "0102":
            store = G if a in G else R[c] if a in R[c] else None
            if store is None:
                return mrc + "1101"
            if S["mode"] not in ("02", "03"):
                return mrc + "2201"
            store[a] = store[a][:off] + text[16:16 + n] + store[a][off + n:]
            return mrc + "0000"
        data = area(a, c)
        if data is None:
            return mrc + "1101"
        data = data[off:off + n]
        return mrc + "0000" + text[4:12] + "%04X" % (len(data) // 2) + data
    return mrc + "1001"


def frame(node_dest, end, text):
    body = (node_dest + end + text).encode() + b"\x03"
    bcc = 0
    for b in body:
        bcc ^= b
    if A.fault == "badbcc":
        bcc ^= 0xFF
    return b"\x02" + body + bytes([bcc])


def main():
    master, slave = os.openpty()
    tty.setraw(slave)
    if os.path.lexists(A.link):
        os.unlink(A.link)
    os.symlink(os.ttyname(slave), A.link)
    buf = b""
    while True:
        buf += os.read(master, 4096)
        while b"\x02" in buf:
            buf = buf[buf.index(b"\x02"):]
            e = buf.find(b"\x03")
            if e < 0 or len(buf) < e + 2:
                break
            req, buf = buf[1:e].decode("ascii", "replace"), buf[e + 2:]
            dest, text = req[2:4], req[5:]
            c = {"01": 0, "11": 0, "12": 1, "13": 2}.get(dest, 9)
            if A.fault == "silent":
                continue
            if c >= A.receivers:
                os.write(master, frame(req[:4], "16", ""))
                continue
            res = handle(text, c)
            os.write(master, frame(req[:4], "14" if A.fault == "endcode" else "00", res))


main()
