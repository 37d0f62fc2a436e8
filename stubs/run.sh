#!/bin/sh
# Starts the navigation program stand-in, then the given test program; ends the stand-in after it.
mono stubs/Navigator/bin/Debug/net48/Navigator.exe &
nav=$!
sleep 2
mono "$1"
kill $nav 2>/dev/null
