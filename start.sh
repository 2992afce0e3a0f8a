#!/bin/bash
# Starts the more-games server stand-in on 127.0.0.1 (port MOREGAMES_PORT, 8642 by default) and the game's console host beside it, its requests sent there through HTTP_PROXY.
cd "$(dirname "$0")"
port=${MOREGAMES_PORT:-8642}
dotnet build stubs/MoreGamesServer -nologo -v q >/dev/null || exit 1
dotnet stubs/MoreGamesServer/bin/Debug/net10.0/MoreGamesServer.dll "$port" >/dev/null &
server=$!
trap 'kill $server' EXIT
HTTP_PROXY=http://127.0.0.1:$port dotnet run --project example
