#!/usr/bin/env bash
# Creates the stand-in's database, its user and tables when absent (run as root beside a running MariaDB).
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
mariadb -e "CREATE DATABASE IF NOT EXISTS nordenia_render CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'nordenia'@'localhost' IDENTIFIED BY 'nordenia';
GRANT ALL ON nordenia_render.* TO 'nordenia'@'localhost';"
mariadb nordenia_render < "$here/schema.sql"
