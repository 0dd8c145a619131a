#!/usr/bin/env bash
# Builds the Funds View site and starts PostgreSQL, RabbitMQ, the SMTP stand-in, fastcgi-mono-server4 and nginx.
set -e
cd "$(dirname "$0")"
web=$PWD/src/logs/WEB
run=$PWD/.run
mkdir -p "$run" "$web/App_Data"
dotnet build -nologo -v q "$web/WEB.csproj"
service postgresql start
if ! su postgres -c "psql -tAc \"select 1 from pg_roles where rolname = 'odin'\"" | grep -q 1; then
    su postgres -c "psql -q -c \"create role odin login password 'odin'\" -c 'create database odin owner odin'"
    PGPASSWORD=odin psql -q -h 127.0.0.1 -U odin odin -f src/logs/db/odin.sql
fi
service rabbitmq-server start
pkill -f 'smtpd -n|fastcgi-mono-server4|nginx: master' || true
sleep 1
nohup python3 -u -m smtpd -n -c DebuggingServer 127.0.0.1:2525 > "$run/smtp.log" 2>&1 &
nohup fastcgi-mono-server4 /applications=/:"$web" /socket=tcp:127.0.0.1:9000 > "$run/mono.log" 2>&1 &
cat > "$run/nginx.conf" <<CONF
user root;
pid nginx.pid;
error_log error.log;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:8080;
        root $web;
        location / {
            fastcgi_pass 127.0.0.1:9000;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
nginx -p "$run" -c nginx.conf
curl -sf --retry 60 --retry-delay 1 --retry-connrefused -o /dev/null http://127.0.0.1:8080/CSS/Grid.css
echo "Funds View: http://127.0.0.1:8080/Reports/fundsview.aspx"
