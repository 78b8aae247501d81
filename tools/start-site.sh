#!/usr/bin/env bash
# The README's start command: builds, starts MariaDB with the schema, fastcgi-mono-server4 and nginx on
# 127.0.0.1, prints the example site's URL, and stops them all when it ends (Ctrl+C).
set -e
cd "$(dirname "$0")/.."
. tools/settings.sh
dotnet build SiUsersCounter.slnx -nologo -v q
bash tools/start-db.sh
trap 'kill $(jobs -p) $(cat "$RUN_DIR/mariadb.pid") 2>/dev/null; exit' EXIT INT TERM
fastcgi-mono-server4 /applications=/:"$PWD/example" /socket=tcp:127.0.0.1:$FASTCGI_PORT >"$RUN_DIR/fastcgi.log" 2>&1 &
mkdir -p "$RUN_DIR/nginx"
cat >"$RUN_DIR/nginx.conf" <<CONF
daemon off;
pid $RUN_DIR/nginx/nginx.pid;
error_log $RUN_DIR/nginx/error.log;
events {}
http {
  access_log off;
  client_body_temp_path $RUN_DIR/nginx/body;
  fastcgi_temp_path $RUN_DIR/nginx/fastcgi;
  proxy_temp_path $RUN_DIR/nginx/proxy;
  uwsgi_temp_path $RUN_DIR/nginx/uwsgi;
  scgi_temp_path $RUN_DIR/nginx/scgi;
  server {
    listen 127.0.0.1:$SITE_PORT;
    root $PWD/example;
    location / {
      index Default.aspx;
      include /etc/nginx/fastcgi_params;
      fastcgi_index Default.aspx;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$FASTCGI_PORT;
    }
  }
}
CONF
nginx -c "$RUN_DIR/nginx.conf" &
echo "The example site: http://127.0.0.1:$SITE_PORT/"
wait
