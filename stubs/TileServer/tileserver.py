#!/usr/bin/env python3
"""Stand-in for the tile servers on the internet (Tianditu, Google China, Baidu, AMap,
OpenStreetMap, Bing, ArcGIS and the other sources' hosts), which can't be reached here.

Every GET is answered with a 256x256 PNG drawn for the request: the tile numbers (z, x, y) are
read from the address the way each source writes them, the background colour is
(x % 256, y % 256, z) and "z/x/y" is written in the middle. A Google satellite tile also shows
the imagery of the version asked for (lyrs=s@N): the imagery changes every 20 versions, its first
version is written under "z/x/y", and a later imagery's tile is longer than an earlier one's. A tile outside the world's grid
(x or y not in 0 .. 2^z - 1), or an address with no tile numbers, gets 404. The geocoding and place-search services (placeservice.py) answer from the place
list places.json. Requests come straight (hosts file: the source's host name -> 127.0.0.1) or
through the program's proxy setting (a proxy request names the whole address).
Standard library only."""

import argparse
import json
import re
import ssl
import struct
import sys
import threading
import zlib
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qsl, urlsplit

import placeservice

SIZE = 256

# 3x5 glyphs, one string per row, for the text drawn on a tile.
GLYPHS = {
    "0": ["111", "101", "101", "101", "111"], "1": ["010", "110", "010", "010", "111"],
    "2": ["111", "001", "111", "100", "111"], "3": ["111", "001", "111", "001", "111"],
    "4": ["101", "101", "111", "001", "001"], "5": ["111", "100", "111", "001", "111"],
    "6": ["111", "100", "111", "101", "111"], "7": ["111", "001", "010", "010", "010"],
    "8": ["111", "101", "111", "101", "111"], "9": ["111", "101", "111", "001", "111"],
    "/": ["001", "001", "010", "100", "100"], "-": ["000", "000", "111", "000", "000"],
    "?": ["111", "001", "011", "000", "010"],
}


def chunk(kind, data):
    """A PNG chunk: length, kind, data, CRC."""
    return struct.pack(">I", len(data)) + kind + data + struct.pack(">I", zlib.crc32(kind + data))


def png(rows):
    """A PNG of SIZE x SIZE RGB pixels from rows of bytes."""
    raw = b"".join(b"\x00" + bytes(row) for row in rows)
    return (b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", SIZE, SIZE, 8, 2, 0, 0, 0))
            + chunk(b"IDAT", zlib.compress(raw, 6)) + chunk(b"IEND", b""))


