#!/usr/bin/env bash
# bash scripts/crm.sh test   install what the build and tests need, start MariaDB (CRM database and
#                            the older ones loaded anew), the SQL Server stand-in and the site, build,
#                            run the tests, then stop what it started.
# bash scripts/crm.sh start  the same services and the site on http://127.0.0.1:8080/Index.aspx,
#                            keeping the data already there; they run until the machine stops.
set -euo pipefail
cd "$(dirname "$0")/.."
root=$PWD
mode=${1:-test}
started=()

install() {
  local need=()
  for p in "$@"; do dpkg -s "$p" >/dev/null 2>&1 || need+=("$p"); done
  if [ ${#need[@]} -gt 0 ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}" >/dev/null
  fi
}

wait_port() {
  for _ in $(seq 1 120); do (echo > /dev/tcp/127.0.0.1/"$1") 2>/dev/null && return 0; sleep 0.5; done
  echo "nothing answers on port $1" >&2; return 1
}

stop() {
  for p in "${started[@]}"; do
    case $p in
      mariadb) service mariadb stop >/dev/null 2>&1 || true ;;
      nginx) nginx -s stop -c "$root/.run/nginx.conf" 2>/dev/null || true ;;
      *) kill "$p" 2>/dev/null || true ;;
    esac
  done
}

install mono-complete libgdiplus mariadb-server nginx mono-fastcgi-server4
[ "$mode" = test ] && trap stop EXIT

if ! mariadb -e 'SELECT 1' >/dev/null 2>&1; then
  service mariadb start >/dev/null
  started+=(mariadb)
fi
if [ "$mode" = test ] || ! mariadb -e 'USE CRM' 2>/dev/null; then
  mariadb < db/CRM.sql
  mariadb < stubs/SqlServer/legacy.sql
  rm -f src/CRM/UpLoad/PageIndex*.txt   # the import's progress through the older databases
fi

dotnet build stubs/SqlServer -c Release -nologo -v q
dotnet build src/CRM.csproj -nologo -v q
mkdir -p .run
if ! (echo > /dev/tcp/127.0.0.1/1433) 2>/dev/null; then
  nohup dotnet stubs/SqlServer/bin/Release/net10.0/SqlServer.dll 1433 > .run/sqlserver.log 2>&1 &
  started+=($!)
  wait_port 1433
fi

# The site: Mono's FastCGI server behind nginx; every path goes to Mono.
cat > .run/nginx.conf <<CONF
pid $root/.run/nginx.pid;
error_log $root/.run/nginx.log;
events {}
http {
  access_log off;
  server {
    listen 127.0.0.1:8080;
    root $root/src/CRM;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:9000;
    }
  }
}
CONF
if ! (echo > /dev/tcp/127.0.0.1/9000) 2>/dev/null; then
  nohup fastcgi-mono-server4 /applications=/:"$root/src/CRM" /socket=tcp:127.0.0.1:9000 > .run/fastcgi.log 2>&1 &
  started+=($!)
  wait_port 9000
fi
if ! (echo > /dev/tcp/127.0.0.1/8080) 2>/dev/null; then
  nginx -c "$root/.run/nginx.conf"
  started+=(nginx)
  wait_port 8080
fi

if [ "$mode" = test ]; then
  dotnet test tests/CRM.Tests -nologo
else
  echo "CRM: http://127.0.0.1:8080/Index.aspx"
fi
