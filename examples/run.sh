#!/usr/bin/env bash
# Runs WSLib's example against the stand-in of the regional services:
#   bash examples/run.sh WSMethod [input.ini] [CodiceFiscaleOperatore] [SerialeCertificatoClient] [Ruolo]
# Sets up the test certificates and hosts entry (stubs/setup.sh, as root), builds, starts the
# stand-in unless it is running, puts input.ini beside WSLib.dll as WsLibInput.ini and prints
# WsLibOutput.ini.
set -euo pipefail
cd "$(dirname "$0")/.."
bash stubs/setup.sh >/dev/null
dotnet build -v q -nologo stubs/Services/Services.csproj >/dev/null
dotnet build -v q -nologo examples/Example/Example.csproj >/dev/null
export MONO_IOMAP=all LANG=it_IT.UTF-8
if ! (exec 3<>/dev/tcp/127.0.0.1/8181) 2>/dev/null; then
  (cd stubs/Services/bin/Debug/net48 && nohup mono Services.exe) >/tmp/wslib-stand-in.log 2>&1 &
  for i in $(seq 60); do (exec 3<>/dev/tcp/127.0.0.1/8181) 2>/dev/null && break; sleep 1; done
fi
out=examples/Example/bin/Debug/net48
method=$1; shift
if [ $# -gt 0 ]; then cp "$1" "$out/WsLibInput.ini"; shift; fi
cd "$out" && mono Example.exe "$method" "$@"
