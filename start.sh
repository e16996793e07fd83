#!/bin/bash
# Starts Cylazo 10 as a user would: creates the language database from the shipped SQL, starts
# the services stand-in on 127.0.0.1, points the options' service address at it, runs the program.
# CYLAZO_PORT and CYLAZO_LATEST (the version the update stand-in offers) may be set.
set -e
cd "$(dirname "$0")"
dotnet build Cylazo.sln -c Release -v q -nologo
export ProgramData="${ProgramData:-$HOME/.local/share/ProgramData}"
DB="$ProgramData/Talvovel/db/cylazo.db3"
if [ ! -f "$DB" ]; then
    mkdir -p "$(dirname "$DB")"
    sqlite3 "$DB" < Cylazo.Talvovel/db/cylazo.sql
fi
PORT="${CYLAZO_PORT:-8731}"
mono stubs/CylazoServices/bin/Release/net48/CylazoServices.exe "$PORT" "${CYLAZO_LATEST:-10.0.0.0}" "http://www.conjugator.example/download" &
SERVICES=$!
trap 'kill $SERVICES' EXIT
URL="http://127.0.0.1:$PORT/"
OPTIONS="${XDG_CONFIG_HOME:-$HOME/.config}/Talvovel/options.xml"
if [ -f "$OPTIONS" ] && grep -q "<ServiceUrl>" "$OPTIONS"; then
    sed -i "s#<ServiceUrl>.*</ServiceUrl>#<ServiceUrl>$URL</ServiceUrl>#" "$OPTIONS"
else
    mkdir -p "$(dirname "$OPTIONS")"
    echo "<?xml version=\"1.0\"?><Settings><General><ServiceUrl>$URL</ServiceUrl></General></Settings>" > "$OPTIONS"
fi
MONO_IOMAP=all mono Cylazo.Talvovel/bin/Release/net48/Talvovel.exe
