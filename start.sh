#!/usr/bin/env bash
# Starts the program: brings up the local servers (servers.sh leaves running ones alone), then runs
# ELNEBEX.exe under Mono on the display, or under xvfb-run when there is none; builds it first if it isn't built.
set -euo pipefail
cd "$(dirname "$0")"
bash servers.sh
export MONO_IOMAP=all LANG=en_US.UTF-8
exe=src/bin/Debug/net48/ELNEBEX.exe
[ -f "$exe" ] || dotnet build src/ELNEBEX.csproj -nologo -v q
if [ -n "${DISPLAY:-}" ]; then exec mono "$exe"; else exec xvfb-run -a mono "$exe"; fi
