#!/usr/bin/env bash
# Builds and starts SQL Recorder under Mono (under xvfb-run when there is no DISPLAY), with the
# SQL Server stand-in of stubs/SqlServer on 127.0.0.1:1433 unless something already listens there.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build SQLRecorder.sln
export MONO_IOMAP=all NTLM_USER_FILE="$PWD/stubs/SqlServer/ntlm_user"
if ! (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null; then
    mono stubs/SqlServer/bin/Debug/net48/SqlServerStandIn.exe --port 1433 > /tmp/sqlserver-standin.log 2>&1 &
    trap 'kill $!' EXIT
fi
cd 002_SQLRecorder/bin/Debug/net48
if [ -n "${DISPLAY:-}" ]; then mono SQLRecorder.exe; else xvfb-run -a mono SQLRecorder.exe; fi
