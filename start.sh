#!/bin/bash
# Installs what the site needs, builds it, and starts PostgreSQL, fastcgi-mono-server4 and nginx:
# the site answers at http://127.0.0.1:8080/. Running it again restarts the site.
set -e
cd "$(dirname "$0")"
packages="mono-complete mono-fastcgi-server4 libmono-microsoft-web-infrastructure1.0-cil nginx-light postgresql libjs-jquery wkhtmltopdf poppler-utils"
if ! dpkg -s $packages > /dev/null 2>&1; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $packages > /dev/null
fi
dotnet build src/ShoppingCartClientSide.csproj -nologo -v q

service postgresql start > /dev/null
sql() { su postgres -c "psql -tAc \"$1\""; }
[ "$(sql "SELECT 1 FROM pg_roles WHERE rolname = 'shop'")" = 1 ] || sql "CREATE ROLE shop LOGIN PASSWORD 'shop'"
if [ "$(sql "SELECT 1 FROM pg_database WHERE datname = 'shoppingcart'")" != 1 ]; then
    sql "CREATE DATABASE shoppingcart OWNER shop"
    PGPASSWORD=shop psql -q -h 127.0.0.1 -U shop -d shoppingcart -v ON_ERROR_STOP=1 -f db/ShoppingCart.sql
fi

pkill -f fastcgi-mono-server4 || true
[ -f nginx.pid ] && nginx -p "$PWD" -c nginx.conf -s stop 2> /dev/null || true
sleep 1
nohup fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 > fastcgi.log 2>&1 &
nginx -p "$PWD" -c nginx.conf
for i in $(seq 90); do
    curl -sf -o /dev/null http://127.0.0.1:8080/ && echo "The site answers at http://127.0.0.1:8080/" && exit 0
    sleep 2
done
echo "The site did not answer; see fastcgi.log" >&2
exit 1
