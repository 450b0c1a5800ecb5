#!/usr/bin/env bash
# Starts the server stand-in on 127.0.0.1 and IxdaNia on the phone stand-in, which reads its
# commands from standard input. Arguments go to the phone (--offline, --folder DIR, --version V,
# --build B); SERVER_ARGS to the server (e.g. "--AccessTokenLifetimeSeconds=30 --RefuseUploads=true").
set -euo pipefail
cd "$(dirname "$0")"
PORT=${PORT:-5080}
dotnet build stubs/PhoneHost/PhoneHost.csproj -nologo -v q -clp:ErrorsOnly >&2
dotnet build stubs/Server/Server.csproj -nologo -v q -clp:ErrorsOnly >&2
mkdir -p .server
dotnet stubs/Server/bin/Debug/net10.0/Server.dll --urls "http://127.0.0.1:$PORT" --UploadFolder "$PWD/.server/uploads" ${SERVER_ARGS:-} >.server/server.log 2>&1 &
SERVER=$!
trap 'kill $SERVER 2>/dev/null' EXIT
for _ in $(seq 100); do (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null && break; sleep 0.1; done
IXDANIA_SERVER="http://127.0.0.1:$PORT" dotnet stubs/PhoneHost/bin/Debug/net10.0/PhoneHost.dll --folder "${PHONE_FOLDER:-$PWD/.phone}" "$@"
