#!/usr/bin/env python3
"""Stand-in for an XPort network adapter (not the real device), on 127.0.0.1 only.

UDP (default 30718): answers the discovery query 00 00 00 F6 with 00 00 00 F7 and a few plain bytes.
TCP (default 30704): the GPIO commands of Program.SetXportGPIO. Each command is 9 bytes:
command byte, 4-byte mask (LSB first), 4-byte value (LSB first). 0x19 sets the pin directions and
0x1B the pin states (only the bits in the mask); the answer is 5 bytes: the command byte and the
4-byte state (directions for 0x19/0x11, pin states for all other commands).
Usage: xport_stub.py [--udp-port N] [--tcp-port N]; prints "ready" when listening.
"""
import argparse, socket, struct, threading

HOST = "127.0.0.1"
pins = {"dir": 0, "state": 0}
lock = threading.Lock()


def serve_udp(sock):
    while True:
        data, peer = sock.recvfrom(64)
        if data[:4] == b"\x00\x00\x00\xf6":
            sock.sendto(b"\x00\x00\x00\xf7" + b"XPORT-STUB", peer)


def serve_client(conn):
    with conn:
        buf = b""
        while True:
            chunk = conn.recv(64)
            if not chunk:
                return
            buf += chunk
            while len(buf) >= 9:
                cmd, mask, value = struct.unpack("<BII", buf[:9])
                buf = buf[9:]
                key = "dir" if cmd in (0x19, 0x11) else "state"
                with lock:
                    if cmd in (0x19, 0x1B):
                        pins[key] = (pins[key] & ~mask) | (value & mask)
                    answer = struct.pack("<BI", cmd, pins[key])
                conn.sendall(answer)


def main():
    parser = argparse.ArgumentParser(description="XPort stand-in on 127.0.0.1")
    parser.add_argument("--udp-port", type=int, default=30718)
    parser.add_argument("--tcp-port", type=int, default=30704)
    args = parser.parse_args()
    udp = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
    udp.bind((HOST, args.udp_port))
    tcp = socket.socket(socket.AF_INET, socket.SOCK_STREAM)
    tcp.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    tcp.bind((HOST, args.tcp_port))
    tcp.listen(4)
    threading.Thread(target=serve_udp, args=(udp,), daemon=True).start()
    print("ready", flush=True)
    while True:
        conn, _ = tcp.accept()
        threading.Thread(target=serve_client, args=(conn,), daemon=True).start()


if __name__ == "__main__":
    main()
