#!/bin/bash
# Stands in for a radio base plugged in as a USB serial port: starts socat with two linked
# pseudo-terminals, runs the RadioBase stand-in (RadioBase.exe, under mono) on one end and links the
# other end as /dev/ttyUSB<N> and <folder>/COM<N> (the program opens "COM<N>" relative to its
# output folder). Stops socat and the stand-in and removes the links on exit, INT or TERM.
#
# usage: start.sh N FOLDER CLUB_FILE [EVENTS_FILE|-|""] [RadioBase.exe options: --name LSD-RM7 --band 2 --id 5]
# env:   RADIOBASE_RUN  folder for the pty links, log and state (default /tmp/radiobase<N>)
#        RADIOBASE_EXE  the stand-in (default: stubs/RadioBase/bin/Debug/RadioBase.exe, else bin.*/Debug)
set -u
N=$1; DIR=$2; CLUB=$3; EVENTS=${4:-}
shift $(( $# < 4 ? $# : 4 ))
here=$(cd "$(dirname "$0")" && pwd)
run=${RADIOBASE_RUN:-/tmp/radiobase$N}
exe=${RADIOBASE_EXE:-}
if [ -z "$exe" ]; then
  for e in "$here"/bin/Debug/RadioBase.exe "$here"/bin.*/Debug/RadioBase.exe; do [ -f "$e" ] && { exe=$e; break; }; done
fi
[ -f "$exe" ] || { echo "RadioBase.exe not built (dotnet build stubs/RadioBase/RadioBase.csproj)" >&2; exit 1; }
mkdir -p "$run" "$DIR"
rm -f "$run/host" "$run/base"

spid= ; bpid=
cleanup() {
  trap - EXIT INT TERM
  [ -n "$bpid" ] && kill "$bpid" 2>/dev/null
  [ -n "$spid" ] && kill "$spid" 2>/dev/null
  [ -L "/dev/ttyUSB$N" ] && [ "$(readlink "/dev/ttyUSB$N")" = "$pts" ] && rm -f "/dev/ttyUSB$N"
  [ -L "$DIR/COM$N" ] && [ "$(readlink "$DIR/COM$N")" = "$pts" ] && rm -f "$DIR/COM$N"
  wait 2>/dev/null
  echo "radio base COM$N stopped"
  exit 0
}
pts=
trap cleanup EXIT INT TERM

socat pty,raw,echo=0,link="$run/host" pty,raw,echo=0,link="$run/base" &
spid=$!
for i in $(seq 100); do [ -L "$run/host" ] && [ -L "$run/base" ] && break; sleep 0.05; done
pts=$(readlink -f "$run/host")
[ -c "$pts" ] || { echo "socat gave no pty" >&2; exit 1; }

ev=()
[ -n "$EVENTS" ] && ev=(--events "$EVENTS")
exec 3<&0   # a background job's stdin would be /dev/null: keep ours for "--events -"
mono "$exe" --pty "$run/base" --club "$CLUB" "${ev[@]}" --log "$run/log" --state "$run/state" "$@" <&3 &
bpid=$!
for i in $(seq 200); do [ -f "$run/state" ] && break; sleep 0.05; done

ln -sfn "$pts" "/dev/ttyUSB$N" 2>/dev/null || echo "could not link /dev/ttyUSB$N (not root?)"
ln -sfn "$pts" "$DIR/COM$N"
echo "radio base linked: /dev/ttyUSB$N and $DIR/COM$N -> $pts (log $run/log, state $run/state)"
wait "$bpid"
