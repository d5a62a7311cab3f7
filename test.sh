#!/usr/bin/env bash
# Installs what is missing (as root, unattended), builds the solution and runs every test.
set -euo pipefail
cd "$(dirname "$0")"
need=""
for p in mono-complete libgdiplus xvfb xauth gss-ntlmssp python3-aiosmtpd; do
    dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need
fi
export MONO_IOMAP=all NTLM_USER_FILE="$PWD/stubs/SqlServer/ntlm_user"
dotnet build SQLRecorder.sln
xvfb-run -a dotnet test SQLRecorder.sln --no-build
