#!/usr/bin/env bash
# Starts the drive stand-in on a socat pty pair: the program's end is /dev/ttyUSB<N> (so that
# SerialPort.GetPortNames lists it), the stand-in's end /tmp/DriveStandIn.<N>. Builds the pty shim
# (stubs/native/bin/ptyshim.so, which the program also needs in LD_PRELOAD) and the stand-in when
# missing. Runs until killed, then removes the pair.
# Usage: stubs/DriveStandIn/start.sh [N] [DriveStandIn options: --baud 9600 --ascii --address 1 …]
set -eu
root=$(cd "$(dirname "$0")/../.." && pwd)
n=90
if [[ $# -gt 0 && $1 =~ ^[0-9]+$ ]]; then n=$1; shift; fi
shim=$root/stubs/native/bin/ptyshim.so
exe=$root/stubs/DriveStandIn/bin/Release/DriveStandIn.exe
if [[ ! -e $shim || $root/stubs/native/ptyshim.c -nt $shim ]]; then
    mkdir -p "$(dirname "$shim")"
    gcc -shared -fPIC -o "$shim" "$root/stubs/native/ptyshim.c" -ldl
fi
[[ -e $exe ]] || dotnet build "$root/stubs/DriveStandIn/DriveStandIn.csproj" -c Release -v q -nologo >/dev/null
socat pty,raw,echo=0,link=/dev/ttyUSB$n pty,raw,echo=0,link=/tmp/DriveStandIn.$n &
socat=$!
standin=
trap 'kill $standin $socat 2>/dev/null || true' EXIT
trap 'exit 143' TERM INT
for _ in $(seq 50); do [[ -e /dev/ttyUSB$n && -e /tmp/DriveStandIn.$n ]] && break; sleep 0.1; done
LD_PRELOAD=$shim mono "$exe" --port /tmp/DriveStandIn.$n "$@" <&0 &
standin=$!
wait $standin
