#!/usr/bin/env bash
# Builds the program, starts the device stand-in on /dev/ttyUSB0 (or the link given) at poll
# address 0, and starts the program from its output folder. Headless: xvfb-run -a bash start.sh
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
dotnet build "$root/FlowMeterHart.csproj" -nologo -v quiet
link=${1:-/dev/ttyUSB0}
python3 "$root/stubs/hart_device.py" "$link" 0 &
device=$!
trap 'kill $device 2>/dev/null' EXIT
echo "Device stand-in on $link: pick that port in File > Comport, then Search."
cd "$root/bin/Debug/net48"
LD_PRELOAD="$root/bin/Debug/net48/ptyserial.so" MONO_IOMAP=all mono WindowsFormsApplication1.exe
