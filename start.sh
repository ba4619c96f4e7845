#!/usr/bin/env bash
# Starts the web API stand-in on http://127.0.0.1:5088 and the app on the phone stand-in against it;
# the server stops when the app quits.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build stubs/Server -nologo -v q -clp:NoSummary
dotnet build stubs/Host -nologo -v q -clp:NoSummary
dotnet stubs/Server/bin/Debug/net10.0/Server.dll --urls http://127.0.0.1:5088 >/dev/null &
server=$!
trap 'kill $server' EXIT
until (exec 3<>/dev/tcp/127.0.0.1/5088) 2>/dev/null; do sleep 0.2; done
API_URL=http://127.0.0.1:5088/ dotnet stubs/Host/bin/Debug/net10.0/Host.dll
