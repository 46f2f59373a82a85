#!/usr/bin/env python3
"""替身（stand-in）：一台无显示屏的对讲机，挂在伪终端上。

它按 src/Data/WriFreq1.cs 的协议应答（无回显的写频线）：握手、密钥校验、8 字节块的读写、结束。
存储区 0x0000-0x03FF 在它运行期间保存写入的内容并在读时交回；
0x03E0 起是序列号（12 字节）、频段、跳频，0x03F0 起是插入信息（16 字节）。
伪终端链接在 --link 给出的名字上（SerialPort.GetPortNames 列出 /dev/ttyS*、/dev/ttyUSB*、/dev/ttyACM*），
就绪后把该名字打印到标准输出。--off 时它像关着机的电台：端口在，但不应答。
"""
import argparse
import os
import signal
import sys
import tty

parser = argparse.ArgumentParser(description="stand-in radio on a pseudo-terminal")
parser.add_argument("--link", required=True, help="e.g. /dev/ttyUSB9")
parser.add_argument("--serial", default="")
parser.add_argument("--band", type=int, default=0, help="0 400-520MHz, 1 136-174, 2 200-260, 3 400-470")
parser.add_argument("--model", default="MYT-390", help="MYT-390 or MYT-369")
parser.add_argument("--version", default="V1.00")
parser.add_argument("--emb", default="", help="embedded information, 16 ASCII at most")
parser.add_argument("--off", action="store_true", help="never answer")
args = parser.parse_args()

memory = bytearray(b"\xff" * 0x400)
memory[0x03E0:0x03EC] = args.serial.encode("ascii").ljust(12, b"\0")[:12]
memory[0x03EC:0x03EE] = bytes([args.band, 0])
memory[0x03F0:0x0400] = args.emb.encode("ascii").ljust(16, b"\0")[:16]


def xor(data):
    check = 0
    for b in data:
        check ^= b
    return check


def packet(payload, length=None):
    """0x24、长度、0x81、内容、内容的异或校验"""
    return bytes([0x24, len(payload) + 2 if length is None else length, 0x81]) + payload + bytes([xor(payload)])


ACK = packet(b"\x06")


def answer(payload):
    if payload == b"\x02CONNECT\x02":
        info = args.model.encode("ascii")[:7].ljust(7, b"\0") + bytes([args.band])
        return packet(info + args.version.encode("ascii")[:6].ljust(6, b"\0"), 0x0E)
    if payload[:1] in (b"R", b"W") and payload[1:] in (b"XY@16\0", b"END"):
        return ACK
    addr = int.from_bytes(payload[1:3], "big")
    if payload[:1] == b"R" and len(payload) == 4 and addr + 8 <= len(memory):
        return packet(payload + bytes(memory[addr:addr + 8]))
    if payload[:1] == b"W" and len(payload) == 12 and addr + 8 <= len(memory):
        memory[addr:addr + 8] = payload[4:12]
        return ACK
    return None


def serve(fd):
    buf = b""
    while True:
        buf += os.read(fd, 1024)
        while True:
            start = buf.find(b"\x24")
            if start < 0 or len(buf) < start + 2 or len(buf) < start + buf[start + 1] + 2:
                break
            buf = buf[start:]
            end = buf[1] + 2
            payload, check = buf[3:end - 1], buf[end - 1]
            buf = buf[end:]
            reply = answer(payload) if check == xor(payload) and not args.off else None
            if reply:
                os.write(fd, reply)


master, slave = os.openpty()
tty.setraw(slave)
if os.path.lexists(args.link):
    os.remove(args.link)
os.symlink(os.ttyname(slave), args.link)
signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
print(args.link, flush=True)
try:
    serve(master)
except KeyboardInterrupt:
    pass
finally:
    os.remove(args.link)
