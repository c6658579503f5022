#!/usr/bin/env bash
# Builds and runs the site: the SQL Server stand-in (stubs/SqlServer), fastcgi-mono-server4 and nginx.
#   ./site.sh start   build, start everything, print the address
#   ./site.sh test    start, run the tests in tests/, stop
#   ./site.sh stop
set -e
cd "$(dirname "$0")"
ROOT=$(pwd)
RUN=${SITE_RUN:-/tmp/helloWorld-site}
DB_PORT=14330 FCGI_PORT=9000 WEB_PORT=8080

stop() {
  for p in "$RUN"/*.pid; do [ -f "$p" ] && kill "$(cat "$p")" 2>/dev/null || true; rm -f "$p"; done
  [ -f "$RUN/nginx.conf" ] && nginx -c "$RUN/nginx.conf" -s stop 2>/dev/null || true
}

wait_port() {
  for _ in $(seq 1 120); do (echo > /dev/tcp/127.0.0.1/$1) 2>/dev/null && return 0; sleep 0.5; done
  echo "nothing answers on port $1" >&2; return 1
}

start() {
  stop
  mkdir -p "$RUN" src/App_Data/PDF src/App_Data/PRIBEVIO_Training/CourseMaterials src/App_Data/PRIBEVIO_Training/PDF/F1
  dotnet build -nologo -v q src/helloWorld.csproj
  dotnet build -nologo -v q stubs/SqlServer
  dotnet stubs/SqlServer/bin/SqlServer.dll $DB_PORT db/schema.sql > "$RUN/sql.log" 2>&1 & echo $! > "$RUN/sql.pid"
  wait_port $DB_PORT
  MONO_IOMAP=all HOME="$RUN" fastcgi-mono-server4 /applications=/:"$ROOT/src" /socket=tcp:127.0.0.1:$FCGI_PORT > "$RUN/fastcgi.log" 2>&1 & echo $! > "$RUN/fastcgi.pid"
  cat > "$RUN/nginx.conf" <<CONF
pid $RUN/nginx.pid;
error_log $RUN/nginx.log;
events {}
http {
  access_log off;
  client_max_body_size 20m;
  include /etc/nginx/mime.types;
  server {
    listen 127.0.0.1:$WEB_PORT;
    root $ROOT/src;
    index Default.aspx;
    location ~* ^/(bin|app_data)/ { return 404; }
    location / {
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
    }
  }
}
CONF
  nginx -c "$RUN/nginx.conf"
  wait_port $WEB_PORT
  wait_port $FCGI_PORT
  echo "The site is at http://127.0.0.1:$WEB_PORT/"
}

case "${1:-start}" in
  start) start ;;
  stop) stop ;;
  test) start; trap stop EXIT; dotnet test tests ;;
  *) echo "usage: $0 start|test|stop" >&2; exit 2 ;;
esac
