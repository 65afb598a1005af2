#!/bin/bash
# Builds the site and serves src/ on http://127.0.0.1:$PORT (default 8080): Debian's nginx in
# front of Debian's fastcgi-mono-server4 (on $PORT+1), until stopped. SITE_DB names another
# database file; a missing database is created from src/App_Data/schema.sql on first use.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-$((PORT + 1))}
[ "$NO_BUILD" = 1 ] || dotnet build src/BralaRia.WebSite.csproj -nologo -v q
RUN=$(mktemp -d)
cat > "$RUN/nginx.conf" <<EOF
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/error.log;
events {}
http {
  access_log off;
  server {
    listen 127.0.0.1:$PORT;
    root $PWD/src;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param HTTP_HOST \$host:\$server_port;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
    }
  }
}
EOF
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:$FCGI_PORT /printlog=false &
FCGI=$!
nginx -p "$RUN" -c "$RUN/nginx.conf" &
NGINX=$!
trap 'kill $FCGI $NGINX 2>/dev/null; rm -rf "$RUN"' EXIT
wait -n
