#!/usr/bin/env python3
"""Stand-in for a 12-86 PSD pager transmitter on its serial port.

Makes a pseudo-terminal, links it at PATH (e.g. /dev/ttyUSB7, where Config's port list shows it)
and speaks the device's serial protocol as Galritro's MainForm and SerialComms use it: raw
9600 8N1 lines ending in CR. It signs on with 1286 until it gets +PR and answers TESTMODE; then it
answers reads (+X?) from its memory and writes (+X=VALUE) with OK, storing the value, or FAIL for
a value not of the command's form. When the port is closed it signs on again once it is reopened.

Usage: psd_device.py PATH
"""
import os
import pty
import re
import select
import signal
import sys
import time
import tty

FORMS = {"+B": "[0-9A-F]{2}", "+F": "[0-9A-F]{4}", "+C5": "[0-9A-F]{6}"}
FORMS.update({"+M%d" % i: "C[AN][0-9]{7} [1-4] .*" for i in range(1, 6)})
FORMS.update({"+C%d" % i: "[0-9A-F]{6}" for i in range(1, 5)})

# The device's own memory: 439.5125 MHz, five buttons, RIC codes 1111, 2222, 100000 and 2000000,
# unit ID 12 on an alphanumeric pager (bit 7), outputs 0xDE, default value 0.
MEMORY = {
    "+B": "13", "+F": "EDD0",
    "+M1": "CA0012345 2 Fire exit 1", "+M2": "CN0023456 3 112", "+M3": "CA0034567 4 Reception",
    "+M4": "CN0045678 1 [E]-U", "+M5": "CA0056789 1 Call the desk",
    "+C1": "000457", "+C2": "0008AE", "+C3": "0186A0", "+C4": "1E8480", "+C5": "8CDE00",
}


def answer(line, memory):
    """The device's reply to one command line in test mode."""
    if line.endswith("?") and line[:-1] in memory:
        return memory[line[:-1]]
    cmd, eq, value = line.partition("=")
    if eq and cmd in FORMS and re.fullmatch(FORMS[cmd], value):
        memory[cmd] = value
        return "OK"
    return "FAIL"


def run(path):
    master, slave = pty.openpty()
    tty.setraw(slave)
    name = os.ttyname(slave)
    os.close(slave)
    if os.path.lexists(path):
        os.remove(path)
    os.symlink(name, path)
    print("12-86 PSD stand-in on %s (%s)" % (path, name), flush=True)

    memory = dict(MEMORY)
    poller = select.poll()
    poller.register(master, select.POLLIN)
    test_mode, pending, signed_on = False, b"", 0.0
    try:
        while True:
            events = poller.poll(100)
            if any(ev & select.POLLHUP and not ev & select.POLLIN for _, ev in events):
                test_mode, pending = False, b""  # the port is closed: sign on when it is reopened
                time.sleep(0.1)
                continue
            if events:
                try:
                    pending += os.read(master, 1024)
                except OSError:
                    continue
            while b"\r" in pending:
                raw, pending = pending.split(b"\r", 1)
                line = raw.decode("latin-1").strip()
                if line == "+PR":
                    test_mode = True
                    reply = "TESTMODE"
                elif test_mode and line:
                    reply = answer(line, memory)
                else:
                    continue
                os.write(master, (reply + "\r").encode("latin-1"))
            if not test_mode and time.monotonic() - signed_on >= 1:
                os.write(master, b"1286\r")
                signed_on = time.monotonic()
    finally:
        os.remove(path)


if __name__ == "__main__":
    if len(sys.argv) != 2:
        sys.exit(__doc__)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    run(sys.argv[1])
