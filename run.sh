#!/usr/bin/env bash
# Builds, starts the storage emulator and the web role, then serves the site until Ctrl-C.
set -e
cd "$(dirname "$0")"
trap 'kill $(jobs -p) 2>/dev/null; wait' EXIT
trap exit INT TERM
dotnet build src -v q -nologo
mkdir -p .azurite .nginx
node_modules/.bin/azurite-blob --blobHost 127.0.0.1 --blobPort 10000 --location .azurite --silent --disableTelemetry &
# The role host's part: the site is served only when OnStart returns true.
csharp -r:src/bin/AzureSdkStubs.dll -r:src/bin/CloudDriveWeb.dll -e 'Environment.Exit(new CloudDriveWeb.WebRole().OnStart() ? 0 : 1);' || { echo "WebRole.OnStart returned false"; exit 1; }
fastcgi-mono-server4 /applications=/:src/ /socket=tcp:127.0.0.1:9000 &
nginx -p .nginx/ -c "$PWD/nginx.conf" &
echo "http://127.0.0.1:8080/"
wait
