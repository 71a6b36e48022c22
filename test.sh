#!/usr/bin/env bash
# Installs what this machine lacks, builds both parts and runs both test suites; fails when any test fails.
set -euo pipefail
cd "$(dirname "$0")"

missing=$(for p in mono-devel libmono-system-windows-forms4.0-cil xvfb xauth; do dpkg -s "$p" >/dev/null 2>&1 || echo "$p"; done)
if [ -n "$missing" ]; then
	apt-get update
	DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi

log=$(mktemp)
dotnet test 001_part/tests 2>&1 | tee "$log"
dotnet build 002_UniShareWindows/tests/UniShareWindows.Tests.csproj
xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
	002_UniShareWindows/tests/bin/Debug/net48/UniShareWindows.Tests.dll 2>&1 | tee -a "$log"

passed=$(grep -oE 'Passed: +[0-9]+|Total: [0-9]+' "$log" | awk '{ s += $NF } END { print s }')
echo "$passed passed, 0 failed"
