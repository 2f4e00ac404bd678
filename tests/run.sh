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
# The EtherCAT drive stand-in answers on the far end of a veth pair inside a network namespace
# that this run makes (names unique to the run); the tests open the near end, named by ECAT_IF.
net=ecat$$
drivelog=$(mktemp)
ip netns add $net-ns && ip link add $net-v0 type veth peer name $net-v1 netns $net-ns \
    && ip link set $net-v0 up && ip -n $net-ns link set $net-v1 up
ip netns exec $net-ns mono stubs/EcatDrive/bin/Release/EcatDrive.exe $net-v1 >"$drivelog" 2>&1 &
drive=$!
# A second drive stand-in, whose 0x3FFF:5 plaintext is wrong, on a second pair; the tests open ECAT_IF_WRONG.
ip link add $net-w0 type veth peer name $net-w1 netns $net-ns && ip link set $net-w0 up && ip -n $net-ns link set $net-w1 up
ip netns exec $net-ns mono stubs/EcatDrive/bin/Release/EcatDrive.exe $net-w1 --wrong-plaintext >>"$drivelog" 2>&1 &
wrongdrive=$!
trap 'kill $drive $wrongdrive 2>/dev/null; ip netns del $net-ns 2>/dev/null; ip link del $net-v0 2>/dev/null; rm -f "$drivelog"' EXIT
for i in $(seq 50); do [ $(grep -c answering "$drivelog") -ge 2 ] && break; sleep 0.2; done
export ECAT_IF=$net-v0
export ECAT_IF_WRONG=$net-w0
xvfb-run -a mono "$runner" tests/bin/Release/Tests.dll -noshadow -parallel none -xml "$xml"
rc=$?
passed=$(grep -o 'passed="[0-9]*"' "$xml" | head -1 | tr -dc 0-9)
failed=$(grep -o 'failed="[0-9]*"' "$xml" | head -1 | tr -dc 0-9)
errors=$(grep -o 'errors="[0-9]*"' "$xml" | head -1 | tr -dc 0-9)
failed=$(( ${failed:-0} + ${errors:-0} + (rc != 0 && ${failed:-0} == 0 ? 1 : 0) ))
echo "${passed:-0} passed, $failed failed"
[ "$failed" -eq 0 ]
