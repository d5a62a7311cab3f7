#!/usr/bin/env bash
# Starts (start) or stops (stop) the directory stand-in: Debian's slapd on 127.0.0.1:389 with
# directory.schema, its data in a temp folder, loaded with directory.ldif. Needs root, slapd and
# ldap-utils.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
data=/tmp/directory-standin
case "${1:-}" in
start)
    rm -rf "$data" && mkdir -p "$data"
    sed "s|@HERE@|$here|g; s|@DATA@|$data|g" "$here/slapd.conf" > "$data/slapd.conf"
    slapd -f "$data/slapd.conf" -h "ldap://127.0.0.1:389/"
    for _ in $(seq 50); do
        ldapsearch -x -H ldap://127.0.0.1:389 -s base -b "" >/dev/null 2>&1 && break
        sleep 0.1
    done
    ldapadd -x -H ldap://127.0.0.1:389 -D "CN=admin,DC=melrolix,DC=test" -w standin \
        -f "$here/directory.ldif" >/dev/null
    ;;
stop)
    [ -f "$data/slapd.pid" ] && kill "$(cat "$data/slapd.pid")" || true
    ;;
*)
    echo "usage: $0 start|stop" >&2; exit 2
    ;;
esac
