#!/bin/sh
# Starts PostgreSQL (installed by the README's command) and loads the schema and the sample data
# into a new database h2102mt, as src/H2102MT.ini expects.
set -e
cd "$(dirname "$0")"
service postgresql start
su postgres -c "psql -q -v ON_ERROR_STOP=1" <<'SQL'
set client_min_messages to warning;
drop database if exists h2102mt;
drop role if exists h2102mt;
create role h2102mt login password 'h2102mt';
create database h2102mt owner h2102mt encoding 'UTF8' template template0 lc_collate 'C' lc_ctype 'C';
SQL
PGPASSWORD=h2102mt psql -q -v ON_ERROR_STOP=1 -h localhost -U h2102mt -d h2102mt -f schema.sql -f data.sql
