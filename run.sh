#!/bin/bash
# ./run.sh start: installs what is missing, builds, starts PostgreSQL, loads the schemas and serves the page.
# ./run.sh test: the same, then waits for the page, runs the tests, stops what it started and exits with their status.
set -e
cd "$(dirname "$0")"
ROOT=$PWD
if ! command -v mono >/dev/null || ! command -v fastcgi-mono-server4 >/dev/null || ! command -v nginx >/dev/null; then
	apt-get update
	DEBIAN_FRONTEND=noninteractive apt-get install -y mono-devel mono-fastcgi-server4 nginx-light
fi
dotnet build src/Welririx.Billing.csproj

pg_ctlcluster 15 main start 2>/dev/null || true
su postgres -c "psql -q" <<'SQL'
SELECT 'CREATE ROLE welririx LOGIN PASSWORD ''welririx''' WHERE NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'welririx')\gexec
SELECT 'CREATE DATABASE welririx OWNER welririx' WHERE NOT EXISTS (SELECT FROM pg_database WHERE datname = 'welririx')\gexec
SQL
PGPASSWORD=welririx psql -q -h localhost -U welririx -d welririx -f src/schema.sql -f stubs/schema.sql

cat > /tmp/welririx-nginx.conf <<CONF
pid /tmp/welririx-nginx.pid;
error_log /tmp/welririx-nginx.log;
events {}
http {
	access_log off;
	server {
		listen 127.0.0.1:8080;
		root $ROOT;
		location / {
			include /etc/nginx/fastcgi_params;
			fastcgi_param PATH_INFO "";
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
			fastcgi_pass 127.0.0.1:9000;
		}
	}
}
CONF
fastcgi-mono-server4 --applications=/:"$ROOT" --socket=tcp:127.0.0.1:9000 >/tmp/welririx-fastcgi.log 2>&1 &
FASTCGI=$!
nginx -c /tmp/welririx-nginx.conf
PAGE=http://localhost:8080/src/ManageNSF.aspx
trap 'nginx -c /tmp/welririx-nginx.conf -s stop; kill $FASTCGI' EXIT
if [ "$1" != test ]; then
	echo "Serving $PAGE"
	wait $FASTCGI
	exit
fi

for i in $(seq 120); do curl -sf -o /dev/null $PAGE && break; sleep 1; done
dotnet build tests/Welririx.Billing.Tests.csproj
mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Debug/net48/Welririx.Billing.Tests.dll -noappdomain
