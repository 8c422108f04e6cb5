#!/bin/bash
# ValtaLor: build, start, stop and test the site (Mono + fastcgi-mono-server4 + nginx + PostgreSQL).
#   ./site.sh build   build the library into web/bin and copy jQuery into web/Inc
#   ./site.sh start   start PostgreSQL, the SMTP stand-in, fastcgi-mono-server4 and nginx: http://127.0.0.1:8080/
#                     (SITE_PORT and SITE_FCGI choose other ports)
#   ./site.sh stop    stop what start started
#   ./site.sh test    build, then run the tests on a copy of web/ with a fresh database on test ports
set -e
ROOT="$(cd "$(dirname "$0")" && pwd)"
RUN="$ROOT/.run"
MAILDIR="/var/tmp/valtalor-maildir"

build() {
    cd "$ROOT"
    [ -d node_modules/jquery ] || npm install --no-audit --no-fund --silent
    cp node_modules/jquery/dist/jquery.min.js web/Inc/jquery-1.3.2.min.js
    dotnet build src/ValtaLor.csproj -nologo -v q
}

# database NAME [fresh]: the database, created with the schema when missing (or when fresh)
database() {
    pg_ctlcluster 15 main start >/dev/null 2>&1 || true
    until pg_isready -q -h 127.0.0.1; do sleep 0.5; done
    su postgres -c "psql -qtAc \"select 1 from pg_roles where rolname='valtalor'\"" | grep -q 1 ||
        su postgres -c "psql -qc \"create role valtalor login password 'valtalor'\""
    if [ "$2" = fresh ]; then su postgres -c "dropdb --if-exists -f $1"; fi
    if ! su postgres -c "psql -qtAc \"select 1 from pg_database where datname='$1'\"" | grep -q 1; then
        su postgres -c "createdb -O valtalor $1"
        PGPASSWORD=valtalor psql -q -h 127.0.0.1 -U valtalor -d "$1" -v ON_ERROR_STOP=1 -f "$ROOT/db/schema.sql"
    fi
}

# serve NAME WEBROOT HTTP_PORT FASTCGI_PORT
serve() {
    local dir="$RUN/$1"
    mkdir -p "$dir"
    if ! (echo > /dev/tcp/127.0.0.1/25) 2>/dev/null; then
        setsid /usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:25 -c aiosmtpd.handlers.Mailbox "$MAILDIR" > "$RUN/smtp.log" 2>&1 &
    fi
    setsid fastcgi-mono-server4 /applications=/:"$2" /socket=tcp:127.0.0.1:"$4" > "$dir/mono.log" 2>&1 &
    echo $! > "$dir/mono.pid"
    cat > "$dir/nginx.conf" <<CONF
worker_processes 1;
pid $dir/nginx.pid;
error_log $dir/nginx-error.log;
events { worker_connections 256; }
http {
    include /etc/nginx/mime.types;
    access_log off;
    client_max_body_size 50m;
    client_body_temp_path $dir/body;
    fastcgi_temp_path $dir/fastcgi;
    proxy_temp_path $dir/proxy;
    uwsgi_temp_path $dir/uwsgi;
    scgi_temp_path $dir/scgi;
    server {
        listen 127.0.0.1:$3;
        root $2;
        index Default.aspx;
        location ^~ /testdata/ { alias $ROOT/tests/data/; }
        location ^~ /testdata/deflate/ { alias $ROOT/tests/data/deflate/; add_header Content-Encoding deflate; }
        location ^~ /user/ { rewrite ^/user/(.*)\$ /User/\$1 last; }
        location ~ \.(aspx|ashx|axd|ascx|cs|config|asax|dll|pdb|xml|sql)\$ { try_files /nonexistent @mono; }
        location / { try_files \$uri \$uri/ @mono; }
        location @mono {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass 127.0.0.1:$4;
        }
    }
}
CONF
    nginx -c "$dir/nginx.conf"
    for i in $(seq 1 120); do
        curl -sf -o /dev/null "http://127.0.0.1:$3/Error.aspx" && return 0
        sleep 1
    done
    echo "the site did not answer on port $3" >&2
    return 1
}

# halt NAME
halt() {
    local dir="$RUN/$1"
    [ -f "$dir/nginx.pid" ] && kill "$(cat "$dir/nginx.pid")" 2>/dev/null || true
    if [ -f "$dir/mono.pid" ]; then
        local pid; pid="$(cat "$dir/mono.pid")"
        kill "$pid" 2>/dev/null || true
        while kill -0 "$pid" 2>/dev/null; do sleep 0.2; done
    fi
    rm -f "$dir/nginx.pid" "$dir/mono.pid"
}

case "$1" in
    build) build ;;
    start)
        build
        database valtalor
        halt site
        serve site "$ROOT/web" "${SITE_PORT:-8080}" "${SITE_FCGI:-9000}"
        echo "ValtaLor: http://127.0.0.1:${SITE_PORT:-8080}/  back office: /Admin/AdminLogin.aspx (admin / admin)"
        ;;
    stop) halt site ;;
    test)
        TEST_DB="${TEST_DB:-valtalor_test}"
        TEST_PORT="${TEST_PORT:-18080}"
        TEST_FCGI="${TEST_FCGI:-19000}"
        build
        halt "test-$TEST_PORT"
        rm -rf "$RUN/test-$TEST_PORT/web"
        mkdir -p "$RUN/test-$TEST_PORT"
        cp -a "$ROOT/web" "$RUN/test-$TEST_PORT/web"
        sed -i "s/Database=valtalor;/Database=$TEST_DB;/" "$RUN/test-$TEST_PORT/web/web.config"
        database "$TEST_DB" fresh
        serve "test-$TEST_PORT" "$RUN/test-$TEST_PORT/web" "$TEST_PORT" "$TEST_FCGI"
        status=0
        SITE_URL="http://127.0.0.1:$TEST_PORT" SITE_ROOT="$RUN/test-$TEST_PORT/web" MAIL_DIR="$MAILDIR" \
        SITE_DB="Host=127.0.0.1;Database=$TEST_DB;Username=valtalor;Password=valtalor" \
            dotnet test "$ROOT/tests" -nologo ${TEST_FILTER:+--filter "$TEST_FILTER"} || status=$?
        halt "test-$TEST_PORT"
        exit $status
        ;;
    *) echo "usage: $0 build|start|stop|test" >&2; exit 2 ;;
esac
