#!/usr/bin/env bash
# Builds the whole solution (and the native stand-in under stubs/gtpdf32 when present)
# and runs the xunit tests under Mono and Xvfb. Prints the runner's summary.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
# The tests start from an empty data folder (Mono keeps ApplicationData under XDG_CONFIG_HOME).
export XDG_CONFIG_HOME="$(mktemp -d)"
if [ -f stubs/gtpdf32/Makefile ]; then make -s -C stubs/gtpdf32; fi
dotnet build AEDManager.sln -c Debug -nologo -v q
RUNNER="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
cd tests/AEDManager.Tests/bin/Debug/net48
xvfb-run -a mono "$RUNNER" AEDManager.Tests.dll -parallel none "$@"
