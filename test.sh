#!/bin/bash
# Builds everything, starts the stand-in servers with their test data, runs all the tests under
# Xvfb, then stops the servers (see README.md).
set -e
cd "$(dirname "$0")"
dotnet build ZenriLor.sln

RUN=$(mktemp -d)
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServerStandIn.dll --data "$RUN/sql" --seed tests/data/seed.sql --seed BsConClose/GalvoNoPlus.sql > "$RUN/sqlserver.log" 2>&1 &
SERVERS=$!
dotnet stubs/LicenceServer/bin/Debug/net10.0/LicenceServerStandIn.dll > "$RUN/licence.log" 2>&1 &
SERVERS="$SERVERS $!"
trap 'kill $SERVERS 2>/dev/null; rm -rf "$RUN"' EXIT

for PORT in 14330 18080; do
    for i in $(seq 100); do
        (echo > /dev/tcp/127.0.0.1/$PORT) 2>/dev/null && break
        sleep 0.2
    done
done

# SendKeys reaches the active window, which a window manager names.
xvfb-run -a sh -c "matchbox-window-manager -use_titlebar no > /dev/null 2>&1 & dotnet test tests/Tests.csproj --no-build"
