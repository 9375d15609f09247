#!/usr/bin/env bash
# Builds everything and runs every test against a new database and the running web service.
set -e -o pipefail
source "$(dirname "$0")/common.sh"
install_packages
build
start_db
start_web
trap stop_web EXIT
dotnet test "$ROOT/SCRUM.slnx" --no-build -nologo 2>&1 | tee "$RUN/test.log"
# The runner's summary as a plain closing line: "N passed, N failed, N skipped".
sed -nE 's/.*Failed: +([0-9]+), Passed: +([0-9]+), Skipped: +([0-9]+).*/\2 passed, \1 failed, \3 skipped/p' "$RUN/test.log"
