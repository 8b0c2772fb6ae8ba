#!/usr/bin/env bash
# Builds the site and serves it on http://127.0.0.1:8080/ (fastcgi-mono-server4 behind nginx), with the
# stand-ins for the outside servers (static files of stubs/data) on http://127.0.0.1:8081/, until
# Ctrl-C / SIGTERM. test.sh sources this file for site_build / site_start / site_stop.
# Env: SITE_PORT, STUB_PORT, FCGI_PORT; SITE_DIR (default src), STUB_DIR (default stubs/data);
#      SKIP_BUILD=1 serves what is already built. Conf, logs, temp files: /tmp/evvevan-site-$SITE_PORT/.
set -euo pipefail
ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
SITE_DIR="$(realpath -m "${SITE_DIR:-$ROOT/src}")"
STUB_DIR="$(realpath -m "${STUB_DIR:-$ROOT/stubs/data}")"
SITE_PORT="${SITE_PORT:-8080}" STUB_PORT="${STUB_PORT:-8081}" FCGI_PORT="${FCGI_PORT:-9000}"
SITE_URL="http://127.0.0.1:$SITE_PORT"
RUN_DIR="/tmp/evvevan-site-$SITE_PORT"   # recreated at each start, kept after stop for the logs
MONO_PID="" NGINX_PID=""

# --disable-build-servers: leave no MSBuild node / compiler server running behind us.
site_build() { dotnet build "$ROOT/src/EVVEVAN.FV2016.Web.csproj" -nologo -v q --disable-build-servers; }

site_start() {
  rm -rf "$RUN_DIR" && mkdir -p "$RUN_DIR"
  sed -e "s|__TMP__|$RUN_DIR|g" -e "s|__SITE_DIR__|$SITE_DIR|g" -e "s|__STUB_DIR__|$STUB_DIR|g" \
      -e "s|__SITE_PORT__|$SITE_PORT|g" -e "s|__STUB_PORT__|$STUB_PORT|g" -e "s|__FCGI_PORT__|$FCGI_PORT|g" \
      "$ROOT/stubs/nginx.conf.template" > "$RUN_DIR/nginx.conf"
  # The wrapper execs mono, so $! is mono's pid. Razor views are compiled (by mcs) on first request.
  # The proxy sends the site's fetches of fixed outside addresses to the stand-in server.
  http_proxy="http://127.0.0.1:$STUB_PORT" no_proxy="127.0.0.1,localhost" \
  fastcgi-mono-server4 /applications=/:"$SITE_DIR" /socket=tcp:127.0.0.1:"$FCGI_PORT" /printlog \
      > "$RUN_DIR/mono.log" 2>&1 &
  MONO_PID=$!
  # -e: error log before the conf is read (else nginx tries /var/log/nginx); the conf says daemon off.
  nginx -p "$RUN_DIR" -e "$RUN_DIR/nginx-error.log" -c "$RUN_DIR/nginx.conf" &
  NGINX_PID=$!
  echo "Site: $SITE_URL/  stubs: http://127.0.0.1:$STUB_PORT/  logs: $RUN_DIR"
}

site_stop() {   # TERM both, give each 10 s, then KILL
  local pid
  for pid in $NGINX_PID $MONO_PID; do kill "$pid" 2>/dev/null || true; done
  for pid in $NGINX_PID $MONO_PID; do
    timeout 10 tail --pid="$pid" -f /dev/null || kill -9 "$pid" 2>/dev/null || true
    wait "$pid" 2>/dev/null || true
  done
  MONO_PID="" NGINX_PID=""
}

# Run as a script (not sourced): build, then serve until stopped or until one of the servers dies.
if [[ "${BASH_SOURCE[0]}" == "$0" ]]; then
  [[ -n "${SKIP_BUILD:-}" ]] || site_build
  trap site_stop EXIT
  trap 'exit 0' INT TERM
  site_start
  wait -n "$MONO_PID" "$NGINX_PID" || true
  echo "A server stopped; see $RUN_DIR/mono.log and nginx-error.log" >&2
  exit 1
fi
