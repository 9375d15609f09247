# Shared steps of test.sh and start.sh: packages, a throwaway PostgreSQL, the web service.
ROOT=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
RUN=$ROOT/.run
PGBIN=$(ls -d /usr/lib/postgresql/*/bin 2>/dev/null | sort -V | tail -n 1)
DB_PORT=54320
WEB_PORT=8080
FASTCGI_PORT=9000
export MONO_IOMAP=all

install_packages() {
    local missing=""
    command -v mono >/dev/null && command -v mcs >/dev/null || missing="$missing mono-devel"
    command -v fastcgi-mono-server4 >/dev/null || missing="$missing mono-fastcgi-server4"
    command -v nginx >/dev/null || missing="$missing nginx-light"
    [ -n "$PGBIN" ] || missing="$missing postgresql"
    if [ -n "$missing" ]; then
        apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
        PGBIN=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n 1)
    fi
}

build() {
    dotnet build "$ROOT/SCRUM.slnx" -nologo -v q
}

# A new, empty cluster on 127.0.0.1:$DB_PORT run by user postgres, with the schema loaded.
start_db() {
    local data=/tmp/scrum-pg-$DB_PORT
    [ -f "$data/postmaster.pid" ] && su postgres -c "$PGBIN/pg_ctl -D $data -m fast stop" >/dev/null 2>&1 || true
    rm -rf "$data" && mkdir -p "$data" && chown postgres "$data"
    su postgres -c "$PGBIN/initdb -D $data -A trust -U postgres" >/dev/null
    su postgres -c "$PGBIN/pg_ctl -D $data -l $data/log -w -o '-p $DB_PORT -k /tmp -c listen_addresses=127.0.0.1' start" >/dev/null
    psql -q -h 127.0.0.1 -p $DB_PORT -U postgres -c "CREATE DATABASE scrum"
    psql -q -h 127.0.0.1 -p $DB_PORT -U postgres -d scrum -v ON_ERROR_STOP=1 -f "$ROOT/SCRUM.Core/Database/schema.sql"
}

# fastcgi-mono-server4 with the web root SVNService/src, behind nginx on 127.0.0.1:$WEB_PORT.
start_web() {
    mkdir -p "$RUN"
    stop_web
    sed -e "s|@RUN@|$RUN|g; s|@WEB_PORT@|$WEB_PORT|g; s|@FASTCGI_PORT@|$FASTCGI_PORT|g; s|@ROOT@|$ROOT/SVNService/src|g" \
        "$ROOT/scripts/nginx.conf" > "$RUN/nginx.conf"
    setsid fastcgi-mono-server4 --applications=/:"$ROOT/SVNService/src" --socket=tcp:127.0.0.1:$FASTCGI_PORT \
        > "$RUN/fastcgi.log" 2>&1 < /dev/null &
    echo $! > "$RUN/fastcgi.pid"
    nginx -c "$RUN/nginx.conf"
    # The first request compiles the page; wait until the service answers.
    for i in $(seq 1 60); do
        curl -sf "http://127.0.0.1:$WEB_PORT/UpdateTask.asmx?WSDL" >/dev/null && return 0
        sleep 1
    done
    echo "The web service did not start; see $RUN/fastcgi.log" >&2
    return 1
}

stop_web() {
    [ -f "$RUN/nginx.pid" ] && kill "$(cat "$RUN/nginx.pid")" 2>/dev/null || true
    [ -f "$RUN/fastcgi.pid" ] && kill -- -"$(cat "$RUN/fastcgi.pid")" 2>/dev/null || true
    rm -f "$RUN/nginx.pid" "$RUN/fastcgi.pid"
    sleep 1
}
