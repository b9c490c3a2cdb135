#!/usr/bin/env python3
"""Stand-in for the PH_08 device on its serial line; not part of the program.

It acts as one Modbus RTU slave on a pseudo-terminal that it creates itself, linked at the
path given on the command line, and holds the device's 154 holding registers in memory:
1 master timeout, 2 baud rate, 3 parity code, 4 stop bits, 5-54 pairing modes,
55-104 input IDs, 105-154 output IDs. It answers function 3 (read holding registers) and
function 16 (write multiple registers); a frame with a bad CRC or for another slave address
gets no answer, as on a real line.

    python3 stubs/device.py /dev/ttyUSB0 [slave address, default 1]
"""
import os
import select
import signal
import sys
import tty

REGISTERS = 154
GAP = 0.02  # silence that ends a frame, in seconds


def crc16(data):
    crc = 0xFFFF
    for byte in data:
        crc ^= byte
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return bytes([crc & 0xFF, crc >> 8])


def answer(frame, address, registers):
    """The reply to one request frame, or None where the device stays silent."""
    if len(frame) < 8 or crc16(frame[:-2]) != frame[-2:] or frame[0] != address:
        return None
    function, start, count = frame[1], frame[2] << 8 | frame[3], frame[4] << 8 | frame[5]
    if start < 1 or start + count - 1 > REGISTERS:
        return None
    if function == 3:
        body = b''.join(registers[r].to_bytes(2, 'big') for r in range(start, start + count))
        reply = bytes([address, 3, (2 * count) & 0xFF]) + body
    elif function == 16 and len(frame) == 9 + 2 * count and frame[6] == (2 * count) & 0xFF:
        for i in range(count):
            registers[start + i] = frame[7 + 2 * i] << 8 | frame[8 + 2 * i]
        reply = frame[:6]
    else:
        return None
    print('function %d start %d count %d' % (function, start, count), flush=True)
    return reply + crc16(reply)


def main():
    link = sys.argv[1]
    address = int(sys.argv[2]) if len(sys.argv) > 2 else 1
    # Factory state: timeout 1000, 9600 baud, parity 0, 1 stop bit, every channel 0.
    registers = [0] * (REGISTERS + 1)
    registers[1:5] = [1000, 9600, 0, 1]
    master, slave = os.openpty()
    tty.setraw(slave)
    if os.path.islink(link):  # left by a run that was killed
        os.remove(link)
    os.symlink(os.ttyname(slave), link)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    print('device %d on %s' % (address, link), flush=True)
    try:
        frame = b''
        while True:
            ready, _, _ = select.select([master], [], [], GAP if frame else None)
            if ready:
                frame += os.read(master, 1024)
                continue
            reply = answer(frame, address, registers)
            frame = b''
            if reply:
                os.write(master, reply)
    finally:
        os.remove(link)


if __name__ == '__main__':
    main()
