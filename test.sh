#!/usr/bin/env bash
# Installs what is missing, starts the database, builds, loads a fresh test database and runs all tests.
# Extra arguments go to the xunit console runner (e.g. -class DravaVel.Tests.PORequestTests).
set -euo pipefail
cd "$(dirname "$0")"
bash db.sh install
bash db.sh start
dotnet build tests/DravaVel.Tests/DravaVel.Tests.csproj -c Release -nologo -v q
[ "${1:-}" = "--build-only" ] && exit 0
DB=${DV_TESTDB:-dravavel_test}
bash db.sh create "$DB"
OUT=tests/DravaVel.Tests/bin/Release/net48
sed -i "s/Database=[^;]*;/Database=$DB;/" "$OUT/DravaVel.Tests.dll.config"
PKG=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
set +e
LOG=$(mktemp)
MONO_IOMAP=all LANG=C.UTF-8 xvfb-run -a mono "$PKG/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" "$OUT/DravaVel.Tests.dll" -parallel none "$@" | tee "$LOG"
RC=${PIPESTATUS[0]}
grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' "$LOG" | tail -1 |
  awk -F'[:,] *' '{print "tests: " ($2-$6-$8) " passed, " ($4+$6) " failed, " $8 " skipped"}'
exit $RC
