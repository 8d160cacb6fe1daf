#!/usr/bin/env bash
# Builds everything in GalbeRo.sln and runs the tests on Mono under Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1
dotnet build GalbeRo.sln
xvfb-run -a dotnet test GalbeRo.sln --no-build --logger "console;verbosity=normal"
