#!/usr/bin/env bash
# Builds if needed, starts the object service stand-in, writes the settings Form1 reads from the registry,
# and starts Galravia Mobile under Mono.
set -euo pipefail
cd "$(dirname "$0")"
[ -f Galravia.Mobile/bin/Debug/Galravia.Mobile.exe ] || dotnet build Galravia.slnx -nologo -v q
port=${PORT:-8085}
machine=${MACHINE:-MOBIL01}
service=stubs/ObjectService/bin/Debug
mkdir -p "$service/Upload"
mono "$service/Galravia.ObjectService.exe" "$port" "$service/ObjectService.db" "$service/Upload" &
trap 'kill $!' EXIT
reg="mono PocketRegistry/Example/bin/Debug/PocketRegistry.Example.exe"
$reg set 'pocketpc\CERegistry\APPNAME' StringValue "${APPNAME:-SHOP}"
$reg set 'pocketpc\CERegistry\LANGUAGENR' StringValue 1
$reg set 'pocketpc\CERegistry\ISSIP' StringValue "127.0.0.1:$port"
$reg set 'pocketpc\CERegistry\MACHINEMAC' StringValue "$machine"
MONO_IOMAP=all mono Galravia.Mobile/bin/Debug/Galravia.Mobile.exe
