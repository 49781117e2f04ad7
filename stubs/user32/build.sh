#!/bin/bash
# Builds the user32.dll stand-in (run by tests/run before dotnet build); RalvoTra.csproj and tests/Tests.csproj copy the .so files to their output folders.
set -e
cd "$(dirname "$0")"
gcc -shared -fPIC -O2 -o libuser32.so user32.c
cp libuser32.so libUser32.so
