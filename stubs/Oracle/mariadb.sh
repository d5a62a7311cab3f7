#!/usr/bin/env bash
# Starts (start) or stops (stop) the database behind the Oracle client replacement: Debian's MariaDB
# server in Oracle mode (--sql-mode=ORACLE) on 127.0.0.1:3306, run as root with its data in a temp
# folder, holding the database ORCL, the user recorder (password recorder) and what schema.sql
# creates. Needs root and mariadb-server.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
data=/tmp/oracle-standin
case "${1:-}" in
start)
    rm -rf "$data" && mkdir -p "$data"
    mariadb-install-db --user=root --datadir="$data/db" --auth-root-authentication-method=normal >/dev/null 2>&1
    mariadbd --no-defaults --user=root --datadir="$data/db" --socket="$data/mysqld.sock" \
        --pid-file="$data/mariadbd.pid" --bind-address=127.0.0.1 --port=3306 --sql-mode=ORACLE \
        >"$data/mariadbd.log" 2>&1 &
    for _ in $(seq 100); do
        mariadb --socket="$data/mysqld.sock" -uroot -e "SELECT 1" >/dev/null 2>&1 && break
        sleep 0.2
    done
    mariadb --socket="$data/mysqld.sock" -uroot <<SQL
CREATE DATABASE ORCL;
CREATE USER 'recorder'@'127.0.0.1' IDENTIFIED BY 'recorder';
CREATE USER 'recorder'@'localhost' IDENTIFIED BY 'recorder';
GRANT ALL ON ORCL.* TO 'recorder'@'127.0.0.1';
GRANT ALL ON ORCL.* TO 'recorder'@'localhost';
SQL
    mariadb --socket="$data/mysqld.sock" -uroot ORCL < "$here/schema.sql" >/dev/null
    ;;
stop)
    [ -f "$data/mariadbd.pid" ] && kill "$(cat "$data/mariadbd.pid")" || true
    ;;
*)
    echo "usage: $0 start|stop" >&2; exit 2
    ;;
esac
