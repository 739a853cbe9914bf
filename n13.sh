#!/usr/bin/env bash
# N13: ./n13.sh build | start | stop | test
# Settings: N13_PORT (site, 8080), N13_FCGI_PORT (9013), N13_SQL_PORT (14330, also in Web/Web.config).
set -eu
cd "$(dirname "$0")"
export N13_PORT=${N13_PORT:-8080} N13_FCGI_PORT=${N13_FCGI_PORT:-9013} N13_SQL_PORT=${N13_SQL_PORT:-14330}
export MONO_IOMAP=all
run=$PWD/.run

build() {
  dotnet build -c Release stubs/SqlServer -o "$run/sqlserver" -v q -nologo
  dotnet build -c Release DataOper/DataOper.csproj -v q -nologo
}

wait_port() {
  for _ in $(seq 120); do (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null && return 0; sleep 0.5; done
  echo "port $1 did not open" >&2; return 1
}

start() {
  mkdir -p "$run"
  pg_ctlcluster 15 main start 2>/dev/null || true
  wait_port 5432
  psql_() { su postgres -c "psql -v ON_ERROR_STOP=1 -qtAc \"$1\""; }
  [ "${1:-}" = fresh ] && psql_ "drop database if exists n13"
  [ -n "$(psql_ "select 1 from pg_roles where rolname='n13'")" ] || psql_ "create role n13 login password 'n13'"
  [ -n "$(psql_ "select 1 from pg_database where datname='n13'")" ] || psql_ "create database n13 owner n13"
  nohup dotnet "$run/sqlserver/SqlServer.dll" Database/N13.sql > "$run/sqlserver.log" 2>&1 &
  echo $! > "$run/sqlserver.pid"
  wait_port "$N13_SQL_PORT"
  nohup fastcgi-mono-server4 /applications=/:"$PWD/Web" /socket=tcp:127.0.0.1:"$N13_FCGI_PORT" > "$run/fastcgi.log" 2>&1 &
  echo $! > "$run/fastcgi.pid"
  sed -e "s#@PORT@#$N13_PORT#; s#@FCGI@#$N13_FCGI_PORT#; s#@ROOT@#$PWD/Web#; s#@RUN@#$run#" nginx.conf > "$run/nginx.conf"
  nginx -c "$run/nginx.conf"
  wait_port "$N13_FCGI_PORT"
  wait_port "$N13_PORT"
  echo "N13 is at http://127.0.0.1:$N13_PORT/Login/AdminLogin.aspx"
}

stop() {
  [ -f "$run/nginx.pid" ] && nginx -c "$run/nginx.conf" -s stop 2>/dev/null || true
  for p in fastcgi sqlserver; do
    [ -f "$run/$p.pid" ] && kill "$(cat "$run/$p.pid")" 2>/dev/null || true
    rm -f "$run/$p.pid"
  done
}

case "${1:-}" in
  build) build ;;
  start) build; stop; start ;;
  stop) stop ;;
  test) build; stop; start fresh; trap stop EXIT
        N13_URL=http://127.0.0.1:$N13_PORT/ dotnet test tests -nologo ;;
  *) echo "usage: $0 build|start|stop|test" >&2; exit 2 ;;
esac
