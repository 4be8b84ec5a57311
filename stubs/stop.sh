#!/usr/bin/env bash
# Stops what stubs/start.sh started: every stand-in whose pid file is in ${RUN_DIR:-/tmp/renvelio-run}
# (sqlserver-standin.pid, ws-standin.pid for the web-service stand-in), then PostgreSQL.
# Logs stay in the run dir (start.sh removes it on its next run).
RUN_DIR="${RUN_DIR:-/tmp/renvelio-run}"
PG_BIN="${PG_BIN:-/usr/lib/postgresql/15/bin}"
[ -x "$PG_BIN/pg_ctl" ] || PG_BIN="$(ls -d /usr/lib/postgresql/*/bin 2>/dev/null | sort -V | tail -1)"
[ -d "$RUN_DIR" ] || exit 0

for f in "$RUN_DIR"/*.pid; do
  [ -f "$f" ] || continue
  pid="$(cat "$f")"
  if [ -n "$pid" ] && kill -0 "$pid" 2>/dev/null; then
    kill "$pid" 2>/dev/null
    for _ in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.1; done
    kill -9 "$pid" 2>/dev/null
  fi
  rm -f "$f"
done

if [ -f "$RUN_DIR/pgdata/postmaster.pid" ]; then
  if [ "$(id -u)" = 0 ]; then AS_PG=(runuser -u postgres --); else AS_PG=(); fi
  "${AS_PG[@]}" "$PG_BIN/pg_ctl" -D "$RUN_DIR/pgdata" -m fast -w stop >/dev/null 2>&1 || true
fi
exit 0
