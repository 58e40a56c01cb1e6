#!/usr/bin/env python3
"""Stand-in for the energy meter (a device, not rebuilt here): one Modbus slave with 65536 holding
registers, served as Modbus RTU on a pseudo-terminal and, with --tcp, as Modbus TCP on 127.0.0.1.

    python3 stubs/meter.py /dev/ttyUSB0 [--tcp 1502] [--address 1] [ADDRESS=VALUE ...]

The path is linked to the slave end of the pty, which this script keeps open itself so the line
does not hang up when the program closes its port. ADDRESS and VALUE take decimal or 0x hex.
It answers 03 and 04 (read), 16 (write), echoes the 0x0E command frames (the clock frame
0E A5 02 YY MM DD hh mm ss wd sets the clock registers 06B4-06B7), answers a DL/T 645 frame with
a DL/T 645 reply (over TCP too, sent without a header), ignores frames with a bad CRC or for another address, gives no reply to
address 0, and answers an unknown function with exception 01. Registers FF00-FF0F hold the
version text. Each command frame it acknowledges is printed as "command <hex>".
"""
import os, select, signal, socket, sys, threading, time, tty

CLOCK, VERSION = 0x06B4, 0xFF00
registers = [0] * 65536
lock = threading.Lock()


def crc16(data):
    crc = 0xFFFF
    for b in data:
        crc ^= b
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return bytes([crc & 0xFF, crc >> 8])


def set_bytes(address, data):
    for i in range(0, len(data), 2):
        registers[address + i // 2] = data[i] << 8 | data[i + 1]


def handle(pdu):
    """Returns the reply PDU for a request PDU."""
    function = pdu[0]
    with lock:
        if function in (3, 4) and len(pdu) == 5:
            start, count = int.from_bytes(pdu[1:3], 'big'), int.from_bytes(pdu[3:5], 'big')
            if not 1 <= count <= 125 or start + count > 65536:
                return bytes([function | 0x80, 2])
            data = b''.join(registers[start + i].to_bytes(2, 'big') for i in range(count))
            return bytes([function, len(data)]) + data
        if function == 16 and len(pdu) >= 6 and len(pdu) == 6 + pdu[5]:
            start = int.from_bytes(pdu[1:3], 'big')
            if start * 2 + pdu[5] > 131072:
                return bytes([function | 0x80, 2])
            set_bytes(start, pdu[6:])
            return pdu[:5]
        if function == 0x0E:
            if pdu[1:3] == b'\xa5\x02' and len(pdu) >= 10:
                set_bytes(CLOCK, pdu[3:10] + b'\x00')
            print('command', pdu.hex(), flush=True)
            return pdu
    return bytes([function | 0x80, 1])


def dlt645_reply(frame):
    """A DL/T 645 frame: 68, six address bytes, 68, control, length, data, sum, 16."""
    if len(frame) < 12 or frame[7] != 0x68 or frame[-1] != 0x16 or len(frame) != 12 + frame[9] \
            or sum(frame[:-2]) & 0xFF != frame[-2]:
        return None
    print('command', frame.hex(), flush=True)
    reply = frame[:8] + bytes([frame[8] | 0x80, 0])
    return reply + bytes([sum(reply) & 0xFF, 0x16])


def serve_rtu(master, address):
    buffer = b''
    while True:
        # A frame ends when the line stays silent (RTU framing by gaps).
        ready = select.select([master], [], [], 0.03 if buffer else None)[0]
        if ready:
            buffer += os.read(master, 512)
            continue
        frame, buffer = buffer, b''
        reply = dlt645_reply(frame) if frame[0] == 0x68 else None
        if reply:
            os.write(master, reply)
        elif len(frame) >= 4 and crc16(frame[:-2]) == frame[-2:] and frame[0] in (address, 0):
            reply = bytes([address]) + handle(frame[1:-2])
            if frame[0]:
                os.write(master, reply + crc16(reply))


def serve_tcp_client(connection):
    with connection:
        while True:
            header = connection.recv(7, socket.MSG_WAITALL)
            if len(header) < 7:
                return
            first = connection.recv(1, socket.MSG_WAITALL)
            if header[0] == 0x68 and first == b'\x68':
                # A DL/T 645 frame sent as it is, with no MBAP header.
                rest = connection.recv(2, socket.MSG_WAITALL)
                reply = dlt645_reply(header + first + rest + connection.recv(rest[-1] + 2, socket.MSG_WAITALL))
                if reply:
                    connection.sendall(reply)
                continue
            pdu = first + connection.recv(int.from_bytes(header[4:6], 'big') - 2, socket.MSG_WAITALL)
            reply = handle(pdu)
            connection.sendall(header[:4] + (len(reply) + 1).to_bytes(2, 'big') + header[6:7] + reply)


def serve_tcp(port):
    server = socket.socket()
    server.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    server.bind(('127.0.0.1', port))
    server.listen()
    while True:
        threading.Thread(target=serve_tcp_client, args=(server.accept()[0],), daemon=True).start()


def main(args):
    path, address, tcp = args[0], 1, None
    now = time.localtime()
    set_bytes(CLOCK, bytes([now.tm_year % 100, now.tm_mon, now.tm_mday, now.tm_hour, now.tm_min, now.tm_sec,
                            (now.tm_wday + 1) % 7, 0]))
    set_bytes(VERSION, b'METER V1.00'.ljust(32))
    rest = iter(args[1:])
    for arg in rest:
        if arg == '--tcp':
            tcp = int(next(rest))
        elif arg == '--address':
            address = int(next(rest))
        else:
            register, value = arg.split('=')
            registers[int(register, 0)] = int(value, 0) & 0xFFFF
    master, slave = os.openpty()
    tty.setraw(slave)
    if os.path.islink(path):
        os.unlink(path)
    os.symlink(os.ttyname(slave), path)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    try:
        if tcp:
            threading.Thread(target=serve_tcp, args=(tcp,), daemon=True).start()
        print('meter ready on', path, flush=True)
        serve_rtu(master, address)
    finally:
        os.unlink(path)


if __name__ == '__main__':
    main(sys.argv[1:])
