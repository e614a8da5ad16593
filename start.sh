#!/usr/bin/env bash
# Starts the program: brings up the local servers (servers.sh leaves running ones alone), then runs
# ELNEBEX.exe under Mono on the display, or under xvfb-run when there is none; builds it first if it isn't built.
# It runs in its working folder, $ELNEBEX_HOME (default ~/ELNEBEX): the program's C:/... paths are relative here.
set -euo pipefail
cd "$(dirname "$0")"
bash servers.sh
export LANG=en_US.UTF-8
exe=$PWD/src/bin/Debug/net48/ELNEBEX.exe
[ -f "$exe" ] || dotnet build src/ELNEBEX.csproj -nologo -v q
mkdir -p "${ELNEBEX_HOME:=$HOME/ELNEBEX}" && cd "$ELNEBEX_HOME"
mkdir -p "C:/ManageTrucksRight/Setup"   # the installation's setup folder, which the log-book analysis writes into
if [ -n "${DISPLAY:-}" ]; then exec mono "$exe"; else exec xvfb-run -a mono "$exe"; fi
