#!/usr/bin/env bash
# Builds what changed, starts the backend stand-in on 127.0.0.1:5080, waits for it, then runs the app under the
# host stand-in on the text screen (standard input passed through); the backend stops when the app exits.
set -euo pipefail
cd "$(dirname "$0")"
log=$(mktemp)
trap 'rm -f "$log"' EXIT
for project in Backend/Backend.csproj PelsaTo.Headless/PelsaTo.Headless.csproj; do
  dotnet build "$project" -nologo -v q >"$log" 2>&1 || { cat "$log" >&2; exit 1; }
done
dotnet Backend/bin/Debug/net10.0/Backend.dll --urls http://127.0.0.1:5080 >"$log" 2>&1 &
backend=$!
trap 'kill $backend 2>/dev/null; rm -f "$log"' EXIT
for _ in $(seq 150); do
  (exec 3<>/dev/tcp/127.0.0.1/5080) 2>/dev/null && break
  kill -0 $backend 2>/dev/null || { cat "$log" >&2; exit 1; }
  sleep 0.2
done
dotnet PelsaTo.Headless/bin/Debug/net10.0/PelsaTo.Headless.dll --api http://127.0.0.1:5080/ "$@"
