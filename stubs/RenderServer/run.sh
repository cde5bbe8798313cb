#!/usr/bin/env bash
# Starts the render-service stand-in in the foreground (creates its database first when absent).
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
bash "$here/setup-db.sh"
dotnet build "$here/RenderServer.csproj" -v q -nologo
exec mono "$here/bin/Debug/net48/RenderServer.exe" "$@"
