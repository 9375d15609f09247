#!/usr/bin/env bash
# Starts the service: a new database, fastcgi-mono-server4 and nginx; prints the service's URL.
set -e
source "$(dirname "$0")/common.sh"
install_packages
build
start_db
start_web
echo "http://127.0.0.1:$WEB_PORT/UpdateTask.asmx"
