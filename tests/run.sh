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
# The drive's Ethernet card (stubs/DriveStandIn --tcp, started by tests/EthernetTests.cs) answers
# inside a namespace of its own on a veth pair, in a 10.77.x.0/24 that no interface here has yet.
for o in $(seq 100 199); do ip -4 addr | grep -q " 10\.77\.$o\." || break; done
export ETH_NS=eth-$$-ns ETH_IF=eth-$$-v0 ETH_PC_IP=10.77.$o.1 ETH_DRIVE_IP=10.77.$o.2
ip netns add $ETH_NS && ip link add $ETH_IF type veth peer name eth-$$-v1 netns $ETH_NS \
    && ip addr add $ETH_PC_IP/24 dev $ETH_IF && ip link set $ETH_IF up \
    && ip -n $ETH_NS addr add $ETH_DRIVE_IP/24 dev eth-$$-v1 && ip -n $ETH_NS link set eth-$$-v1 up
# Removed at exit after what the trap above already does.
trap "$(trap -p EXIT | sed "s/^trap -- '\(.*\)' EXIT$/\1/"); ip netns del $ETH_NS 2>/dev/null; ip link del $ETH_IF 2>/dev/null" EXIT
xvfb-run -a mono "$runner" tests/bin/Release/Tests.dll -noshadow -parallel none -xml "$xml"
rc=$?
passed=$(grep -o 'passed="[0-9]*"' "$xml" | head -1 | tr -dc 0-9)
failed=$(grep -o 'failed="[0-9]*"' "$xml" | head -1 | tr -dc 0-9)
errors=$(grep -o 'errors="[0-9]*"' "$xml" | head -1 | tr -dc 0-9)
failed=$(( ${failed:-0} + ${errors:-0} + (rc != 0 && ${failed:-0} == 0 ? 1 : 0) ))
echo "${passed:-0} passed, $failed failed"
[ "$failed" -eq 0 ]
