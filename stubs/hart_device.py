#!/usr/bin/env python3
"""Stand-in for the flow meter and its HART serial modem.

The real device sits behind a HART modem on a serial port. This program opens a pseudo-terminal,
links the given name (e.g. /dev/ttyUSB0) to its slave end, and answers HART request frames from
its own state: identity, a float table, loop current, logon, mode, the MF parameters and a flow
velocity that varies with time.

Usage: python3 stubs/hart_device.py /dev/ttyUSB0 [poll_address]
Prints "ready <link>" on stdout once the link exists, one log line per request on stderr, and
runs until SIGTERM/SIGINT, when it removes the link.
"""
import math
import os
import random
import re
import select
import signal
import struct
import sys
import termios
import time
import tty

# Identity (invented, plain values).
DEVICE_TYPE = (0x21, 0x07)
DEVICE_ID = (0x00, 0x30, 0x39)          # 12345
MANUFACTURER = (0x00, 0x60)
DISTRIBUTOR = (0x00, 0x60)
PROFILE = 1

# Float table, indexed like the rows of Globals.A_parameter_info (143 rows): the default column.
# 1 transducer type, 8 measurement units, 21 write-protect flag, 22 passcode, 74 temperature,
# 75 volume units.
FLOAT_TABLE = [
    138.0, 2.0, 1000.0, 0.0, 0.0, 0.0, 0.0, 0.0, 1.0, 1.0,  # 0-9
    6.0, 5.7, 0.3, 20.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0,  # 10-19
    2.0, 0.0, 1997.0, 1.0, 0.0, 1.0, 0.0, 0.0, 1.0, 1.0,  # 20-29
    4.0, 5.0, 3.0, 8.0, 10.0, 40.0, 4.0, 1.0, 1.0, 0.0,  # 30-39
    1.0, 12.0, 0.0, 0.0, 0.25, 1000.0, 0.33, 570.0, 0.68, 420.0,  # 40-49
    1.0, 340.0, 1.5, 240.0, 2.0, 180.0, 2.5, 130.0, 3.0, 100.0,  # 50-59
    4.0, 90.0, 5.0, 90.0, 6.0, 80.0, 7.2, 80.0, 20.0, 0.0,  # 60-69
    0.0, 20.0, 0.0, 0.0, 20.0, 0.0, 0.0, 0.0, 0.0, 0.0,  # 70-79
    1.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0,  # 80-89
    0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0,  # 90-99
    0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0,  # 100-109
    0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.606, 0.0, 1.0, 2.0,  # 110-119
    0.0, 5.7, 1.0, 1.0, 20.0, 342.72, 10.0, 10.0, 0.2, 50.0,  # 120-129
    80.0, 0.06, 1.0, 0.0, 180711.0, 1315.0, 2.0, 0.0, 0.0, 0.0,  # 130-139
    0.0, 0.0, 0.0,  # 140-142
]
WRITE_PROTECT_ENTRY = 21
PASSCODE_ENTRY = 22

# MF parameter addresses: the lists' entries up to 800, the addresses the program handles by
# number, and one in each of the ranges 1-109, 122-139, 142-149, 152-159, 241-269.
MF_ADDRESSES = sorted(set(
    [5, 6, 7, 20, 21, 28, 35, 42, 43, 44, 45, 47, 49, 66, 67, 71, 85, 86, 87, 88, 90, 92, 93]
    + list(range(100, 133)) + list(range(580, 587)) + list(range(600, 608))
    + list(range(610, 642)) + [645, 696, 697, 141, 142, 152, 240, 241, 261, 262, 280]))
MF_START = {101: 2, 102: 1, 104: 1, 105: 6, 108: 20, 109: 10, 115: 3, 116: 5, 125: 1,
            141: 6, 142: 1, 152: 2, 240: 0, 241: 1001, 261: 103, 262: 2, 280: 0}
MF_FIRST = [102, 122, 142, 152, 241]     # first page: one address of each init range
MF_MAX = 59999
MAX_PAYLOAD = 253                        # byte count = 2 + payload <= 255
TRACE_LEN = 128
GAUGE_MAX = 6.0                          # m/s for 20 mA


