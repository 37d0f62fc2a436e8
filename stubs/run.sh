#!/bin/sh
# Starts the navigation program stand-in, waits until it has recorded its window, then starts the
# given test program; ends the stand-in after it.
dir=${RI_SLOTDIR:-/tmp/ri-slots}
rm -f "$dir/tns"
mono stubs/Navigator/bin/Debug/net48/Navigator.exe &
nav=$!
for i in $(seq 1 100); do [ -f "$dir/tns" ] && break; sleep 0.2; done
mono "$1"
kill $nav 2>/dev/null
