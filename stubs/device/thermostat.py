#!/usr/bin/env python3
# Stand-in for the refrigeration thermostats Telvovel talks to on its COM port: a Modbus RTU slave
# on a pseudo-terminal, holding the registers of each slave id given on the command line.
#
# Start: python3 thermostat.py [--baud N] ID [ID ...]      e.g. python3 thermostat.py 1 5
# With --baud N it answers at the pace of an N baud line (10 bits a byte); without, at once.
# Its first stdout line is the path of the terminal to open (e.g. /dev/pts/3); it then serves until
# killed. (Mono's SerialPort.Open on a pseudo-terminal needs ptyline.c preloaded, see there.)
#
# Requests are 8 bytes [slave, fc, regHi, regLo, countOrValueHi, lo, crcLo, crcHi], CRC-16/Modbus
# (poly 0xA001, init 0xFFFF, low byte first; 01 03 00 00 00 01 -> 84 0A).
#   FC3 read holding registers, FC4 read input registers: [slave, fc, 2N, data big-endian..., crc]
#   FC6 write single register: the request echoed
#   a register or count outside the device's table: exception [slave, fc|0x80, 02, crc]
# A request to an id it does not hold, or with a bad CRC, gets no answer; a frame whose CRC is
# wrong is resynchronised by dropping its first byte.
#
# Holding registers 0x00-0x12 (as Communication.Repository names them), input registers 0-4; values
# are 16-bit, signed where the program reads them signed (HexToBit). Writing SlaveIdParam (0x11)
# moves the device to that id, as the thermostat does, when the id is 1..254 and not taken.
import errno
import os
import pty
import select
import sys
import time
import tty

HOLDING_DEFAULTS = [
    40,    # 0x00 TempSetVal        4.0 (tenths)
    0,     # 0x01 SelectParam       0 = C, 1 = F
    1,     # 0x02 SepEnabParam      1 = tenths
    20,    # 0x03 Hysteresis        2.0
    -400,  # 0x04 MinTempSet        -40.0
    400,   # 0x05 MaxTempSet        40.0
    0,     # 0x06 SenOffsetParam
    0,     # 0x07 OperatingType
    1,     # 0x08 CompresStartDelay
    3,     # 0x09 CompresStopStart
    3,     # 0x0A CompresStopStart1
    0,     # 0x0B SensDefectParam
    10,    # 0x0C CompresIsActiv
    5,     # 0x0D CompresIsInActiv
    1,     # 0x0E BuzzerFun
    0,     # 0x0F BuzzerIsActiv
    1,     # 0x10 CommModSel
    0,     # 0x11 SlaveIdParam      (set to the slave's id)
    0,     # 0x12 ProgSecAccPass
]
SLAVE_ID_REGISTER = 0x11

INPUT_DEFAULTS = [
    52,    # 0 temperature          5.2 (signed, tenths)
    1,     # 1 LED status
    0,     # 2 device status        bit1 buzzer, bit2 sensor lost
    1,     # 3 output status
    1,     # 4 device type/version
]


def crc16(data):
    crc = 0xFFFF
    for b in data:
        crc ^= b
        for _ in range(8):
            if crc & 1:
                crc = (crc >> 1) ^ 0xA001
            else:
                crc >>= 1
    return crc


def with_crc(frame):
    crc = crc16(frame)
    return bytes(frame) + bytes([crc & 0xFF, crc >> 8])


def crc_ok(frame):
    crc = crc16(frame[:-2])
    return frame[-2] == (crc & 0xFF) and frame[-1] == (crc >> 8)


class Devices:
    def __init__(self, ids):
        self.holding = {}
        self.inputs = {}
        for i in ids:
            self.holding[i] = list(HOLDING_DEFAULTS)
            self.holding[i][SLAVE_ID_REGISTER] = i
            self.inputs[i] = list(INPUT_DEFAULTS)

    def answer(self, frame):
        slave, fc = frame[0], frame[1]
        if slave not in self.holding:
            return None
        reg = frame[2] << 8 | frame[3]
        value = frame[4] << 8 | frame[5]
        if fc in (3, 4):
            table = self.holding[slave] if fc == 3 else self.inputs[slave]
            if value < 1 or value > 125 or reg + value > len(table):
                return with_crc([slave, fc | 0x80, 2])
            data = []
            for v in table[reg:reg + value]:
                v &= 0xFFFF
                data += [v >> 8, v & 0xFF]
            return with_crc([slave, fc, 2 * value] + data)
        if fc == 6:
            table = self.holding[slave]
            if reg >= len(table):
                return with_crc([slave, fc | 0x80, 2])
            table[reg] = value - 0x10000 if value >= 0x8000 else value
            if reg == SLAVE_ID_REGISTER and value != slave and 1 <= value <= 254 \
                    and value not in self.holding:
                self.holding[value] = self.holding.pop(slave)
                self.inputs[value] = self.inputs.pop(slave)
            return bytes(frame)
        return with_crc([slave, fc | 0x80, 1])


def main():
    args = sys.argv[1:]
    baud = 0
    if args[:1] == ["--baud"]:
        baud = int(args[1])
        args = args[2:]
    if not args:
        sys.stderr.write("usage: thermostat.py [--baud N] ID [ID ...]\n")
        sys.exit(2)
    devices = Devices([int(a) for a in args])

    master, slave = pty.openpty()
    tty.setraw(slave)
    sys.stdout.write(os.ttyname(slave) + "\n")
    sys.stdout.flush()
    # The slave side stays open here too, so that the terminal lives on when the program closes
    # and reopens its port.

    buf = b""
    while True:
        select.select([master], [], [])
        try:
            chunk = os.read(master, 256)
        except OSError as e:
            if e.errno == errno.EIO:
                continue
            raise
        buf += chunk
        while len(buf) >= 8:
            frame = buf[:8]
            if not crc_ok(frame):
                buf = buf[1:]
                continue
            buf = buf[8:]
            reply = devices.answer(frame)
            if reply is not None:
                if baud:
                    for b in reply:
                        os.write(master, bytes([b]))
                        time.sleep(10.0 / baud)
                else:
                    os.write(master, reply)


if __name__ == "__main__":
    try:
        main()
    except KeyboardInterrupt:
        pass
