#!/usr/bin/env bash
# The one entry for setup, build, test and start (see README.md).
set -euo pipefail
ROOT="$(cd "$(dirname "$0")" && pwd)"
cd "$ROOT"
export MONO_IOMAP=all
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1
RUN="$ROOT/.run"
XUNIT="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"

setup() {
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq \
    mono-complete nginx-light mono-fastcgi-server4 \
    unixodbc odbc-mariadb odbc-postgresql mariadb-server postgresql >/dev/null
}

build() {
  dotnet build Backend.sln -c Debug -nologo -v q -clp:ErrorsOnly
}

run_tests() {
  build
  mkdir -p "$RUN"
  local passed=0 failed=0 rc=0
  for proj in tests/*/*.csproj; do
    local name dll xml
    name="$(basename "$proj" .csproj)"
    dll="$(dirname "$proj")/bin/Debug/net48/$name.dll"
    xml="$RUN/$name.xml"
    grep -q "$name.csproj" Backend.sln || continue
    mono "$XUNIT" "$dll" -xml "$xml" -noappdomain -nologo || rc=1
    if [ -f "$xml" ]; then
      passed=$((passed + $(grep -o 'passed="[0-9]*"' "$xml" | head -1 | tr -dc 0-9)))
      failed=$((failed + $(grep -o 'failed="[0-9]*"' "$xml" | head -1 | tr -dc 0-9)))
    else
      rc=1
    fi
  done
  echo "$passed passed, $failed failed"
  [ "$failed" -eq 0 ] && [ "$rc" -eq 0 ]
}

not_built() {
  echo "$1 is not built yet." >&2
  exit 2
}

cmd="${1:-}"
[ $# -gt 0 ] && shift
case "$cmd" in
  setup) setup ;;
  build) build ;;
  test) run_tests ;;
  web) not_built "The web back end (017)" ;;
  admin) not_built "The admin console (021)" ;;
  livedata) not_built "The live-data console app (026)" ;;
  livedata-service) not_built "The live-data service (023)" ;;
  *) echo "usage: ./build.sh setup|build|test|web|admin <args>|livedata <args>|livedata-service" >&2; exit 2 ;;
esac
