#!/bin/sh
# Builds everything and runs all the tests (see README.md).
set -e
cd "$(dirname "$0")"
dotnet build ZenriLor.sln
xvfb-run -a dotnet test tests/Tests.csproj --no-build
