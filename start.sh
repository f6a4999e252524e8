#!/usr/bin/env bash
# Installs what is missing, starts the database (creating the program's database on first use), builds and starts the program.
set -euo pipefail
cd "$(dirname "$0")"
bash db.sh install
bash db.sh start
PORT=$(sed -n 's/.*Port=\([0-9]*\);.*/\1/p' src/App.config | head -1)
if ! psql -h 127.0.0.1 -p "$PORT" -U postgres -d dravavel -c "select 1" >/dev/null 2>&1; then bash db.sh create dravavel; fi
dotnet build src/DravaVel.csproj -c Release -nologo -v q
MONO_IOMAP=all LANG=C.UTF-8 mono src/bin/Release/net48/DravaVel.exe
