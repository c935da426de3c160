#!/usr/bin/env bash
# Builds every project of the solution into bin/ and runs the xunit tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build MovieEditor.slnx -c Release -nologo -v minimal
mkdir -p bin/Plugins
runner=$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48" -name xunit.console.exe | head -n 1)
MONO_IOMAP=all xvfb-run -a mono "$runner" bin/Tests.dll -noappdomain -parallel none
