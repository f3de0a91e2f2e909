#!/usr/bin/env bash
# Starts the site as run.sh does, runs the tests and checks the pages; exits non-zero when anything fails.
set -eu
cd "$(dirname "$0")"
npm ci --no-audit --no-fund
dotnet build tests -v q -nologo
./run.sh &
site=$!
trap 'kill $site 2>/dev/null; wait' EXIT
# nginx answers 502 until the site is up.
for try in $(seq 60)
do
    kill -0 $site 2>/dev/null || exit 1
    [[ $(curl -s -o /dev/null -w '%{http_code}' http://127.0.0.1:8080/) =~ ^(000|502)$ ]] || break
    sleep 2
done
dotnet test tests --no-build

# Checks that a path answers with a status and holds each text after it.
check()
{
    local page=$(curl -s -w '%{http_code}' "http://127.0.0.1:8080$1")
    [ "${page: -3}" = "$2" ] || { echo "FAIL: $1 answered ${page: -3}"; exit 1; }
    for text in "${@:3}"
    do
        grep -qF "$text" <<< "$page" || { echo "FAIL: $1 lacks '$text'"; exit 1; }
    done
    echo "ok: $1 $2"
}
check / 200 'href="/Home/GetCloudDriveData"'
check /Home/GetCloudDriveData 200 "First File Data" "Second File Data"
pkill -f azurite-blob
check /Home/GetCloudDriveData 500 "an error occurred while processing your request"
