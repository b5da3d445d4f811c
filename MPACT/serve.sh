#!/usr/bin/env bash
# Brings up MariaDB with the schema, builds the site and serves it on 127.0.0.1:$PORT (default
# 8080) through nginx and fastcgi-mono-server4 (on $FASTCGI_PORT, default 9000) until stopped.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FASTCGI_PORT=${FASTCGI_PORT:-9000}
bash db.sh
dotnet build src/MPACT.csproj
sed "s/@PORT@/$PORT/; s/@FASTCGI_PORT@/$FASTCGI_PORT/; s|@SITE@|$PWD/src|" nginx.conf > /tmp/mpact-nginx.conf
nginx -c /tmp/mpact-nginx.conf -g 'daemon off;' &
MONO_IOMAP=all exec fastcgi-mono-server4 --applications=/:"$PWD/src" --socket=tcp:127.0.0.1:"$FASTCGI_PORT"
