#!/usr/bin/env bash
# Stands in for the phone (Windows Mobile with Opera 10): lays it out in $PHONE and runs a program there.
# Usage: stubs/phone.sh PROGRAM.exe
set -e
phone=${PHONE:-/tmp/phone}
key=$phone/registry/LocalMachine/software/opera10/info
mkdir -p "$key" "$phone/Opera/profile" /Windows
echo "<values><value name=\"InstallPath\" type=\"string\">$phone/Opera/</value></values>" > "$key/values.xml"
[ -f "$phone/Opera/profile/opera.ini" ] || cp "$(dirname "$0")/opera.ini" "$phone/Opera/profile/"
MONO_REGISTRY_PATH=$phone/registry MONO_IOMAP=all exec mono "$1"
