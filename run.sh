#!/usr/bin/env bash
# Starts the site on this machine: MariaDB (own data folder), the vendor stand-in,
# fastcgi-mono-server4 for the web root and nginx on 127.0.0.1:8080.
#   ./run.sh          start everything and print the URL
#   ./run.sh stop     stop everything this script started
# Needs (Debian): mono-complete mono-fastcgi-server4 nginx-light mariadb-server python3,
# and a built web root (dotnet build Solvofen.sln).
set -euo pipefail
ROOT=$(cd "$(dirname "$0")" && pwd)
RUN=$ROOT/.run
SITE=${SOLVOFEN_SITE:-$ROOT/Solvofen/site}
DB_PORT=3306
PORT=8080
FCGI_PORT=9000
VENDOR_PORT=8081
mkdir -p "$RUN"

stop() {
  for p in nginx fastcgi vendor; do
    [ -f "$RUN/$p.pid" ] && kill "$(cat "$RUN/$p.pid")" 2>/dev/null || true
    rm -f "$RUN/$p.pid"
  done
  if [ -f "$RUN/mariadb.pid" ]; then
    kill "$(cat "$RUN/mariadb.pid")" 2>/dev/null || true
    for _ in $(seq 30); do [ -f "$RUN/mariadb.pid" ] || break; sleep 1; done
  fi
}

if [ "${1:-}" = "stop" ]; then stop; echo "stopped"; exit 0; fi
stop

# MariaDB, bound to loopback. The options keep MySql.Data 6.9.5 working on MariaDB 10.11.
if [ ! -d "$RUN/mariadb/mysql" ]; then
  mariadb-install-db --user="$(id -un)" --datadir="$RUN/mariadb" --auth-root-authentication-method=normal >"$RUN/mariadb-init.log" 2>&1
  FIRST=1
fi
mariadbd --user="$(id -un)" --datadir="$RUN/mariadb" --socket="$RUN/mysqld.sock" --pid-file="$RUN/mariadb.pid" \
  --port="$DB_PORT" --bind-address=127.0.0.1 --log-error="$RUN/mariadb.log" \
  --old-mode=NO_NULL_COLLATION_IDS --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci &
for _ in $(seq 60); do [ -S "$RUN/mysqld.sock" ] && break; sleep 1; done
if [ "${FIRST:-0}" = 1 ]; then
  # The account the install wizard is given (see README).
  mariadb --socket="$RUN/mysqld.sock" -uroot -e "CREATE USER 'solvofen'@'127.0.0.1' IDENTIFIED BY 'solvofen'; CREATE USER 'solvofen'@'localhost' IDENTIFIED BY 'solvofen'; GRANT ALL PRIVILEGES ON *.* TO 'solvofen'@'127.0.0.1'; GRANT ALL PRIVILEGES ON *.* TO 'solvofen'@'localhost';"
fi

# Vendor services stand-in (Config.AuthUrl, Config.LogUrl in web.config).
touch "$RUN/vendor-notice.txt"
python3 "$ROOT/stubs/vendor/vendor.py" "$VENDOR_PORT" "$RUN/vendor-notice.txt" "$RUN/vendor-reports.txt" &
echo $! >"$RUN/vendor.pid"

# ASP.NET under Mono.
fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$FCGI_PORT /logfile="$RUN/fastcgi.log" /loglevels=Standard >"$RUN/fastcgi.out" 2>&1 &
echo $! >"$RUN/fastcgi.pid"

mkdir -p "$RUN/nginx"
cat >"$RUN/nginx.conf" <<CONF
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/nginx/error.log;
events { worker_connections 256; }
http {
  access_log $RUN/nginx/access.log;
  client_body_temp_path $RUN/nginx/body;
  fastcgi_temp_path $RUN/nginx/fastcgi;
  proxy_temp_path $RUN/nginx/proxy;
  uwsgi_temp_path $RUN/nginx/uwsgi;
  scgi_temp_path $RUN/nginx/scgi;
  client_max_body_size 20m;
  server {
    listen 127.0.0.1:$PORT;
    root $SITE;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
    }
  }
}
CONF
nginx -c "$RUN/nginx.conf" -p "$RUN"
echo "Solvofen: http://127.0.0.1:$PORT/  (MariaDB on 127.0.0.1:$DB_PORT, user solvofen / solvofen; stop with ./run.sh stop)"
