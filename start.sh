#!/usr/bin/env bash
# Starts the web API stand-in on http://127.0.0.1:5088 and the app on the phone stand-in against it;
# the server stops when the app quits.
set -euo pipefail
cd "$(dirname "$0")"
for project in stubs/Server stubs/Host; do
  log=$(dotnet build "$project" -nologo -v q 2>&1) || { echo "$log" >&2; exit 1; }
done
dotnet stubs/Server/bin/Debug/net10.0/Server.dll --urls http://127.0.0.1:5088 >/dev/null &
server=$!
trap 'kill $server' EXIT
until (exec 3<>/dev/tcp/127.0.0.1/5088) 2>/dev/null; do sleep 0.2; done
API_URL=http://127.0.0.1:5088/ dotnet stubs/Host/bin/Debug/net10.0/Host.dll
