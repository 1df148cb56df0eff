#!/bin/bash
# Runs IFlash Monitor against the unit stand-in (stubs/IFlash_Device) over a socat pair of
# pseudo-terminals. Run from the repo root after `dotnet build IFlash_Monitor.sln`:
#
#   bash stubs/start.sh [iflash|ipoly|mflash|supersmart] [generic]
#
# IFLASH_PORT is the program's end (default /dev/ttyS20, listed among the program's ports),
# IFLASH_UNIT_PORT the unit's end (default /tmp/iflash_unit). The unit runs in the foreground and
# reads this terminal (type help); when it ends (quit, Ctrl+C), the program and socat are stopped.
set -u
cd "$(dirname "$0")/.."

PROGRAM_PORT=${IFLASH_PORT:-/dev/ttyS20}
UNIT_PORT=${IFLASH_UNIT_PORT:-/tmp/iflash_unit}
OUT=IFlash_Monitor/bin/Debug/net48
UNIT=stubs/IFlash_Device/bin/Debug/net48/IFlash_Device.exe

for f in "$OUT/IFlash_Monitor.exe" "$OUT/libserial_preload.so" "$UNIT"; do
    if [ ! -e "$f" ]; then
        echo "Missing $f: build first (dotnet build IFlash_Monitor.sln)." >&2
        exit 1
    fi
done
if [ -z "${DISPLAY:-}" ]; then
    echo "No DISPLAY: IFlash Monitor needs one (for example: xvfb-run -a bash stubs/start.sh)." >&2
fi

PIDS=()
stop_all() {
    for p in "${PIDS[@]}"; do kill "$p" 2>/dev/null; done
    wait 2>/dev/null
}
trap stop_all EXIT
trap 'exit 130' INT TERM HUP

socat pty,link="$PROGRAM_PORT",raw,echo=0 pty,link="$UNIT_PORT",raw,echo=0 &
PIDS+=($!)
for i in $(seq 50); do
    [ -e "$PROGRAM_PORT" ] && [ -e "$UNIT_PORT" ] && break
    sleep 0.1
done
if [ ! -e "$PROGRAM_PORT" ] || [ ! -e "$UNIT_PORT" ]; then
    echo "socat did not make $PROGRAM_PORT and $UNIT_PORT." >&2
    exit 1
fi

LD_PRELOAD="$PWD/$OUT/libserial_preload.so" MONO_IOMAP=all mono "$OUT/IFlash_Monitor.exe" &
PIDS+=($!)
echo "IFlash Monitor started: connect it to $PROGRAM_PORT."

mono "$UNIT" "$UNIT_PORT" "$@"
