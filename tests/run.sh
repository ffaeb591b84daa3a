#!/usr/bin/env bash
# Builds the program, its stand-ins and the tests, then runs every test under Xvfb and mono.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$root/tests/Tests.csproj" -nologo -v quiet
out="$root/tests/bin/Debug/net48"
# Per-user settings go to a fresh folder, not the user's own.
export XDG_CONFIG_HOME=$(mktemp -d)
export MONO_IOMAP=all
[ -f "$root/bin/Debug/net48/ptyserial.so" ] && export LD_PRELOAD="$root/bin/Debug/net48/ptyserial.so"
cd "$out"
log=$(mktemp)
status=0
xvfb-run -a -s "-screen 0 1024x768x24" mono xunit.console.exe FlowMeterHart.Tests.dll -noshadow -parallel none "$@" | tee "$log" || status=$?
# The runner's totals as one plain closing line.
awk -F'[:,] *' '/Total: /{t+=$2; e+=$4; f+=$6; s+=$8} END {print t-e-f-s " passed, " e+f " failed, " s " skipped"}' "$log"
exit $status
