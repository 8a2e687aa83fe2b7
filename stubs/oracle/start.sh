#!/bin/sh
# Stand-in for the Oracle server: Debian's MariaDB in its Oracle mode on 127.0.0.1 port 1521,
# with the service (database) XE, the program's user runmate (password runmate) and the data
# dictionary of dictionary.sql. Starts the server when it isn't running; running it twice is harmless.
set -e
dir=${RUNMATE_DB_DIR:-/tmp/runmate-oracle}
sql="mariadb --socket=$dir/socket -u root"
if [ ! -d "$dir/data" ]; then
    mkdir -p "$dir"
    mariadb-install-db --user=root --datadir="$dir/data" --skip-test-db >"$dir/install.log" 2>&1
fi
if ! $sql -e "select 1 from dual" >/dev/null 2>&1; then
    mariadbd --no-defaults --user=root --datadir="$dir/data" --socket="$dir/socket" --pid-file="$dir/pid" \
        --bind-address=127.0.0.1 --port=1521 --sql-mode=ORACLE --lower-case-table-names=1 >"$dir/server.log" 2>&1 &
    for i in $(seq 60); do $sql -e "select 1 from dual" >/dev/null 2>&1 && break; sleep 1; done
fi
$sql <"$(dirname "$0")/dictionary.sql"
