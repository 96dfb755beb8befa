#!/usr/bin/env bash
# Builds every TellaLin program and library, then runs the tests under Mono (with Xvfb when no display is set).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/TellaLin.Tests.csproj -nologo -v q
# The runner runs from bin/, so that the programs' files (TellaLin.ini, TellaLin.log) are written there.
cp -u ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/* bin/
cmd=(timeout 1800 mono bin/xunit.console.exe bin/TellaLin.Tests.dll -parallel none -noshadow "$@")
[ -n "${DISPLAY:-}" ] || cmd=(xvfb-run -a "${cmd[@]}")
rc=0
"${cmd[@]}" | tee bin/test-output.txt || rc=$?
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' bin/test-output.txt |
  awk '{ t += $1; e += $2; f += $3; s += $4 } END { printf "Tests: %d passed, %d failed, %d skipped\n", t - e - f - s, e + f, s }'
exit $rc