def draw(colour, text, note=""):
    """A tile filled with colour, a black frame, text in the middle and note under it."""
    rows = [bytearray(bytes(colour) * SIZE) for _ in range(SIZE)]
    for i in range(SIZE):
        for row, col in ((0, i), (SIZE - 1, i), (i, 0), (i, SIZE - 1)):
            rows[row][col * 3:col * 3 + 3] = b"\x00\x00\x00"
    ink = b"\x00\x00\x00" if sum(colour) > 384 else b"\xff\xff\xff"
    scale = max(1, min(6, (SIZE - 16) // (4 * len(text))))
    top = (SIZE - 5 * scale) // 2
    for line_top, line_text in ((top, text), (top + 7 * scale, note)):
        left = (SIZE - (4 * len(line_text) - 1) * scale) // 2
        for n, ch in enumerate(line_text):
            for gy, line in enumerate(GLYPHS.get(ch, GLYPHS["?"])):
                for gx, bit in enumerate(line):
                    if bit == "1":
                        x0 = left + (n * 4 + gx) * scale
                        for y in range(line_top + gy * scale, line_top + (gy + 1) * scale):
                            rows[y][x0 * 3:(x0 + scale) * 3] = ink * scale
    return png(rows)


def imagery_tile(colour, text, version):
    """The Google satellite tile of an imagery version: the imagery changes every 20 versions and
    its first version is drawn under text. The program tells versions apart by the length of the
    tile, so a comment chunk makes a later imagery's tile longer than every earlier one's."""
    epoch = version // 20
    tiles = [draw(colour, text, str(e * 20)) for e in range(epoch + 1)]
    longest = max(len(t) for t in tiles)
    tile = tiles[epoch]
    return tile[:-12] + chunk(b"tEXt", b"Comment\x00" + b" " * (longest - len(tile) + epoch)) + tile[-12:]


def tile_of(host, path, query):
    """(z, x, y, standard) read from the address, or None; standard is False where the numbers
    don't count from the top left of the world (no range check then)."""
    if not query and "=" in path.rsplit("/", 1)[-1]:
        query = path.rsplit("/", 1)[-1]  # Google China: /vt/lyrs=m@385&hl=..&x=..&y=..&z=..
    q = {k.lower(): v for k, v in parse_qsl(query, keep_blank_values=True)}
    nums = lambda *names: next((q[n] for n in names if re.fullmatch(r"-?\d+", q.get(n, ""))), None)
    x, y = nums("x", "tilecol"), nums("y", "tilerow")
    z = nums("z", "l", "zoom", "level", "tilematrix")
    if x is not None and y is not None and z is not None:
        z, x, y = int(z), int(x), int(y)
        if host.endswith(".map.bdimg.com"):
            # Baidu counts tiles from the centre of its grid, rows growing north.
            half = 1 << max(z - 1, 0)
            return z, x + half, half - 1 - y, True
        return z, x, y, True
    m = re.search(r"x=(-?\d+);y=(-?\d+);z=(\d+)", path + "?" + query)
    if m:
        return int(m.group(3)), int(m.group(1)), int(m.group(2)), False
    m = re.search(r"/(?:tiles/[a-z]*|comp/ch/)([0-3]+)(\.\w+)?$", path)
    if m:  # Bing quadkey: tiles/r<quadkey>[.png], comp/ch/<quadkey>
        x = y = 0
        for d in m.group(1):
            x, y = x * 2 + (int(d) & 1), y * 2 + (int(d) >> 1)
        return len(m.group(1)), x, y, True
    m = re.search(r"/tile/(\d+)/\d+/\d+/(-?\d+)/(-?\d+)\.", path)
    if m and host.endswith(".map.bdimg.com"):  # Baidu: tile/z/0/0/x/y.png, from the centre
        z, x, y = int(m.group(1)), int(m.group(2)), int(m.group(3))
        half = 1 << max(z - 1, 0)
        return z, x + half, half - 1 - y, True
    m = re.search(r"/(\d+)_(\d+)_(\d+)\.\w+$", path)
    if m:  # Google Night: <z>/<z>_<x>_<y>.jpg
        return int(m.group(1)), int(m.group(2)), int(m.group(3)), True
    m = re.search(r"/L(\d+)/R([0-9a-f]{8})/C([0-9a-f]{8})\.\w+$", path, re.I)
    if m:  # ArcGIS tile cache: L<zoom>/R<row, hex>/C<column, hex>.png
        return int(m.group(1)), int(m.group(3), 16), int(m.group(2), 16), True
    m = re.search(r"/(\d+)/(-?\d+)/(-?\d+)(\.\w+)?$", path)
    if m:
        a, b, c = int(m.group(1)), int(m.group(2)), int(m.group(3))
        if "/tile/" in path.lower():  # ArcGIS: tile/z/y/x
            return a, c, b, True
        return a, b, c, True
    return None


# The program's website answers its version check (VersionUtil in 003): the latest version
# number, and what that version brings. The latest version is the one the program is.
SITE = {
    ("www.mapdownloader.example", "/version.txt"): "4.9\n",
    ("www.mapdownloader.example", "/update.txt"): "4.9\n",
}


class TileHandler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def do_GET(self):
        parts = urlsplit(self.path)
        host = (parts.hostname or self.headers.get("Host", "").split(":")[0]).lower()
        if (host, parts.path) in SITE:
            self.answer(200, "text/plain; charset=utf-8", SITE[(host, parts.path)].encode("utf-8"))
            return
        if host in placeservice.SERVICES:
            found = placeservice.answer(host, parts.path, parts.query)
            if found is None:
                self.answer(404, "text/plain", b"no such service\n")
            else:
                self.answer(200, "application/json; charset=utf-8", json.dumps(found, ensure_ascii=False).encode("utf-8"))
            return
        tile = tile_of(host, parts.path, parts.query)
        if tile is None:
            self.answer(404, "text/plain", b"no tile in this address\n")
            return
        z, x, y, standard = tile
        if standard and not (0 <= z <= 30 and 0 <= x < (1 << z) and 0 <= y < (1 << z)):
            self.answer(404, "text/plain", b"no such tile\n")
            return
        colour, text = (x % 256, y % 256, z % 256), "%d/%d/%d" % (z, x, y)
        m = re.search(r"lyrs=s@(\d+)", self.path)
        self.answer(200, "image/png", imagery_tile(colour, text, int(m.group(1))) if m else draw(colour, text))

    def answer(self, status, kind, body):
        self.send_response(status)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        if self.command != "HEAD":
            self.wfile.write(body)

    do_HEAD = do_GET

    def log_request(self, code="-", size="-"):
        # Every request with --verbose, otherwise only the ones answered with an error.
        if self.server.verbose or int(code) >= 400:
            self.log_message('%s "%s" %s', self.headers.get("Host", "-"), self.requestline, code)

    def log_message(self, fmt, *args):
        sys.stderr.write("%s %s\n" % (self.address_string(), fmt % args))


def main():
    ap = argparse.ArgumentParser(description=__doc__.split("\n\n")[0])
    ap.add_argument("--bind", default="127.0.0.1")
    ap.add_argument("--http-port", type=int, default=80)
    ap.add_argument("--https-port", type=int, default=443, help="0: no https")
    ap.add_argument("--cert", help="server certificate (PEM) for https")
    ap.add_argument("--key", help="its private key (PEM)")
    ap.add_argument("--verbose", action="store_true")
    args = ap.parse_args()

    servers = [ThreadingHTTPServer((args.bind, args.http_port), TileHandler)]
    if args.https_port:
        https = ThreadingHTTPServer((args.bind, args.https_port), TileHandler)
        context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
        context.load_cert_chain(args.cert, args.key)
        https.socket = context.wrap_socket(https.socket, server_side=True)
        servers.append(https)
    for server in servers:
        server.daemon_threads = True
        server.verbose = args.verbose
    print("tile server on %s" % ", ".join("%s:%d" % s.server_address[:2] for s in servers), flush=True)
    for server in servers[1:]:
        threading.Thread(target=server.serve_forever, daemon=True).start()
    servers[0].serve_forever()


if __name__ == "__main__":
    main()
