#!/usr/bin/env bash
# Starts PostgreSQL, creates the role and the database of the service and loads the schema.
# Can be run again: the data stays, the functions are replaced.
set -e
cd "$(dirname "$0")"
pg_ctlcluster 15 main start 2>/dev/null || true
until pg_isready -q -h 127.0.0.1; do sleep 1; done
psql_admin() { su postgres -c "psql -v ON_ERROR_STOP=1 -q $*"; }
psql_admin "-tc \"SELECT 1 FROM pg_roles WHERE rolname = 'datingsite'\"" | grep -q 1 ||
	psql_admin "-c \"CREATE ROLE datingsite LOGIN PASSWORD 'datingsite'\""
psql_admin "-tc \"SELECT 1 FROM pg_database WHERE datname = 'datingsite'\"" | grep -q 1 ||
	psql_admin "-c \"CREATE DATABASE datingsite OWNER datingsite\""
PGOPTIONS="-c client_min_messages=warning" PGPASSWORD=datingsite psql -v ON_ERROR_STOP=1 -q -h 127.0.0.1 -U datingsite -d datingsite -f schema.sql
