#!/bin/sh
# Tool setup beside the exe (default: src/bin/Debug): apktool.jar (a manifest jar handing on to the jars of
# Debian's apktool package), signapk.jar (Debian's signapk) and the test key pair testkey.x509.pem/testkey.pk8.
set -e
here=$(cd "$(dirname "$0")" && pwd)
dest=${1:-$here/../src/bin/Debug}
mkdir -p "$dest"
dest=$(cd "$dest" && pwd)
tmp=$(mktemp -d)
{
    echo "Main-Class: brut.apktool.Main"
    printf 'Class-Path:'
    for j in /usr/share/apktool/*.jar; do printf ' \n %s' "$j"; done
    echo
} > "$tmp/manifest.txt"
jar cfm "$dest/apktool.jar" "$tmp/manifest.txt"
cp /usr/share/signapk/signapk.jar "$dest/signapk.jar"
if [ ! -f "$dest/testkey.pk8" ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 10000 -subj "/CN=Android Test Key" \
        -keyout "$tmp/testkey.pem" -out "$dest/testkey.x509.pem"
    openssl pkcs8 -topk8 -nocrypt -inform PEM -outform DER -in "$tmp/testkey.pem" -out "$dest/testkey.pk8"
fi
# apktool's framework: the one of Debian's android-framework-res package, linked as Debian's apktool launcher does
fw="$HOME/.local/share/apktool/framework"
if [ ! -e "$fw/1.apk" ]; then
    mkdir -m 700 -p "$fw"
    ln -s /usr/share/android-framework-res/framework-res.apk "$fw/1.apk"
fi
rm -rf "$tmp"
