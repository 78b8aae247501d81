#!/usr/bin/env bash
# Starts MariaDB on 127.0.0.1 with its data under .run/, unless it runs already, then creates the module's
# database and user and loads its schema. The server's pid is in .run/mariadb.pid.
set -e
cd "$(dirname "$0")/.."
. tools/settings.sh
mkdir -p "$RUN_DIR"
db() { mariadb --socket="$RUN_DIR/mariadb.sock" -uroot "$@"; }
if ! db -e 'SELECT 1' >/dev/null 2>&1; then
  [ -d "$RUN_DIR/mariadb" ] || mariadb-install-db --user=root --datadir="$RUN_DIR/mariadb" --auth-root-authentication-method=normal >/dev/null
  mariadbd --user=root --datadir="$RUN_DIR/mariadb" --socket="$RUN_DIR/mariadb.sock" --pid-file="$RUN_DIR/mariadb.pid" \
    --port=$DB_PORT --bind-address=127.0.0.1 >"$RUN_DIR/mariadb.log" 2>&1 &
  for _ in $(seq 60); do db -e 'SELECT 1' >/dev/null 2>&1 && break; sleep 1; done
fi
db <<SQL
CREATE DATABASE IF NOT EXISTS $DB_NAME CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS '$DB_USER'@'127.0.0.1' IDENTIFIED BY '$DB_PASSWORD';
GRANT ALL ON $DB_NAME.* TO '$DB_USER'@'127.0.0.1';
SQL
db $DB_NAME < src/SiUsersCounter/Providers/DataProviders/SqlDataProviders/Schema.sql
