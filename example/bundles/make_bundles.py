#!/usr/bin/env python3
# Makes the placeholder bundles of the battle (its models and sounds are missing art) from
# bundles.txt, one line an asset: BUNDLE ASSET [NODE ...], or a line with only BUNDLE for a bundle
# of no assets.
# - Each bundle is a zip, the engine stand-in's bundle format, written for both platforms as
#   example/data/assets/unity4/{web,and}/{web,and}_BUNDLE.assetbundle (BUNDLE is the file name in
#   its row of the install list, com/assets_list.bytes).
# - An asset named with an extension (a sound, .wav) is blank: a silent clip. Any other is a blank
#   model, ASSET.prefab, whose bytes list its nodes, one a line: a child's path (Waist1/Spine1/Neck1),
#   then after a ':' a component of that node (:AnimationControl for the model itself). Only the
#   nodes and components that the code looks up.
# Run from the repository root: python3 example/bundles/make_bundles.py
import zipfile


def main():
    bundles = {}
    for line in open("example/bundles/bundles.txt"):
        f = line.split()
        if not f or f[0].startswith("#"):
            continue
        assets = bundles.setdefault(f[0], [])
        if len(f) > 1:
            assets.append((f[1] if "." in f[1] else f[1] + ".prefab", f[2:]))
    for platform in ("web", "and"):
        for bundle, assets in bundles.items():
            with zipfile.ZipFile("example/data/assets/unity4/%s/%s_%s.assetbundle" % (platform, platform, bundle), "w", zipfile.ZIP_DEFLATED) as z:
                for name, nodes in assets:
                    z.writestr(zipfile.ZipInfo(name, (2014, 1, 1, 0, 0, 0)), "".join(n + "\n" for n in nodes), zipfile.ZIP_DEFLATED)


main()
