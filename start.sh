#!/usr/bin/env bash
# Starts on this machine: PostgreSQL with the database, the mail server (every message it gets is
# printed into /tmp/datingsite/mail.log), the service at
# http://127.0.0.1:8081/DatingSiteWebService.asmx and the web site at http://127.0.0.1:8080/.
# Run ./test.sh or dotnet build DatingSite.slnx first. Running it again restarts them.
set -e
cd "$(dirname "$0")"
run=/tmp/datingsite
mkdir -p $run
DatingSite/Database/setup.sh

for pidfile in $run/*.pid; do
	[ -e "$pidfile" ] && kill "$(cat "$pidfile")" 2>/dev/null || true
done
sleep 1

start() { # name, command...
	local name=$1; shift
	setsid nohup "$@" > $run/$name.log 2>&1 &
	echo $! > $run/$name.pid
}
PYTHONUNBUFFERED=1 start mail aiosmtpd -n -l 127.0.0.1:25
start service fastcgi-mono-server4 /applications=/:"$PWD/DatingSite/src/DatingSite" /socket=tcp:127.0.0.1:9081
start site fastcgi-mono-server4 /applications=/:"$PWD/DatingSiteASPNETClient/src" /socket=tcp:127.0.0.1:9080
nginx -p "$PWD/" -c hosting/nginx.conf

for i in $(seq 60); do
	curl -sf -o /dev/null "http://127.0.0.1:8081/DatingSiteWebService.asmx?WSDL" && exit 0
	sleep 2
done
echo "the service did not answer; see $run/service.log" >&2
exit 1
