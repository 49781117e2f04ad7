#!/bin/bash
# XAMPP stand-in: GameForm runs <output>/xampp/apache_start.bat and apache_stop.bat when conf
# WFSdir is "" (run by tests/run before dotnet build). Links the scripts into the output folders
# of the tests and of RalvoTra (and of the BUILD_SLOT ones given as arguments) and makes htdocs.
set -e
cd "$(dirname "$0")"
here=$PWD
chmod +x apache_start.bat apache_stop.bat
for out in ../../tests/bin/Debug ../../RalvoTra/bin/Debug "$@"; do
  mkdir -p "$out/xampp/htdocs"
  ln -sf "$here/apache_start.bat" "$out/xampp/apache_start.bat"
  ln -sf "$here/apache_stop.bat" "$out/xampp/apache_stop.bat"
done
