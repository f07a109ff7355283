#!/usr/bin/env python3
"""Stand-in for the fiscal printer, on a pseudo-terminal: answers what FP Jumpers asks over GS
and KP, and prints each option word it stores. Mono opens the pty only with libptyioctl.so
(ptyioctl.c) in LD_PRELOAD.
Usage: printer.py LINK LENGTH FACTORY_NUMBER [WORD]"""
import os, sys, time, tty

link, length, number = sys.argv[1], int(sys.argv[2]), sys.argv[3].encode()
word = int(sys.argv[4], 0) if len(sys.argv) > 4 else 0
busy_until = 0  # busy for a moment after a store, and takes no word then

master, slave = os.openpty()  # slave stays open, so the pty lives on between the program's opens
tty.setraw(slave)
if os.path.lexists(link):
    os.remove(link)
os.symlink(os.ttyname(slave), link)


def read(n):
    data = b''
    while len(data) < n:
        data += os.read(master, n - len(data))
    return data


while True:
    start = read(1)
    if start not in (b'\x1d', b'\x02'):
        continue
    cmd = start + read(1)
    if cmd == b'\x1dS':
        os.write(master, bytes([time.time() < busy_until]))
    elif cmd == b'\x1dN':
        os.write(master, number)
    elif cmd in (b'\x1dj', b'\x02s'):
        os.write(master, word.to_bytes(4, 'little')[:length])
    elif cmd in (b'\x1dJ', b'\x02w'):
        value = int.from_bytes(read(length), 'little')
        if time.time() < busy_until:
            print(f'busy, ignored 0x{value:0{2 * length}x}', flush=True)
            continue
        word = value
        busy_until = time.time() + 0.5
        print(f'stored 0x{word:0{2 * length}x}', flush=True)
