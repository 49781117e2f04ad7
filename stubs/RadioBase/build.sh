#!/bin/bash
# Builds the modem-line preload library for the radio-base stand-in (run by tests/run before dotnet build).
set -e
cd "$(dirname "$0")"
gcc -shared -fPIC -O2 -o libttyfix.so ttyfix.c -ldl
