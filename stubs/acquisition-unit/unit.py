#!/usr/bin/env python3
"""Stand-in for the seismic acquisition unit on the serial port.

It opens a pseudo-terminal and links it where Mono's SerialPort.GetPortNames() looks
(by default /dev/ttyUSB-seismic; give another path as the first argument, it must start
with /dev/ttyS, /dev/ttyUSB or /dev/ttyACM). Lines end with a carriage return, as on the unit.

  - While no program has answered, it greets with "G" twice a second; a "1" is answered
    with "<ADC>" and "<I ADC=1 VALUE= 0>".
  - ";N~" sets the gain (N is the index of G1..G1000) and echoes "<I ADC=1 VALUE= factor>";
    "1NNNN~" sets the logging time in ms (200..2300) and echoes "<I ADC=2 VALUE= NNNN>";
    "3NNNNNN~" sets the sample count, "^2~"/"^4~" the channels.
  - "T" (trigger) records a strike and streams: Offset (pretrigger ms), Log (ms), Chan, Gain,
    Samp (kHz), "start", one line per sample (4 hex digits per channel, 0x8000 = 0,
    13107 per unit), "stop", and "start" again once the unit is ready for the next strike.
    The wave is computed anew for every strike: noise, then after the trigger a damped shear
    pulse whose arrival, frequency and amplitude vary, scaled by the gain.
  - "I" reports the settings as the same header lines; "D" sends the last record again;
    "G", "P" and "0" (start, pause, stop) are taken without an answer.

The pseudo-terminal has no modem lines; Mono needs ptymodem.c (beside this file) preloaded
in the program that opens the port. Stop the stand-in with Ctrl+C or SIGTERM.
"""
import math
import os
import random
import select
import signal
import sys
import time
import tty

GAINS = [1, 2, 5, 10, 20, 50, 100, 200, 500, 1000]


class Unit:
    def __init__(self, master):
        self.master = master
        self.answered = False
        self.gain = 0
        self.log_ms = 200
        self.samples = 4000
        self.channels = 2
        self.last_record = []

    def send(self, *lines):
        for line in lines:
            os.write(self.master, (line + "\r").encode("ascii"))

    def headers(self):
        rate = max(1, self.samples // self.log_ms)
        return ["Offset\t%d" % (self.log_ms // 10), "Log\t%d" % self.log_ms, "Chan\t%d" % self.channels,
                "Gain\t%d" % GAINS[self.gain], "Samp\t%d" % rate]

    def record(self):
        rate = max(1, self.samples // self.log_ms)
        pretrigger = self.log_ms // 10
        arrival = pretrigger + random.uniform(0.1, 0.25) * self.log_ms
        freq = random.uniform(60.0, 140.0) / 1000.0          # cycles per ms
        damping = random.uniform(15.0, 40.0)                  # ms
        amplitude = random.uniform(0.6, 1.0) * 0.002 * GAINS[self.gain]
        lines = self.headers() + ["start"]
        for n in range(rate * self.log_ms):
            t = n / rate
            pulse = 0.0
            if t >= arrival:
                pulse = amplitude * math.exp(-(t - arrival) / damping) * math.sin(2 * math.pi * freq * (t - arrival))
            fields = []
            for ch in range(self.channels):
                value = pulse * (1.0 if ch % 2 == 0 else -0.6) + random.gauss(0.0, 0.00005 * GAINS[self.gain] + 0.001)
                fields.append("%04X" % min(0xFFFF, max(0, int(round(32768 + value * 13107)))))
            lines.append("".join(fields))
        return lines + ["stop", "start"]

    def command(self, text):
        self.answered = True
        if text == "1":
            self.send("<ADC>", "<I ADC=1 VALUE= 0>")
        elif text.startswith(";") and text.endswith("~"):
            self.gain = min(int(text[1:-1]), len(GAINS) - 1)
            self.send("<I ADC=1 VALUE= %d>" % GAINS[self.gain])
        elif text.startswith("1") and text.endswith("~"):
            self.log_ms = int(text[1:-1])
            self.send("<I ADC=2 VALUE= %d>" % self.log_ms)
        elif text.startswith("3") and text.endswith("~"):
            self.samples = int(text[1:-1])
        elif text.startswith("^") and text.endswith("~"):
            self.channels = int(text[1:-1])
        elif text == "T":
            self.last_record = self.record()
            self.send(*self.last_record)
        elif text == "D":
            self.send(*self.last_record)
        elif text == "I":
            self.send(*self.headers())


def main():
    link = sys.argv[1] if len(sys.argv) > 1 else "/dev/ttyUSB-seismic"
    master, slave = os.openpty()
    tty.setraw(slave)
    path = os.ttyname(slave)
    os.close(slave)
    if os.path.lexists(link):
        os.remove(link)
    os.symlink(path, link)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    print("acquisition unit stand-in on %s (%s)" % (link, path), flush=True)
    unit = Unit(master)
    pending = b""
    last_greeting = 0.0
    try:
        while True:
            ready, _, _ = select.select([master], [], [], 0.1)
            if ready:
                try:
                    data = os.read(master, 4096)
                except OSError:
                    # No program has the port open: the next one to open it is greeted anew.
                    unit.answered = False
                    pending = b""
                    time.sleep(0.1)
                    continue
                pending += data
                while b"\r" in pending:
                    line, pending = pending.split(b"\r", 1)
                    unit.command(line.decode("ascii", "replace").strip("\n"))
            elif not unit.answered and time.monotonic() - last_greeting >= 0.5:
                last_greeting = time.monotonic()
                try:
                    unit.send("G")
                except OSError:
                    pass
    finally:
        if os.path.islink(link):
            os.remove(link)


if __name__ == "__main__":
    main()
