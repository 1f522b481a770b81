#!/bin/bash
# Builds the program and its tests and runs them under Mono with the stand-ins of stubs/,
# in a temporary home (data folder, registry), so no test touches the user's settings.
set -e
cd "$(dirname "$0")/.."
dotnet build tests/VelsaLin.Tests -nologo -v q
if [ -z "$DISPLAY" ]; then
    Xvfb :93 -screen 0 1280x1024x24 >/dev/null 2>&1 &
    export DISPLAY=:93
    sleep 2
fi
home="$HOME"
work=$(mktemp -d)
mkdir -p "$work/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/run"
out="$PWD/tests/VelsaLin.Tests/bin/Debug/net48"
HOME="$work" DOTNET_CLI_HOME="$home" NUGET_PACKAGES="${NUGET_PACKAGES:-$home/.nuget/packages}" \
    XDG_DATA_HOME="$work/data" MONO_IOMAP=all LD_LIBRARY_PATH="$out" \
    XINPUT_STATE="$work/controllers.txt" WINSTUB_LOG="$work/events.log" FOREGROUND_PID="$work/foreground.pid" \
    dotnet test tests/VelsaLin.Tests --no-build -nologo "$@"
