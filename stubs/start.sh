#!/bin/bash
# Builds the program and starts it under Mono with the stand-ins of stubs/ (see README.md).
# Needs a display: DISPLAY set (Xvfb on a machine without a screen).
set -e
cd "$(dirname "$0")/.."
dotnet build VelsaLin.csproj -nologo -v q
out="$PWD/bin/Debug/net48"
# The Run key that every Windows has, for Autostart.
mkdir -p ~/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/run
mkdir -p /tmp/velsalin
export MONO_IOMAP=all
export LD_LIBRARY_PATH="$out${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export XINPUT_STATE="${XINPUT_STATE:-/tmp/velsalin/controllers.txt}"
export WINSTUB_LOG="${WINSTUB_LOG:-/tmp/velsalin/events.log}"
export FOREGROUND_PID="${FOREGROUND_PID:-/tmp/velsalin/foreground.pid}"
# One controller connected, at rest, unless a state file is already there.
[ -f "$XINPUT_STATE" ] || echo "0 0 0 0 0 0 0" > "$XINPUT_STATE"
exec mono "$out/VelsaLin.exe"
