#!/usr/bin/env bash
# The program's database: a private PostgreSQL cluster on 127.0.0.1 (port from src/App.config).
#   db.sh install        installs what is missing (mono, xvfb, xauth, postgresql)
#   db.sh start          starts the cluster (creates it on first use)
#   db.sh create NAME    (re)creates database NAME with the schema, the base data and the source-ERP stand-in
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$(pwd)
PORT=$(sed -n 's/.*Port=\([0-9]*\);.*/\1/p' src/App.config | head -1)
PGBIN=$(ls -d /usr/lib/postgresql/*/bin 2>/dev/null | sort -V | tail -1)
DATA="$ROOT/.pgdata"
as_pg() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
psql_pg() { psql -h 127.0.0.1 -p "$PORT" -U postgres -v ON_ERROR_STOP=1 -q "$@"; }

case "${1:-}" in
install)
  if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v xauth >/dev/null || [ -z "$PGBIN" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-devel xvfb xauth postgresql >/dev/null
  fi ;;
start)
  if "$PGBIN/pg_isready" -q -h 127.0.0.1 -p "$PORT"; then exit 0; fi
  if [ "$(id -u)" = 0 ] && ! runuser -u postgres -- test -x "$ROOT"; then DATA=/tmp/dravavel-pgdata; fi
  if [ ! -f "$DATA/PG_VERSION" ]; then
    mkdir -p "$DATA"; [ "$(id -u)" = 0 ] && chown postgres "$DATA"
    as_pg "$PGBIN/initdb" -D "$DATA" -A trust -U postgres -E UTF8 --locale=C.UTF-8 >/dev/null
  fi
  if ! as_pg "$PGBIN/pg_ctl" -D "$DATA" status >/dev/null 2>&1; then
    as_pg "$PGBIN/pg_ctl" -D "$DATA" -l "$DATA/server.log" -w -o "-h 127.0.0.1 -p $PORT -k /tmp" start >/dev/null
  fi ;;
create)
  psql_pg -d postgres -c "drop database if exists $2" -c "create database $2"
  for f in db/schema.sql db/data.sql stubs/erp.sql; do psql_pg -d "$2" -f "$f"; done ;;
*) echo "usage: db.sh install|start|create NAME" >&2; exit 2 ;;
esac
