#!/usr/bin/env bash
# Builds every project of the solution into bin/ and runs the xunit tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build MovieEditor.slnx -c Release -nologo -v minimal
runner=$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48" -name xunit.console.exe | head -n 1)
MONO_IOMAP=all xvfb-run -a mono "$runner" bin/Tests.dll -noappdomain -parallel none | tee bin/tests.log
# the xunit summary as a plain "N passed, N failed" line
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' bin/tests.log |
  awk '{ printf "Tests: %d passed, %d failed, %d skipped\n", $1 - $2 - $3 - $4, $2 + $3, $4 }'
