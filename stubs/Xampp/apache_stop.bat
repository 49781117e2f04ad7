#!/bin/sh
# Stand-in for XAMPP's apache_stop.bat: stops the PHP server that apache_start.bat started
# (by the process id it wrote), nothing else.
dir=$(cd "$(dirname "$0")" && pwd)
[ -f "$dir/php.pid" ] && kill "$(cat "$dir/php.pid")" 2>/dev/null
rm -f "$dir/php.pid"
exit 0
