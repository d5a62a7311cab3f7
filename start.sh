#!/usr/bin/env bash
# Builds and starts SQL Recorder under Mono (under xvfb-run when there is no DISPLAY).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build 002_SQLRecorder/SQLRecorder.csproj
export MONO_IOMAP=all
cd 002_SQLRecorder/bin/Debug/net48
if [ -n "${DISPLAY:-}" ]; then exec mono SQLRecorder.exe; else exec xvfb-run -a mono SQLRecorder.exe; fi
