#!/usr/bin/env bash
# Starts the hosts RenveLio talks to, on 127.0.0.1 only:
#   PostgreSQL (the real database engine here) with database "PELVIVEL" loaded from db/*.sql, port ${PGPORT:-54329},
#   the SQL Server stand-in (stubs/SqlServerStandIn: TDS -> PostgreSQL), port ${TDS_PORT:-14330}.
# Login for both: role/user renvelio, password renvelio. Everything lives in ${RUN_DIR:-/tmp/renvelio-run}
# (data, logs, pid files); stubs/stop.sh stops it all. A previous run dir is stopped and removed first.
set -euo pipefail

HERE="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
REPO="$(dirname "$HERE")"
RUN_DIR="${RUN_DIR:-/tmp/renvelio-run}"
PGPORT="${PGPORT:-54329}"
TDS_PORT="${TDS_PORT:-14330}"
PG_BIN="${PG_BIN:-/usr/lib/postgresql/15/bin}"
[ -x "$PG_BIN/initdb" ] || PG_BIN="$(ls -d /usr/lib/postgresql/*/bin 2>/dev/null | sort -V | tail -1)"
export PGPORT TDS_PORT RUN_DIR

wait_port() { # host port seconds
  local i
  for ((i = 0; i < $3 * 10; i++)); do
    (exec 3<>"/dev/tcp/$1/$2") 2>/dev/null && return 0
    sleep 0.1
  done
  return 1
}

if [ -d "$RUN_DIR" ]; then
  RUN_DIR="$RUN_DIR" bash "$HERE/stop.sh" || true
  rm -rf "$RUN_DIR"
fi
mkdir -p "$RUN_DIR/pgdata" "$RUN_DIR/sock"
chmod 755 "$RUN_DIR"

# ---- PostgreSQL ----
if [ "$(id -u)" = 0 ]; then
  chown postgres: "$RUN_DIR/pgdata" "$RUN_DIR/sock"
  touch "$RUN_DIR/postgres.log"; chown postgres: "$RUN_DIR/postgres.log"
  AS_PG=(runuser -u postgres --)
else
  AS_PG=()
fi
chmod 700 "$RUN_DIR/pgdata"
"${AS_PG[@]}" "$PG_BIN/initdb" -D "$RUN_DIR/pgdata" -U postgres --auth-local=trust --auth-host=scram-sha-256 \
  --encoding=UTF8 --locale=C.UTF-8 >"$RUN_DIR/initdb.log" 2>&1 || { cat "$RUN_DIR/initdb.log"; exit 1; }
"${AS_PG[@]}" "$PG_BIN/pg_ctl" -D "$RUN_DIR/pgdata" -l "$RUN_DIR/postgres.log" -w -t 60 \
  -o "-c listen_addresses=127.0.0.1 -p $PGPORT -c unix_socket_directories=$RUN_DIR/sock -c fsync=off" start >/dev/null \
  || { cat "$RUN_DIR/postgres.log"; exit 1; }

PSQL_ADMIN=(psql -X -q -h "$RUN_DIR/sock" -p "$PGPORT" -U postgres -v ON_ERROR_STOP=1)
"${PSQL_ADMIN[@]}" -d postgres <<'SQL'
CREATE ROLE renvelio LOGIN PASSWORD 'renvelio' CREATEDB;
ALTER ROLE renvelio SET search_path = dbo, public;
CREATE DATABASE "PELVIVEL" OWNER renvelio ENCODING 'UTF8' TEMPLATE template0;
SQL
"${PSQL_ADMIN[@]}" -d PELVIVEL -c 'ALTER SCHEMA public OWNER TO renvelio'

shopt -s nullglob
for f in "$REPO"/db/*.sql; do
  PGPASSWORD=renvelio psql -X -q -h 127.0.0.1 -p "$PGPORT" -U renvelio -d PELVIVEL -v ON_ERROR_STOP=1 -f "$f" \
    >>"$RUN_DIR/db-load.log" 2>&1 || { echo "loading $f failed:"; tail -20 "$RUN_DIR/db-load.log"; exit 1; }
done
shopt -u nullglob

# ---- SQL Server stand-in ----
dotnet build "$HERE/SqlServerStandIn/SqlServerStandIn.csproj" -c Release -nologo -v q >"$RUN_DIR/standin-build.log" 2>&1 \
  || { cat "$RUN_DIR/standin-build.log"; exit 1; }
nohup dotnet "$HERE/SqlServerStandIn/bin/Release/net10.0/SqlServerStandIn.dll" "$TDS_PORT" \
  >"$RUN_DIR/sqlserver-standin.log" 2>&1 </dev/null &
echo $! >"$RUN_DIR/sqlserver-standin.pid"
wait_port 127.0.0.1 "$TDS_PORT" 60 || { echo "SQL Server stand-in did not start:"; cat "$RUN_DIR/sqlserver-standin.log"; exit 1; }

# ---- web-service stand-in ---- (stubs/WebServiceStandIn: customs, Belmenia, TARIC, public IP; port ${WS_PORT:-18080})
# Customs answers are read from $RUN_DIR/inbox (*.xml); what is submitted is kept in $RUN_DIR/ws-data/state.json.
# Accepted credentials: WS_USERS (user:pass,...); testuser:<password> is what the program's getByDate sends.
WS_PORT="${WS_PORT:-18080}"
mkdir -p "$RUN_DIR/inbox" "$RUN_DIR/ws-data"
dotnet build "$HERE/WebServiceStandIn/WebServiceStandIn.csproj" -c Release -nologo -v q >"$RUN_DIR/ws-standin-build.log" 2>&1 \
  || { cat "$RUN_DIR/ws-standin-build.log"; exit 1; }
WS_USERS="${WS_USERS:-broker:secret,renvelio:renvelio,testuser:<password>}" nohup dotnet "$HERE/WebServiceStandIn/bin/Release/net10.0/WebServiceStandIn.dll" \
  "$WS_PORT" "$RUN_DIR/inbox" "$RUN_DIR/ws-data" >"$RUN_DIR/ws-standin.log" 2>&1 </dev/null &
echo $! >"$RUN_DIR/ws-standin.pid"
wait_port 127.0.0.1 "$WS_PORT" 60 || { echo "web-service stand-in did not start:"; cat "$RUN_DIR/ws-standin.log"; exit 1; }

echo "started: PostgreSQL 127.0.0.1:$PGPORT, SQL Server stand-in 127.0.0.1:$TDS_PORT (db PELVIVEL, login renvelio/renvelio), web-service stand-in 127.0.0.1:$WS_PORT; logs in $RUN_DIR"
