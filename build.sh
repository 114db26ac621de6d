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
  databases
  create_tables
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
  # the failed tests' names last, where a shortened log still shows them
  [ "$failed" -eq 0 ] || grep -ho '<test name="[^"]*"[^>]*result="Fail"' "$RUN"/*.xml | cut -d'"' -f2 | sed 's/^/failed: /' || true
  [ "$failed" -eq 0 ] && [ "$rc" -eq 0 ]
}

# The product's databases: MariaDB and PostgreSQL on 127.0.0.1, data folders under .run/, one empty database "backend".
databases() {
  mkdir -p "$RUN"
  if ! mysqladmin --protocol=tcp -h 127.0.0.1 -P 3306 -uroot ping >/dev/null 2>&1; then
    if [ ! -d "$RUN/mariadb/mysql" ]; then
      mariadb-install-db --user=root --datadir="$RUN/mariadb" --auth-root-authentication-method=normal >/dev/null
    fi
    (mariadbd --user=root --datadir="$RUN/mariadb" --bind-address=127.0.0.1 --port=3306 \
      --socket="$RUN/mariadb.sock" --pid-file="$RUN/mariadb.pid" >"$RUN/mariadb.log" 2>&1 &)
    for _ in $(seq 60); do mysqladmin --protocol=tcp -h 127.0.0.1 -P 3306 -uroot ping >/dev/null 2>&1 && break; sleep 0.5; done
  fi
  mysql --protocol=tcp -h 127.0.0.1 -P 3306 -uroot -e "CREATE DATABASE IF NOT EXISTS backend"
  local pgbin=/usr/lib/postgresql/15/bin pgdata=/tmp/backend-postgres
  if ! "$pgbin/pg_isready" -h 127.0.0.1 -p 5432 >/dev/null 2>&1; then
    if [ ! -f "$pgdata/PG_VERSION" ]; then
      mkdir -p "$pgdata" && chown postgres "$pgdata"
      runuser -u postgres -- "$pgbin/initdb" -D "$pgdata" -A trust -U postgres >/dev/null
    fi
    runuser -u postgres -- "$pgbin/pg_ctl" -D "$pgdata" -l "$pgdata/server.log" -w \
      -o "-c listen_addresses=127.0.0.1 -p 5432 -k /tmp" start >/dev/null
  fi
  psql -h 127.0.0.1 -U postgres -tAc "SELECT 1 FROM pg_database WHERE datname='backend'" | grep -q 1 \
    || psql -h 127.0.0.1 -U postgres -qc "CREATE DATABASE backend"
}

# Creates the tables of every script in 030_DBSchema/sql/mariadb in MariaDB's database "backend" with the
# admin console's CreateTable tool (021 must be built); prints the tool's output when a script fails.
create_tables() {
  local out
  out="$(mono 021_MelvoRaMsxToolsAdminConsole/bin/Debug/net48/MelvoRa.Msx.Tools.AdminConsole.exe -tool=CreateTable -dbtype=MariaDb \
    "-sqlconnstr=Driver={MariaDB Unicode};Server=127.0.0.1;Port=3306;Database=backend;Uid=root;Pwd=" \
    -scriptdir=030_DBSchema/sql/mariadb 2>&1)"
  if grep -q '!!!ERROR' <<<"$out"; then echo "$out" >&2; return 1; fi
}

# Builds one project quietly; prints the errors when it fails.
build_one() {
  local out
  out="$(dotnet build "$1" -nologo -v q -clp:ErrorsOnly 2>&1)" || { echo "$out" >&2; return 1; }
}

livedata() {
  build_one 026_MelvoRaWebUIServerLiveDataProvid/MelvoRa.WebUI.Server.LiveDataProvider.ConsoleApp.csproj
  mono 026_MelvoRaWebUIServerLiveDataProvid/bin/Debug/net48/MelvoRa.WebUI.Server.LiveDataProvider.ConsoleApp.exe "$@"
}

# Runs the live-data service under mono-service until Enter is pressed, then stops it.
livedata_service() {
  build_one 023_MelvoRaWebUIServerLiveDataProvid/MelvoRa.WebUI.Server.LiveDataProvider.Svc.csproj
  mkdir -p "$RUN"
  local bin="$ROOT/023_MelvoRaWebUIServerLiveDataProvid/bin/Debug/net48" lock="$RUN/livedata-service.lock" pid
  rm -f "$lock"
  mono-service -l:"$lock" -d:"$bin" "$bin/MelvoRa.WebUI.Server.LiveDataProvider.Svc.exe"
  for _ in $(seq 30); do [ -s "$lock" ] && break; sleep 1; done
  [ -s "$lock" ] || { echo "the live-data service did not start" >&2; exit 1; }
  pid="$(cat "$lock")"
  echo "live-data service runs under mono-service (pid $pid); press Enter to stop it"
  read -r _ || true
  kill "$pid"
  while kill -0 "$pid" 2>/dev/null; do sleep 1; done
  echo "live-data service stopped"
}

admin() {
  build_one 021_MelvoRaMsxToolsAdminConsole/MelvoRa.Msx.Tools.AdminConsole.csproj
  local exe=021_MelvoRaMsxToolsAdminConsole/bin/Debug/net48/MelvoRa.Msx.Tools.AdminConsole.exe
  case " $* " in
    *" -tool=TestLogin2 "*|*" -tool=GetAzureToken "*)
      # Azure sign-in and Graph: the stand-in (stubs/AzureDirectory) serves directory.txt, reached through the process proxy
      build_one stubs/AzureDirectory/AzureDirectory.csproj
      local proxy rc
      coproc AZURE { mono stubs/AzureDirectory/bin/Debug/net48/AzureDirectory.exe stubs/AzureDirectory/directory.txt; }
      read -r proxy <&"${AZURE[0]}"
      https_proxy="$proxy" mono "$exe" "$@"; rc=$?
      eval "exec ${AZURE[1]}>&-"; wait "$AZURE_PID"
      return $rc ;;
  esac
  mono "$exe" "$@"
}

# Lays out the web back end (017) in .run/site (Global.asax, Web.config, App_Data, bin/) and serves it with
# fastcgi-mono-server4 behind nginx at http://127.0.0.1:8080/, next to the databases, the mail-server
# stand-in and the Azure stand-in (the site's process proxy), until Ctrl+C.
web() {
  build_one 017_WebClient/WebClient.csproj
  build_one stubs/AzureDirectory/AzureDirectory.csproj
  build_one stubs/MailServer/MailServer.csproj
  build_one 021_MelvoRaMsxToolsAdminConsole/MelvoRa.Msx.Tools.AdminConsole.csproj
  databases
  create_tables
  local site="$RUN/site" ngx="$RUN/nginx" pids=()
  rm -rf "$site" && mkdir -p "$site/bin" "$ngx"
  cp 017_WebClient/Global.asax 017_WebClient/Web.config "$site/"
  cp -r 017_WebClient/App_Data "$site/"
  cp 009_MelvoRaMsxConfigUpdate/Data/refconfigen.xml "$site/App_Data/" # the master-config template
  cp 017_WebClient/bin/Debug/net48/*.dll 017_WebClient/bin/Debug/net48/*.ldf "$site/bin/"
  cat >"$ngx/nginx.conf" <<NGINX
worker_processes 1;
daemon off;
pid $ngx/nginx.pid;
error_log $ngx/error.log;
events { worker_connections 64; }
http {
  access_log $ngx/access.log;
  client_body_temp_path $ngx/body; fastcgi_temp_path $ngx/fcgi; proxy_temp_path $ngx/proxy;
  uwsgi_temp_path $ngx/uwsgi; scgi_temp_path $ngx/scgi;
  server {
    listen 127.0.0.1:8080;
    root $site;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:9099;
      fastcgi_read_timeout 300s;
    }
  }
}
NGINX
  # Entra ID sign-in, Graph and Exchange identity tokens: the stand-in serves directory.txt until its input ends
  local proxy
  coproc AZURE { trap '' INT; exec mono stubs/AzureDirectory/bin/Debug/net48/AzureDirectory.exe stubs/AzureDirectory/directory.txt; }
  read -r proxy <&"${AZURE[0]}"
  trap 'kill "${pids[@]}" 2>/dev/null; eval "exec ${AZURE[1]}>&-"; wait' EXIT
  trap 'exit 0' INT TERM
  mkdir -p "$RUN/mailserver-data" # quarantined mails and status documents of the mail-server stand-in (README)
  mono stubs/MailServer/bin/Debug/net48/MailServer.exe http://127.0.0.1:8091/ "$RUN/mailserver-data" MariaDb \
    "Driver={MariaDB Unicode};Server=127.0.0.1;Port=3306;Database=backend;Uid=root;Pwd=" >"$RUN/mailserver.log" 2>&1 &
  pids+=($!)
  (cd "$site" && https_proxy="$proxy" exec fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:9099 >"$RUN/fastcgi.log" 2>&1) &
  pids+=($!)
  nginx -e "$ngx/error.log" -c "$ngx/nginx.conf" &
  pids+=($!)
  echo "web back end at http://127.0.0.1:8080/ (logs in .run/, Azure stand-in $proxy); Ctrl+C stops it"
  wait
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
  databases) databases ;;
  web) web ;;
  admin) admin "$@" ;;
  livedata) livedata "$@" ;;
  livedata-service) livedata_service ;;
  *) echo "usage: ./build.sh setup|build|test|web|admin <args>|livedata <args>|livedata-service" >&2; exit 2 ;;
esac