def log(msg):
    sys.stderr.write("hart_device: " + msg + "\n")
    sys.stderr.flush()


def f2b(value):
    return struct.pack(">f", value)


def b2f(data):
    return struct.unpack(">f", bytes(data[:4]).ljust(4, b"\0"))[0]


class Device:
    def __init__(self, poll_address):
        self.poll_address = poll_address
        self.table = list(FLOAT_TABLE)
        self.fixed_mode = False
        self.fixed_ma = 0.0
        self.trim4 = 4.0
        self.trim20 = 20.0
        self.logged_on = 0
        self.mode = 0                     # 0 run, 1 bootloader, 2 service
        self.mf = {a: MF_START.get(a, 0) for a in MF_ADDRESSES}
        self.mf_order = MF_FIRST + [a for a in MF_ADDRESSES if a not in MF_FIRST]
        self.page_pos = 0
        self.t0 = time.time()
        self.rng = random.Random(7)

    # ---- measured values ----
    def velocity(self):
        t = time.time() - self.t0
        return 2.25 + 1.75 * math.sin(2 * math.pi * t / 120.0)

    def loop_current(self):
        if self.fixed_mode:
            return self.fixed_ma
        return 4.0 + 16.0 * min(max(self.velocity() / GAUGE_MAX, 0.0), 1.0)

    # ---- frame handling ----
    def addressed(self, long_frame, addr):
        if not long_frame:
            return (addr[0] & 0x3F) == self.poll_address
        return ((addr[0] & 0x3F) == (DEVICE_TYPE[0] & 0x3F) and addr[1] == DEVICE_TYPE[1]
                and tuple(addr[2:5]) == DEVICE_ID)

    def handle(self, long_frame, addr, cmd, data):
        """Returns the reply frame, or None when the frame is for another device."""
        kind = "long" if long_frame else "short"
        if not self.addressed(long_frame, addr):
            log("cmd %d %s addr %s: not for me, no reply" % (cmd, kind, bytes(addr).hex()))
            return None
        payload, summary = self.answer(cmd, bytes(data))
        payload = payload[:MAX_PAYLOAD]
        log("cmd %d %s: %s" % (cmd, kind, summary))
        delim = 0x86 if long_frame else 0x06
        body = bytes([delim]) + bytes(addr) + bytes([cmd, 2 + len(payload), 0, 0]) + payload
        check = 0
        for b in body:
            check ^= b
        return b"\xff" * 3 + body + bytes([check])

    def answer(self, cmd, data):
        if cmd == 0:
            self.page_pos = 0             # a new connection reads the MF pages from the first
            p = bytes([254, DEVICE_TYPE[0], DEVICE_TYPE[1], 5, 5, 1, 1, 1 << 3, 0,
                       DEVICE_ID[0], DEVICE_ID[1], DEVICE_ID[2], 5, 0, 0, 0, 0,
                       MANUFACTURER[0], MANUFACTURER[1], DISTRIBUTOR[0], DISTRIBUTOR[1], PROFILE])
            return p, "identity"
        if cmd == 2:
            ma = self.loop_current()
            pct = (ma - 4.0) / 16.0 * 100.0
            return f2b(ma) + f2b(pct), "loop %.3f mA %.1f %%%s" % (
                ma, pct, " (fixed)" if self.fixed_mode else "")
        if cmd == 6:
            if len(data) >= 1 and data[0] <= 63:
                self.poll_address = data[0]
            flag = data[1] if len(data) >= 2 else 0
            return bytes([self.poll_address, flag]), "poll address now %d" % self.poll_address
        if cmd == 40:
            ma = b2f(data)
            self.fixed_mode = ma != 0.0
            self.fixed_ma = ma
            return f2b(ma), ("fixed current %.3f mA" % ma) if self.fixed_mode else "fixed current off"
        if cmd in (45, 46):
            ma = b2f(data)
            if cmd == 45:
                self.trim4 = ma
            else:
                self.trim20 = ma
            return f2b(ma), "trim %s mA = %.3f" % ("4" if cmd == 45 else "20", ma)
        if cmd == 122:
            d = data.ljust(6, b"\0")
            passcode = struct.unpack(">i", d[2:6])[0]
            self.logged_on = 1 if (d[0] == 1 and passcode == int(self.table[PASSCODE_ENTRY])) else 0
            if self.logged_on:
                self.table[WRITE_PROTECT_ENTRY] = 1.0 if d[1] else 0.0
            wp = 1 if self.table[WRITE_PROTECT_ENTRY] else 0
            return bytes([self.logged_on, wp]), "logon %d passcode %d -> level %d, write protect %d" % (
                d[0], passcode, self.logged_on, wp)
        if cmd == 123:
            return self.float_table(data)
        if cmd == 128:
            return self.mf_text(data)
        if cmd == 131:
            if len(data) >= 3 and data[0] == 1 and data[2] in (0, 1, 2):
                self.mode = data[2]
                self.page_pos = 0
            return data, "mode %d (%s)" % (self.mode, ("run", "bootloader", "service")[self.mode])
        return b"", "unknown command, empty reply"

    def float_table(self, data):
        if len(data) < 5:
            return b"", "float table: short request"
        write, first, count = data[0], data[2], data[3]
        if write:
            given = (len(data) - 5) // 4
            count = min(count, given)
        count = max(0, min(count, len(self.table) - first, (MAX_PAYLOAD - 5) // 4))
        if write:
            for i in range(count):
                self.table[first + i] = b2f(data[5 + 4 * i:9 + 4 * i])
        values = b"".join(f2b(self.table[first + i]) for i in range(count))
        return (bytes([write, 0, first, count, 0]) + values,
                "float table %s [%d..%d)" % ("write" if write else "read", first, first + count))

    def mf_text(self, data):
        text = data.decode("ascii", "replace").rstrip("\r\n\0 ")
        if text == "/S":
            return self.mf_page()
        if text == "/O" or text == "/o":
            return self.trace(text == "/O")
        m = re.match(r"^/P(\d+)(?::(-?\d+))?$", text)
        if m:
            n = int(m.group(1))
            if m.group(2) is None:
                reply = "/p%d:%d" % (n, self.mf.get(n, 0))
            else:
                v = int(m.group(2))
                if n in self.mf and 0 <= v <= MF_MAX:
                    self.mf[n] = v
                reply = "/P%d:%d" % (n, self.mf.get(n, 0))
            return reply.encode("ascii"), "MF %s -> %s" % (text, reply)
        return data, "MF echo %d bytes" % len(data)

    def mf_page(self):
        body = ""
        first = self.page_pos
        n = 0
        while n < len(self.mf_order):
            a = self.mf_order[self.page_pos]
            entry = "%d:%d\n" % (a, self.mf[a])
            if 2 + len(body) + len(entry) + 6 > MAX_PAYLOAD:     # room for 5 digits and '^'
                break
            body += entry
            n += 1
            self.page_pos = (self.page_pos + 1) % len(self.mf_order)
            if self.page_pos == 0:
                break
        checksum = sum(ord(c) for c in body)
        reply = "/S" + body + str(checksum) + "^"
        return reply.encode("ascii"), "MF /S page from #%d: %d params, checksum %d" % (first, n, checksum)

    def trace(self, with_samples):
        v = self.velocity()
        t = time.time() - self.t0
        peak = int(round(8 + (TRACE_LEN - 24) * min(max(v / GAUGE_MAX, 0.0), 1.0)))
        width = 3.0 + 0.5 * v
        depth = 40.0 + 8.0 * math.sin(2 * math.pi * t / 45.0)   # dB above the floor
        samples = []
        for i in range(TRACE_LEN):
            level = 85.0 + self.rng.uniform(-4.0, 4.0) - depth * math.exp(-((i - peak) / width) ** 2)
            samples.append(chr(int(min(max(round(level), ord("!")), ord("c")))))
        strength = min(max(depth / 50.0, 0.0), 1.0)
        confidence = min(max(0.6 + 0.35 * math.cos(2 * math.pi * t / 70.0), 0.0), 1.0)
        tags = "%d^%.1f*%.3f~%.2f@%.2f#" % (2 * peak, 2 * width, v, strength, confidence)
        if with_samples:
            reply = "/O" + "".join(samples) + tags + "\r"
        else:
            reply = "/o" + tags
        return reply.encode("ascii"), "MF %s -> %s" % ("/O" if with_samples else "/o", tags)


class FrameReader:
    """Frames requests byte by byte: preambles, 0x02 + 1 or 0x82 + 5 address bytes, command,
    count, data, XOR check. Garbage and frames with a bad check are skipped."""

    def __init__(self):
        self.reset()

    def reset(self):
        self.state = "idle"
        self.buf = []

    def feed(self, b):
        """Returns (long_frame, addr, cmd, data) when b completes a good frame, else None."""
        s = self.state
        if s == "idle":
            if b == 0xFF:
                self.state = "preamble"
        elif s == "preamble":
            if b in (0x02, 0x82):
                self.long = b == 0x82
                self.buf = [b]
                self.need_addr = 5 if self.long else 1
                self.state = "addr"
            elif b != 0xFF:
                self.reset()
        elif s == "addr":
            self.buf.append(b)
            if len(self.buf) == 1 + self.need_addr:
                self.state = "cmd"
        elif s == "cmd":
            self.buf.append(b)
            self.state = "count"
        elif s == "count":
            self.buf.append(b)
            self.count = b
            self.state = "data" if b else "check"
        elif s == "data":
            self.buf.append(b)
            if len(self.buf) == 3 + self.need_addr + self.count:
                self.state = "check"
        elif s == "check":
            check = 0
            for x in self.buf:
                check ^= x
            buf = self.buf
            self.reset()
            if check != b:
                log("bad check byte, frame skipped")
                return None
            na = self.need_addr
            return (buf[0] == 0x82, buf[1:1 + na], buf[1 + na], buf[3 + na:])
        return None


def main():
    if len(sys.argv) < 2:
        sys.stderr.write("usage: hart_device.py LINK [poll_address]\n")
        return 2
    link = sys.argv[1]
    poll = int(sys.argv[2]) if len(sys.argv) > 2 else 0
    if not 0 <= poll <= 63:
        sys.stderr.write("poll address must be 0..63\n")
        return 2
    if os.path.exists(link) and not os.path.islink(link):
        sys.stderr.write("%s exists and is not a link; not replacing it\n" % link)
        return 1

    def stop(signum, frame):
        raise SystemExit(0)

    signal.signal(signal.SIGTERM, stop)
    signal.signal(signal.SIGINT, stop)

    master, slave = os.openpty()          # slave stays open so the program may close/reopen
    tty.setraw(slave)
    attrs = termios.tcgetattr(slave)
    attrs[3] &= ~(termios.ECHO | termios.ECHONL | termios.ICANON)
    termios.tcsetattr(slave, termios.TCSANOW, attrs)
    slave_path = os.ttyname(slave)

    def remove_link():
        try:
            if os.path.islink(link) and os.readlink(link) == slave_path:
                os.unlink(link)
        except OSError:
            pass

    device = Device(poll)
    reader = FrameReader()
    try:
        tmp = link + ".tmp%d" % os.getpid()
        os.symlink(slave_path, tmp)
        os.replace(tmp, link)
        log("%s -> %s, poll address %d, device id %d" % (
            link, slave_path, poll, DEVICE_ID[0] * 65536 + DEVICE_ID[1] * 256 + DEVICE_ID[2]))
        sys.stdout.write("ready %s\n" % link)
        sys.stdout.flush()
        while True:
            select.select([master], [], [])
            chunk = os.read(master, 512)
            for b in chunk:
                frame = reader.feed(b)
                if frame:
                    reply = device.handle(*frame)
                    if reply:
                        os.write(master, reply)
    finally:
        remove_link()
        log("stopped, link removed")
    return 0


if __name__ == "__main__":
    sys.exit(main())
