#!/bin/sh
# Starts the stand-in device (stubs/device.py) on a pseudo-terminal linked at /dev/ttyUSB0, or
# at the path given, and then the program with the stand-in serial driver shim preloaded.
cd "$(dirname "$0")/.." || exit 1
port="${1:-/dev/ttyUSB0}"
dotnet build src/PH_08 -nologo -v q || exit 1
shim=$(sh stubs/ptyserial.sh) || exit 1
python3 stubs/device.py "$port" &
device=$!
while [ ! -e "$port" ]; do sleep 0.1; done
LD_PRELOAD="$shim" mono src/PH_08/bin/Debug/net48/PH_08.exe
kill "$device"
