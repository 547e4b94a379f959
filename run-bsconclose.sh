#!/bin/bash
# Starts BsConClose as its user runs it (see README.md): builds, starts the SQL Server stand-in
# with the store database (BsConClose/GalvoNoPlus.sql), lays the closing data files and the
# INI in run/bsconclose (the INI under the exact name the program opens), and runs the program on
# the display ($DISPLAY, or Xvfb when there is none). The stand-in stops when the program exits.
set -e
cd "$(dirname "$0")"
dotnet build BsConClose/BsConClose.csproj
dotnet build stubs/SqlServer/SqlServerStandIn.csproj

RUN=run/bsconclose
rm -rf "$RUN"
mkdir -p "$RUN"
cp BsConClose/BSCLOSE.MDF BsConClose/BSCLOSE_log.ldf "$RUN/"
INI="$RUN/C:\\GalvoNoPlus\\BSConfig.INI"
sed "s|^데이터_마감실제경로=.*|데이터_마감실제경로=$PWD/$RUN/BSCLOSE.MDF\r|" BsConClose/BSConfig.INI > "$INI"

dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServerStandIn.dll --data "$RUN/sql" --seed BsConClose/GalvoNoPlus.sql > "$RUN/sqlserver.log" 2>&1 &
SERVER=$!
trap 'kill $SERVER 2>/dev/null' EXIT
for i in $(seq 100); do
    (echo > /dev/tcp/127.0.0.1/14330) 2>/dev/null && break
    sleep 0.2
done

cd "$RUN"
if [ -n "$DISPLAY" ]; then
    mono ../../BsConClose/bin/Debug/net48/BsConClose.exe
else
    xvfb-run -a mono ../../BsConClose/bin/Debug/net48/BsConClose.exe
fi
