#!/usr/bin/env bash
# Builds the admin site and serves it on 127.0.0.1:$PORT (8080) until stopped: nginx in front,
# mono-fastcgi-server4 (on $PORT+1) behind it. SITE names another copy of the site to serve.
set -eu
cd "$(dirname "$0")"
dotnet build -v q -nologo adminWeb/adminWeb.csproj >&2
site=$(realpath "${SITE:-adminWeb}")
port=${PORT:-8080}
[ -f "$site/App_Data/student.mdb" ] || sqlite3 "$site/App_Data/student.mdb" < "$site/App_Data/student.sql"
run=$(mktemp -d)
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log stderr;
events {}
http {
    access_log off;
    client_body_temp_path $run;
    server {
        listen 127.0.0.1:$port;
        root $site;
        location / {
            include /etc/nginx/fastcgi.conf;
            fastcgi_param PATH_INFO "";
            fastcgi_pass 127.0.0.1:$((port + 1));
        }
    }
}
CONF
trap 'kill $(jobs -p) 2>/dev/null; rm -rf "$run"' EXIT
trap 'exit' INT TERM
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$((port + 1)) &
nginx -p "$run" -c "$run/nginx.conf" &
echo "serving $site on http://127.0.0.1:$port/Login.aspx" >&2
wait
