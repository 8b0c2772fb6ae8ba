#!/usr/bin/env bash
# Builds the site and the tests, starts the site as run.sh does, waits for it, runs the xunit tests
# (they find the site in SITE_URL), stops the site and exits with the runner's exit code.
# Env: as run.sh (SKIP_BUILD=1 skips both builds), SITE_TIMEOUT (seconds to wait, default 180).
set -euo pipefail
source "$(dirname "${BASH_SOURCE[0]}")/run.sh"
cd "$ROOT"
TESTS=tests/EVVEVAN.FV2016.Tests.csproj
if [[ -z "${SKIP_BUILD:-}" ]]; then
  site_build
  dotnet build "$TESTS" -nologo -v q --disable-build-servers
fi
DLL="$(dotnet msbuild "$TESTS" -getProperty:TargetPath)"
NUGET_ROOT="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: *//')"
RUNNER="$NUGET_ROOT/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"

trap site_stop EXIT
site_start
# Wait for any answer from the site but nginx's 502-504 (mono not up yet); the first one is slow.
deadline=$((SECONDS + ${SITE_TIMEOUT:-180}))
until code="$(curl -s -o /dev/null -m 120 -w '%{http_code}' "$SITE_URL/services/status/index")" \
      && [[ "$code" != 000 && "$code" != 50[234] ]]; do
  if (( SECONDS > deadline )) || ! kill -0 "$MONO_PID" "$NGINX_PID" 2>/dev/null; then
    echo "The site did not come up (last status $code); tail of $RUN_DIR/mono.log:" >&2
    tail -n 40 "$RUN_DIR/mono.log" >&2
    exit 1
  fi
  sleep 1
done
echo "Site answers ($code); running tests."

export SITE_URL
rc=0
mono "$RUNNER" "$DLL" || rc=$?
exit "$rc"
