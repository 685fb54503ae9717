#!/usr/bin/env bash
# Builds the site and serves it on http://127.0.0.1:8080/: fastcgi-mono-server4 on
# 127.0.0.1:9000 behind nginx. Ctrl-C or SIGTERM stops both.
set -eu
cd "$(dirname "$0")"
dotnet build src/CGIServer.csproj
export MONO_IOMAP=all PATH="$PWD/stubs:$PATH"
mkdir -p run
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 &
fcgi=$!
nginx -p "$PWD/" -c nginx.conf &
web=$!
trap 'kill $fcgi $web 2>/dev/null; wait' EXIT
trap 'exit 0' INT TERM
echo "Serving http://127.0.0.1:8080/"
wait -n
