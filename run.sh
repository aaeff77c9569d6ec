#!/usr/bin/env bash
# bash run.sh test:  installs what is missing, builds, loads a fresh database, starts the site, runs the tests, stops the site.
# bash run.sh start: the same without the tests (the database is loaded only once); serves http://127.0.0.1:8080/ until Ctrl-C.
set -eu
cd "$(dirname "$0")"
missing=$(for p in mono-complete mono-fastcgi-server4 nginx-light postgresql curl; do dpkg -s $p >/dev/null 2>&1 || echo $p; done)
if [ -n "$missing" ]; then
  apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi
dotnet build src -nologo -v q

service postgresql start
pg() { runuser -u postgres -- psql -q -v ON_ERROR_STOP=1 "$@"; }
if [ "$1" = test ] || [ -z "$(pg -tAc "select 1 from pg_database where datname = 'projectmanage'")" ]; then
  pg -c "drop database if exists projectmanage with (force)" -c "drop role if exists projectmanage" \
     -c "create role projectmanage login password 'projectmanage'" -c "create database projectmanage owner projectmanage"
  PGPASSWORD=projectmanage psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U projectmanage projectmanage -f src/schema.sql -f tests/seed.sql
fi

# IIS stand-in: nginx passes every request to fastcgi-mono-server4
run=/tmp/projectmanage
mkdir -p $run
cat > $run/nginx.conf <<CONF
pid $run/nginx.pid;
events {}
http {
  access_log off;
  server {
    listen 127.0.0.1:8080;
    root $PWD/src;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:9081;
    }
  }
}
CONF
fastcgi-mono-server4 --applications=/:$PWD/src --socket=tcp:127.0.0.1:9081 > $run/fastcgi.log 2>&1 &
site=$!
trap 'kill $site; nginx -c $run/nginx.conf -s stop' EXIT
nginx -c $run/nginx.conf
for i in $(seq 120); do
  curl -sf -H 'Content-Type: application/json' -d '{}' http://127.0.0.1:8080/api/Account/LogOnByAndPassword/post > /dev/null && break
  sleep 1
done
if [ "$1" = test ]; then
  dotnet test tests -nologo
else
  echo "serving on http://127.0.0.1:8080/"
  wait $site
fi
