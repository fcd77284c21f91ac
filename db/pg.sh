#!/usr/bin/env bash
# Private PostgreSQL cluster for the program and its tests (stands in for the original SQL Server).
#
#   db/pg.sh start    initialise the cluster if needed and start it on 127.0.0.1:$PGPORT, then create the role
#                     winproject (password winproject) and a FRESH database winproject owned by it: the database is
#                     dropped and recreated on every start, so each run begins from db/schema.sql + db/seed.sql.
#   db/pg.sh stop     stop the cluster
#   db/pg.sh status   say whether it runs, and where
#
# Settings: PGPORT (default 55432), PGDATA_DIR (data directory, outside the repo; default
# $HOME/.cache/winproject-pg, or /tmp/winproject-pg when run as root: the server then runs as user postgres).
# Server binaries: the newest /usr/lib/postgresql/*/bin. Socket and server.log live in the data directory.
set -euo pipefail

DB_DIR=$(cd "$(dirname "$0")" && pwd)
PORT=${PGPORT:-55432}
if [ "$(id -u)" = 0 ]; then DATA=${PGDATA_DIR:-/tmp/winproject-pg}; else DATA=${PGDATA_DIR:-$HOME/.cache/winproject-pg}; fi
BIN=$(ls -d /usr/lib/postgresql/*/bin 2>/dev/null | sort -V | tail -n 1)
[ -x "$BIN/initdb" ] || { echo "pg.sh: no PostgreSQL server under /usr/lib/postgresql/*/bin (apt-get install postgresql)" >&2; exit 1; }

# Server programs run as the data directory's owner: postgres when we are root, else ourselves.
as_owner() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
running() { [ -f "$DATA/PG_VERSION" ] && as_owner "$BIN/pg_ctl" -D "$DATA" status >/dev/null 2>&1; }
# psql over the socket in the data directory (local connections are trusted; TCP ones need the password).
sql() { local user=$1; shift; PGOPTIONS="-c client_min_messages=warning" "$BIN/psql" -X -q -v ON_ERROR_STOP=1 -h "$DATA" -p "$PORT" -U "$user" "$@"; }

start() {
  if [ ! -f "$DATA/PG_VERSION" ]; then
    mkdir -p "$DATA"
    [ "$(id -u)" = 0 ] && chown postgres "$DATA"
    chmod 700 "$DATA"
    # Text sorts in Vietnamese order (ICU "vi"), as users of the program expect; equality stays exact.
    as_owner "$BIN/initdb" -D "$DATA" -U postgres -E UTF8 --locale=C.UTF-8 --locale-provider=icu --icu-locale=vi \
      --auth-local=trust --auth-host=scram-sha-256 >/dev/null
  fi
  if ! running; then
    as_owner "$BIN/pg_ctl" -D "$DATA" -l "$DATA/server.log" -w \
      -o "-p $PORT -k $DATA -c listen_addresses=127.0.0.1" start >/dev/null
  fi
  sql postgres -d postgres <<'EOF'
DO $$ BEGIN
  IF NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = 'winproject') THEN CREATE ROLE winproject LOGIN; END IF;
END $$;
ALTER ROLE winproject PASSWORD 'winproject';
DROP DATABASE IF EXISTS winproject WITH (FORCE);
CREATE DATABASE winproject OWNER winproject;
EOF
  for f in schema.sql seed.sql; do
    [ -f "$DB_DIR/$f" ] && sql winproject -d winproject -1 -f "$DB_DIR/$f"
  done
  echo "PostgreSQL on 127.0.0.1:$PORT, database winproject (user winproject, password winproject), data in $DATA"
}

case "${1:-}" in
  start) start ;;
  stop) if running; then as_owner "$BIN/pg_ctl" -D "$DATA" -m fast -w stop >/dev/null; fi; echo "stopped ($DATA)" ;;
  status) if running; then echo "running: 127.0.0.1:$(sed -n 4p "$DATA/postmaster.pid"), data in $DATA"; else echo "not running ($DATA)"; exit 3; fi ;;
  *) echo "usage: $0 start|stop|status" >&2; exit 2 ;;
esac
