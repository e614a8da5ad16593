#!/usr/bin/env bash
# Builds the program (src/), its stand-ins (stubs/) and its tests (tests/), then runs the tests
# under Mono in Xvfb. A compiler error anywhere (stubs/ included) fails the build.
set -uo pipefail
cd "$(dirname "$0")"
root=$(pwd)
export LANG=en_US.UTF-8

log=$(mktemp)
dotnet build src/ELNEBEX.csproj -nologo > "$log" 2>&1
rc=$?
# distinct errors as "path: CODE message", paths relative to the project root
errors=$(grep -E ': error [A-Z]+[0-9]+:' "$log" | sed -E 's/ \[[^]]*\]$//' | sed "s#^$root/##" | sort -u)
files=$(printf '%s\n' "$errors" | sed -nE 's#^(src/[^(:]*)\([0-9]+,[0-9]+\): .*#\1#p' | sort -u)

echo "build: $(printf '%s\n' "$errors" | grep -c .) errors in $(printf '%s\n' "$files" | grep -c .) files"
if [ -n "$errors" ]; then
  echo "FAIL: build errors:"; printf '%s\n' "$errors" | head -50; exit 1
fi
if [ $rc -ne 0 ]; then tail -30 "$log"; echo "FAIL: build"; exit 1; fi

[ -d tests ] || { echo "no tests yet"; exit 0; }
dotnet build tests/Tests.csproj -nologo -v q -p:TestDb=${TEST_DB:-truckTruck_test} > "$log" 2>&1 || { grep -E 'error' "$log" | head -30; echo "FAIL: test build"; exit 1; }
out=$(mktemp); work=$(mktemp -d); bin=$root/tests/bin/Debug/net48
# the program's C:/... paths are relative: they land in a fresh working folder, outside the checkout, with its local
# application data (the document upload queue)
(cd "$work" && TMPDIR="$work" XDG_DATA_HOME="$work" exec setsid xvfb-run -a -s "-screen 0 1600x1000x24" mono "$bin/xunit.console.exe" "$bin/Tests.dll" -noappdomain -parallel none) > "$out" 2>&1 &
runner=$!; tail -f --pid=$runner "$out" &
# the runner has been seen to stay up after its summary (a thread of Mono's Windows Forms): it is ended 20 s after it
while kill -0 $runner 2>/dev/null; do
  if grep -q 'TEST EXECUTION SUMMARY' "$out"; then
    for i in $(seq 10); do kill -0 $runner 2>/dev/null && sleep 2; done; kill -- -$runner 2>/dev/null; break
  fi
  sleep 2
done
wait
rm -rf "$work"
total=$(sed -nE 's/.*Total: ([0-9]+), Errors: ([0-9]+), Failed: ([0-9]+), Skipped: ([0-9]+).*/\1 \2 \3 \4/p' "$out" | tail -1)
set -- ${total:-0 1 0 0}
failed=$(( $2 + $3 ))
echo "$(( $1 - $3 - $4 )) passed, $failed failed"
[ "$failed" -eq 0 ] && [ "$1" -gt 0 ]
