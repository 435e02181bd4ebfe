#!/usr/bin/env bash
# Installs and starts what the project needs on this machine: Mono and Xvfb for the net48 programs
# and tests, MariaDB standing in for SQL Server (with ElreTra's schema loaded afresh) and Debian's
# en_CA Hunspell dictionary. Running it again is harmless.
set -euo pipefail
cd "$(dirname "$0")/.."

need=""
for cmd in mono xvfb-run mariadbd; do command -v "$cmd" >/dev/null || need=1; done
[ -f /usr/share/hunspell/en_CA.dic ] || need=1
if [ -n "$need" ]; then
	apt-get update -qq
	DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete xvfb xauth mariadb-server hunspell-en-ca >/dev/null
fi

# SQL Server reads a backslash in a literal as itself.
mode="STRICT_TRANS_TABLES,ERROR_FOR_DIVISION_BY_ZERO,NO_ENGINE_SUBSTITUTION,NO_BACKSLASH_ESCAPES"
printf '[mariadbd]\nsql_mode=%s\n' "$mode" > /etc/mysql/mariadb.conf.d/99-elretra.cnf
if ! mariadb-admin ping --silent >/dev/null 2>&1; then
	service mariadb start >/dev/null 2>&1 || (mysqld_safe >/dev/null 2>&1 &)
	for _ in $(seq 60); do mariadb-admin ping --silent >/dev/null 2>&1 && break; sleep 1; done
fi
mariadb -e "SET GLOBAL sql_mode = '$mode'"

mariadb <<'SQL'
CREATE DATABASE IF NOT EXISTS ElreTra CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'elretra'@'localhost' IDENTIFIED BY 'elretra';
CREATE USER IF NOT EXISTS 'elretra'@'127.0.0.1' IDENTIFIED BY 'elretra';
GRANT ALL PRIVILEGES ON ElreTra.* TO 'elretra'@'localhost';
GRANT ALL PRIVILEGES ON ElreTra.* TO 'elretra'@'127.0.0.1';
SQL
mariadb ElreTra < ElreTra/sql/ElreTra.sql
