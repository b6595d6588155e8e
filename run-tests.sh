#!/usr/bin/env bash
# Builds the whole solution and runs every test under Mono inside a virtual display.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Galravia.slnx -nologo -v q
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
export MONO_IOMAP=all
HOME=$(mktemp -d) xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/Galravia.Tests/bin/Debug/Galravia.Tests.dll -parallel none -noshadow "$@"
