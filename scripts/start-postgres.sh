#!/usr/bin/env bash
# Starts Debian's PostgreSQL cluster and makes the program's role and database
# (appsettings.json: user automation, password automation, database automationweb).
set -euo pipefail
SUDO=""
if [ "$(id -u)" != "0" ]; then SUDO="sudo"; fi

version=$(ls /usr/lib/postgresql | sort -n | tail -1)
if ! pg_lsclusters -h | grep -q "^$version main"; then
  $SUDO pg_createcluster "$version" main
fi
pg_lsclusters -h | grep -q "^$version main .* online" || $SUDO pg_ctlcluster "$version" main start

as_postgres() { if [ "$(id -u)" = "0" ]; then su postgres -c "$1"; else sudo -u postgres sh -c "$1"; fi; }
as_postgres "psql -tAc \"SELECT 1 FROM pg_roles WHERE rolname='automation'\"" | grep -q 1 ||
  as_postgres "psql -c \"CREATE ROLE automation LOGIN CREATEDB PASSWORD 'automation'\""
as_postgres "psql -tAc \"SELECT 1 FROM pg_database WHERE datname='automationweb'\"" | grep -q 1 ||
  as_postgres "createdb -O automation automationweb"
