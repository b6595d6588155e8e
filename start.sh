#!/usr/bin/env bash
# Builds if needed, writes the settings Form1 reads from the registry, and starts Galravia Mobile under Mono.
set -euo pipefail
cd "$(dirname "$0")"
[ -f 002_GalraviaMobile/bin/Debug/Galravia.Mobile.exe ] || dotnet build Galravia.slnx -nologo -v q
reg="mono 003_PocketRegistry/Example/bin/Debug/PocketRegistry.Example.exe"
$reg set 'pocketpc\CERegistry\APPNAME' StringValue "${APPNAME:-SHOP}"
$reg set 'pocketpc\CERegistry\LANGUAGENR' StringValue 1
MONO_IOMAP=all exec mono 002_GalraviaMobile/bin/Debug/Galravia.Mobile.exe
