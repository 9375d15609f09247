#!/usr/bin/env bash
# Builds everything and runs every test against a new database and the running web service.
set -e
source "$(dirname "$0")/common.sh"
install_packages
build
start_db
start_web
trap stop_web EXIT
dotnet test "$ROOT/SCRUM.slnx" --no-build -nologo
