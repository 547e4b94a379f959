#!/bin/bash
# Starts the MiraFen example (see README.md): builds, starts the licence service stand-in (which
# refuses every request) and opens frmAuth with sample values on the display ($DISPLAY, or Xvfb
# when there is none). The stand-in stops when the dialog closes.
set -e
cd "$(dirname "$0")"
dotnet build examples/MiraFenExample/MiraFenExample.csproj
dotnet build stubs/LicenceServer/LicenceServerStandIn.csproj

dotnet stubs/LicenceServer/bin/Debug/net10.0/LicenceServerStandIn.dll &
SERVER=$!
trap 'kill $SERVER 2>/dev/null' EXIT
for i in $(seq 100); do
    (echo > /dev/tcp/127.0.0.1/18080) 2>/dev/null && break
    sleep 0.2
done

if [ -n "$DISPLAY" ]; then
    mono examples/MiraFenExample/bin/Debug/net48/MiraFenExample.exe
else
    xvfb-run -a mono examples/MiraFenExample/bin/Debug/net48/MiraFenExample.exe
fi
