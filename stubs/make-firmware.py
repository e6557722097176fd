#!/usr/bin/env python3
"""Writes sample firmware files (.xfw, .xfp) for the simulated X1 system of stubs/sample-system.

Usage: python3 stubs/make-firmware.py [folder]   (default: firmware)

The files follow the block layout the flash writer (006 XfwFile, XfpFile) reads: every block is
tag | total size | options | CRC-32 over the block with the CRC field zeroed, then its body.
An XFW (version 2) is a header block 0xE855 (version 2, compatible devices: device type GUID,
minimum and maximum hardware major), a software descriptor 0xE857 (magic 0x5A5AAA55, one tag
0x701 with the 60-byte software version) and the main application block 0xE860.
An XFP is a header block 0xE854 (version, name, reference, date, description, compatible devices)
followed by the blocks of its XFW files.
"""
import os
import struct
import sys
import zlib

MAGIC = 0x5A5AAA55


def block(tag, body, options=0):
    raw = struct.pack('<IIII', tag, 16 + len(body), options, 0) + body
    crc = zlib.crc32(raw) & 0xFFFFFFFF
    return raw[:12] + struct.pack('<I', crc) + raw[16:]


def text(value, size):
    return value.encode('ascii')[:size].ljust(size, b'\0')


def sw_version(version, build, guid, date='2022-01-15', time='10:00:00', flags=4, svn=5000):
    major, minor, release = (int(part) for part in version.split('.'))
    return (struct.pack('<IIII', major, minor, release, build) + text('SIM', 4) + text(date, 12)
            + text(time, 12) + struct.pack('<IIII', flags, svn, 0, guid))


def devices(records):
    return struct.pack('<I', len(records)) + b''.join(struct.pack('<III', *record) for record in records)


def xfw(device_type, hw_min, hw_max, guid, version, build=1, payload=b''):
    header = block(0xE855, struct.pack('<I', 2) + devices([(device_type, hw_min, hw_max)]))
    # magic at 28, tag count at 32, tag table at 44; data offsets count from byte 24
    descriptor = block(0xE857, bytes(12) + struct.pack('<II', MAGIC, 1) + bytes(8)
                       + struct.pack('<II', 0x701, 52 - 24) + sw_version(version, build, guid))
    application = block(0xE860, payload or bytes((i * 31 + guid) & 0xFF for i in range(256)))
    return header + descriptor + application


def xfp(version, name, xfws, records, description='Sample firmware package'):
    major, minor, release = (int(part) for part in version.split('.'))
    desc = description.encode('utf-8')
    body = (struct.pack('<III', major, minor, release) + text(name, 64) + text('SIM-0001', 16)
            + text('2022-01-15 10:00', 18) + struct.pack('<I', len(desc)) + desc + devices(records))
    return block(0xE854, body) + b''.join(xfws)


def main():
    folder = sys.argv[1] if len(sys.argv) > 1 else 'firmware'
    os.makedirs(folder, exist_ok=True)
    power_base = xfw(0x80010001, 1, 3, 0x81000002, '3.3.0', 90)
    master = xfw(0x80010010, 3, 3, 0x81000011, '4.1.0', 160)
    seating = xfw(0x80010005, 1, 2, 0x81000051, '2.1.0', 42)
    files = {
        'powerbase-3.3.0.xfw': power_base,
        'master-4.1.0.xfw': master,
        'seating-2.1.0.xfw': seating,
        'actuator-1.1.0.xfw': xfw(0x80010006, 1, 1, 0x81000061, '1.1.0', 3),
        'system-1.0.0.xfp': xfp('1.0.0', 'Sample system', [power_base, master, seating],
                                [(0x80010001, 1, 3), (0x80010010, 3, 3), (0x80010005, 1, 2)]),
        # one byte of the application block changed after its CRC was taken
        'bad-crc.xfw': power_base[:-1] + bytes([power_base[-1] ^ 0xFF]),
    }
    for name, data in files.items():
        with open(os.path.join(folder, name), 'wb') as out:
            out.write(data)
        print(os.path.join(folder, name), len(data), 'bytes')


if __name__ == '__main__':
    main()
