#!/usr/bin/env bash
# Installs what is missing (as root, unattended), builds the solution and runs every test.
set -euo pipefail
cd "$(dirname "$0")"
need=""
for p in mono-complete libgdiplus xvfb xauth gss-ntlmssp python3-aiosmtpd slapd ldap-utils mariadb-server; do
    dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need
fi
export MONO_IOMAP=all NTLM_USER_FILE="$PWD/stubs/SqlServer/ntlm_user"
dotnet build SQLRecorder.sln
bash stubs/Directory/slapd.sh start
trap 'bash stubs/Directory/slapd.sh stop; bash stubs/Oracle/mariadb.sh stop' EXIT
bash stubs/Oracle/mariadb.sh start
# The directory code binds to LDAP://RootDSE and LDAP://<naming context>, which Mono reads as host
# names: the tests get a private /etc/hosts mapping them to 127.0.0.1.
hosts="$(mktemp)"
{ cat /etc/hosts; echo "127.0.0.1 RootDSE DC=melrolix,DC=test"; } > "$hosts"
unshare --mount sh -c 'mount --bind "$0" /etc/hosts && exec xvfb-run -a dotnet test SQLRecorder.sln --no-build' "$hosts"
