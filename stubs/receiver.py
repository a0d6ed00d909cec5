#!/usr/bin/env python3
"""Receiver stand-in for NaviViewer: plays a SiRF GPS receiver on a virtual serial port.

Not the program's code and not a real receiver. It makes a pseudo-terminal, links its slave at a
name Mono's SerialPort lists (default /dev/ttyUSB0) and, only while the program holds that port
open at the receiver's baud rate, sends the NMEA cycles of nmea.txt (the sentences up to each RMC),
one a second, in a loop. It prints every line the program sends and acts on it:
  $PSRF104 (reset config 1 hot, 2 warm, 4 cold) and $PSRF101 (factory reset): no fix for some
      seconds, longer for a colder reset, then 2D for two seconds, then the 3D fix again;
  $PSRF103,<msg>,00,<rate>,01: that sentence type is sent every <rate> cycles (0 = off);
  $LOGPORT,<baud>: $OK for one of the program's log-port rates, $ERROR otherwise;
  $DUMPLOG: $OK.
A sentence with a bad checksum changes nothing. Ctrl-C or SIGTERM stops it and removes the link.
"""
import argparse
import os
import select
import signal
import termios
import time

NO_FIX_SECONDS = {"1": 3, "2": 8, "4": 15}  # $PSRF104 reset config: hot, warm, cold
FACTORY_NO_FIX_SECONDS = 20
TWO_D_SECONDS = 2
MESSAGE_TYPES = ["GGA", "GLL", "GSA", "GSV", "RMC", "VTG"]  # $PSRF103 message numbers 0..5
LOG_PORT_RATES = {"4800", "9600", "19200", "38400", "57600", "115200"}


def checksum(body):
    value = 0
    for char in body:
        value ^= ord(char)
    return "%02X" % value


def sentence(fields):
    body = ",".join(fields)
    return "$%s*%s\r\n" % (body, checksum(body))


def with_fix(line, fix):
    """The sentence as the receiver sends it with fix 0 (none), 2 (2D) or 3 (3D, unchanged)."""
    fields = line[1:line.index("*")].split(",")
    kind = fields[0][2:]
    if fix == 0 and kind == "GGA":
        fields[2:10] = ["", "", "", "", "0", "00", "", ""]
    elif fix == 0 and kind == "RMC":
        fields[2:7] = ["V", "", "", "", ""]
    elif kind == "GSA":
        fields[2] = "1" if fix == 0 else str(fix)
        if fix == 0:
            fields[3:18] = [""] * 15
    return sentence(fields)


def load_cycles(path):
    cycles, cycle = [], []
    with open(path) as capture:
        for line in capture:
            line = line.strip()
            if line.startswith("$"):
                cycle.append(line)
                if line[3:6] == "RMC":
                    cycles.append(cycle)
                    cycle = []
    return cycles


class Receiver:
    def __init__(self, baud):
        self.baud = baud
        self.rates = {"GGA": 1, "GLL": 0, "GSA": 1, "GSV": 1, "RMC": 1, "VTG": 0}
        self.no_fix_until = 0.0

    def fix(self, now):
        if now < self.no_fix_until:
            return 0
        if now < self.no_fix_until + TWO_D_SECONDS:
            return 2
        return 3

    def cycle_text(self, cycle, count, now):
        fix = self.fix(now)
        text = ""
        for line in cycle:
            rate = self.rates[line[3:6]]
            if rate and count % rate == 0:
                text += with_fix(line, fix)
        return text

    def command(self, line, now):
        """Acts on one line from the program; returns the reply to send, if any."""
        good = None
        if "*" in line:
            body, _, given = line[1:].partition("*")
            good = checksum(body) == given.strip().upper()
        else:
            body = line[1:]
        fields = body.split(",")
        print("received %s (checksum %s)" % (line, {True: "good", False: "bad", None: "none"}[good]), flush=True)
        if good is False:
            return ""
        if fields[0] == "PSRF104" and good and fields[-1] in NO_FIX_SECONDS:
            self.no_fix_until = now + NO_FIX_SECONDS[fields[-1]]
        elif fields[0] == "PSRF101" and good:
            self.no_fix_until = now + FACTORY_NO_FIX_SECONDS
        elif fields[0] == "PSRF103" and good and len(fields) == 5 and fields[2] == "00" and fields[1] in ("00", "01", "02", "03", "04", "05"):
            self.rates[MESSAGE_TYPES[int(fields[1])]] = int(fields[3]) if fields[3].isdigit() else 0
        elif fields[0] == "LOGPORT" and len(fields) == 2:
            return "$OK\r\n" if fields[1] in LOG_PORT_RATES else "$ERROR\r\n"
        elif fields[0] == "DUMPLOG":
            return "$OK\r\n"
        return ""


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--port", default="/dev/ttyUSB0", help="link to make for the port")
    parser.add_argument("--baud", type=int, default=4800, help="the receiver's baud rate")
    parser.add_argument("--capture", default=os.path.join(os.path.dirname(os.path.abspath(__file__)), "nmea.txt"))
    args = parser.parse_args()

    cycles = load_cycles(args.capture)
    receiver = Receiver(args.baud)
    speed = getattr(termios, "B%d" % args.baud)

    master, slave = os.openpty()
    slave_name = os.ttyname(slave)
    os.close(slave)  # the receiver keeps only the master side; POLLHUP then means "port closed"
    os.set_blocking(master, False)
    if os.path.lexists(args.port):
        os.remove(args.port)
    os.symlink(slave_name, args.port)
    signal.signal(signal.SIGTERM, lambda *_: exit(0))
    print("receiver on %s (%s) at %d bps" % (args.port, slave_name, args.baud), flush=True)

    poller = select.poll()
    poller.register(master, select.POLLIN)
    was_open, count, next_cycle, pending = False, 0, 0.0, b""
    try:
        while True:
            events = poller.poll(50)
            now = time.monotonic()
            if any(event & select.POLLHUP for _, event in events):
                was_open, pending = False, b""
                time.sleep(0.05)
                continue
            is_open = termios.tcgetattr(master)[5] == speed
            if is_open and not was_open:
                print("port opened at %d bps" % args.baud, flush=True)
                next_cycle = now
            was_open = is_open
            reply = ""
            if events:
                try:
                    data = os.read(master, 4096)
                except OSError:
                    data = b""
                if is_open:
                    pending += data
                    while b"\n" in pending:
                        line, _, pending = pending.partition(b"\n")
                        line = line.decode("ascii", "replace").strip()
                        if line.startswith("$"):
                            reply += receiver.command(line, now)
            if is_open and now >= next_cycle:
                reply += receiver.cycle_text(cycles[count % len(cycles)], count, now)
                count += 1
                next_cycle += 1.0
            if reply:
                try:
                    os.write(master, reply.encode("ascii"))
                except OSError:
                    pass  # the program is not reading: drop the output, as a UART would
    finally:
        if os.path.islink(args.port):
            os.remove(args.port)


if __name__ == "__main__":
    main()
