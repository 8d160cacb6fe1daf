#!/usr/bin/env bash
# Stops the stand-in tile server that start.sh started (the hosts entries and the trusted CA stay).
state="${TILESERVER_STATE:-/var/lib/galbero-tileserver}"
if [ -f "$state/tileserver.pid" ]; then
    kill "$(cat "$state/tileserver.pid")" 2>/dev/null
    rm -f "$state/tileserver.pid"
fi
