#!/usr/bin/env bash
# Builds the solution and runs every test under Mono; ends with one line "N passed, N failed".
set -u
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build VFDSoft.sln -c Release -v q -nologo || { echo "0 passed, 1 failed"; exit 1; }
mkdir -p stubs/native/bin && gcc -shared -fPIC -o stubs/native/bin/ptyshim.so stubs/native/ptyshim.c -ldl || { echo "0 passed, 1 failed"; exit 1; }
export LD_PRELOAD=$PWD/stubs/native/bin/ptyshim.so   # SerialPort on a pty (stubs/native/ptyshim.c)
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
xml=$(mktemp --suffix=.xml)
xvfb-run -a mono "$runner" tests/bin/Release/Tests.dll -noshadow -parallel none -xml "$xml"
rc=$?
passed=$(grep -o 'passed="[0-9]*"' "$xml" | head -1 | tr -dc 0-9)
failed=$(grep -o 'failed="[0-9]*"' "$xml" | head -1 | tr -dc 0-9)
errors=$(grep -o 'errors="[0-9]*"' "$xml" | head -1 | tr -dc 0-9)
failed=$(( ${failed:-0} + ${errors:-0} + (rc != 0 && ${failed:-0} == 0 ? 1 : 0) ))
echo "${passed:-0} passed, $failed failed"
[ "$failed" -eq 0 ]
