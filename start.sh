#!/usr/bin/env bash
# Builds the site and serves it at http://127.0.0.1:8080/: fastcgi-mono-server4 behind nginx.
# "./start.sh stop" stops what it started.
set -e
cd "$(dirname "$0")"
mkdir -p run

stop() {
    [ -f run/nginx.pid ] && kill "$(cat run/nginx.pid)" 2>/dev/null || true
    [ -f run/fastcgi.pid ] && kill "$(cat run/fastcgi.pid)" 2>/dev/null || true
    [ -f run/smtp.pid ] && kill "$(cat run/smtp.pid)" 2>/dev/null || true
    rm -f run/*.pid
}
stop
[ "$1" = stop ] && exit 0

dotnet build src -nologo -v q
# The contact form's SMTP server: it prints each mail it is given into run/smtp.log.
python3 -u -m smtpd -n -c DebuggingServer 127.0.0.1:2525 > run/smtp.log 2>&1 &
echo $! > run/smtp.pid
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 > run/fastcgi.log 2>&1 &
echo $! > run/fastcgi.pid
nginx -p "$PWD" -e run/nginx-error.log -c nginx.conf

# The first request compiles the site; wait until it answers.
for i in $(seq 120); do
    code=$(curl -s -o /dev/null -w '%{http_code}' http://127.0.0.1:8080/) || true
    [ "$code" != 000 ] && [ "$code" != 502 ] && break
    sleep 1
done
echo "Serving http://127.0.0.1:8080/"
