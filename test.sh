#!/usr/bin/env bash
# Builds everything and runs all the tests (the BLL's and the admin site's) under Mono.
set -eu
cd "$(dirname "$0")"
dotnet build -nologo -v q student.sln
mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/student.Tests/bin/Debug/net48/student.Tests.dll "$@"
