#!/usr/bin/env bash
# Builds every part, starts what the tests need and runs the tests under Mono.
# Prints "N passed, N failed" and exits non-zero when a test fails.
set -e
cd "$(dirname "$0")"
dotnet build DatingSite.slnx -nologo -v q
(cd DatingSiteASPNETClient/src && npm ci --silent --no-audit --no-fund)
./start.sh
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
result=$(mktemp)
status=0
timeout 1500 xvfb-run -a -s "-screen 0 1024x768x24" mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
	tests/DatingSite.Tests/bin/Debug/net48/DatingSite.Tests.dll -noshadow -xml "$result" || status=$?
passed=$(grep -o '<assembly [^>]*' "$result" | grep -o ' passed="[0-9]*"' | grep -o '[0-9]*' || echo 0)
failed=$(grep -o '<assembly [^>]*' "$result" | grep -o ' failed="[0-9]*"' | grep -o '[0-9]*' || echo 0)
echo "${passed:-0} passed, ${failed:-0} failed"
[ "$status" -eq 0 ] && [ "${passed:-0}" -gt 0 ]
