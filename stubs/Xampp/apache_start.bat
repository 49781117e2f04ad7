#!/bin/sh
# Stand-in for XAMPP's apache_start.bat (the local Wi-Fi statistics web server, a Windows host
# program). GameForm runs <WFSdir>apache_start.bat (WFSdir "" = <output>/xampp/) with Process.Start;
# under Mono this executable script is run directly. It starts PHP's built-in server on the
# htdocs folder beside it and returns; XAMPP_LISTEN sets the address (default 127.0.0.1:8080).
dir=$(cd "$(dirname "$0")" && pwd)
mkdir -p "$dir/htdocs"
[ -f "$dir/php.pid" ] && kill -0 "$(cat "$dir/php.pid")" 2>/dev/null && exit 0
nohup php -S "${XAMPP_LISTEN:-127.0.0.1:8080}" -t "$dir/htdocs" >"$dir/php.log" 2>&1 &
echo $! >"$dir/php.pid"
