#!/bin/bash
# Starts NaviViewer against the receiver stand-in of stubs/ (arguments go to stubs/receiver.py,
# e.g. --port /dev/ttyUSB0 --baud 4800) and stops the stand-in when the program exits.
set -e
cd "$(dirname "$0")"
dotnet build NaviViewer.csproj --nologo -v q
gcc -shared -fPIC -o stubs/ptyfix.so stubs/ptyfix.c -ldl
python3 stubs/receiver.py "$@" &
trap "kill $!" EXIT
sleep 1
LD_PRELOAD="$PWD/stubs/ptyfix.so" mono bin/Debug/net48/NaviViewer.exe
