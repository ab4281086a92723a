#!/usr/bin/env python3
# Makes the placeholder flash animations (the art and its export are missing) from flash.txt,
# one line an animation: NAME LABELS [IMAGE_ID ...].
# - Each animation has LABELS frames; label i stands at frame i.
# - Every frame holds the listed images, blank, in the animation's own coordinates: the k-th
#   (from 0) at x = 40 * (k % 10), y = 24 * (k // 10), each 36 x 20 in size (the size is set in
#   the UV table, nsSWF_UV_ID.sprite_uv_data, for the listed ids). A frame with no listed image
#   holds one image of id 0.
# - They go into the FLASH_BIN bundle ("flash" in the install list) as NAME.bytes, in the binary
#   form that SpriteAnime.ReadLabelData and ReadAnimeData read.
# It also makes the message table (MessageData.bytes): MESSAGES blank entries, as MessageLoader
# reads them (a count, the header table's offset, then 44-byte headers of empty texts).
# Run from the repository root: python3 example/flash/make_flash.py
import re
import struct
import zipfile

STEP_X, STEP_Y, PER_ROW = 40, 24, 10
SIZE_X, SIZE_Y = 36, 20
MESSAGES = 7345  # the highest number the code shows, 7344 (the deck's assist texts: 7343 + assist id - 1), plus one


def anime(labels, ids):
    ids = ids or [0]
    label = b"LABEL\0\0\0" + struct.pack("<H", 16 + 2 * labels).ljust(4, b"\0") + bytes([labels, 0, 0, 0])
    label += b"".join(struct.pack("<H", i) for i in range(labels))
    body = b"ANIME\0\0\0\0\0\0\0" + struct.pack("<HHHH", labels, 0, len(ids), 0)
    body += b"".join(struct.pack("<HBB", f * len(ids), len(ids), 0) for f in range(labels))
    for f in range(labels):
        for k, i in enumerate(ids):
            x, y = STEP_X * (k % PER_ROW), STEP_Y * (k // PER_ROW)
            body += struct.pack("<i6f8B4x", i, 1, 0, 0, 1, x, y, 255, 255, 255, 255, 0, 0, 0, 0)
    return label + body


def main():
    anims, ids = [], set()
    for line in open("example/flash/flash.txt"):
        f = line.split()
        if not f or f[0].startswith("#"):
            continue
        anims.append((f[0], int(f[1]), [int(i) for i in f[2:]]))
        ids.update(int(i) for i in f[2:])
    for platform in ("web", "and"):
        with zipfile.ZipFile("example/data/assets/unity4/%s/%s_flash.assetbundle" % (platform, platform), "w", zipfile.ZIP_DEFLATED) as z:
            for name, labels, hit in anims:
                z.writestr(zipfile.ZipInfo(name + ".bytes", (2014, 1, 1, 0, 0, 0)), anime(labels, hit), zipfile.ZIP_DEFLATED)
    with open("example/data/assets/unity4/com/MessageData.bytes", "wb") as m:
        m.write(struct.pack("<ii", MESSAGES, 8) + struct.pack("<11i", 0, 8 + 44 * MESSAGES, *[0] * 9) * MESSAGES)
    uv = "src/nsSWF_UV_ID/sprite_uv_data.cs"
    text = open(uv, encoding="utf-8").read()
    text = re.sub(r"PlaceholderImageIds = \{[^}]*\}", "PlaceholderImageIds = { %s }" % ", ".join(map(str, sorted(ids))), text)
    text = re.sub(r"PlaceholderSize = \{[^}]*\}", "PlaceholderSize = { %d, %d }" % (SIZE_X, SIZE_Y), text)
    open(uv, "w", encoding="utf-8").write(text)


main()
