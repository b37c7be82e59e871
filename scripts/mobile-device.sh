#!/usr/bin/env bash
# The stand-in mobile device (see README): its \Temp is /Temp on this machine (MONO_IOMAP=all maps
# the device programs' "\Temp\..." there); /temp points at it, as the device's file names ignore case.
set -e
mkdir -p /Temp "/My Documents"
[ -e /temp ] || ln -s /Temp /temp
# The device program that 009 starts after updates (a stand-in, see README), when built.
d="$(dirname "$0")/../009_MobileSync/bin/Debug"
[ ! -f "$d/DalravikSyncRec.exe" ] || cp "$d/DalravikSyncRec.exe" /Temp/
# Every user's client overwrites the device programs and data there (a root run leaves them root-owned).
chmod -R a+rwX /Temp
