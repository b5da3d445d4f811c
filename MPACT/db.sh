#!/usr/bin/env bash
# Starts MariaDB when it is down, then loads the schema and the site's user where they are missing.
set -e
mariadb-admin ping >/dev/null 2>&1 || service mariadb start
until mariadb-admin ping >/dev/null 2>&1; do sleep 1; done
mariadb < "$(dirname "$0")/schema.sql"
