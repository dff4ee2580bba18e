#!/bin/bash
# Velvara_HR: "./run.sh start" installs what is missing, loads the database afresh, builds and serves
# the application until stopped; "./run.sh test" does the same start in the background, runs the tests
# and exits with their status. PORT (default 8090) sets the web port, FCGI_PORT (9000) the FastCGI one.
set -e
cd "$(dirname "$0")"
ROOT=$PWD
PORT=${PORT:-8090}
FCGI_PORT=${FCGI_PORT:-9000}
RUN=/tmp/velvara-run
PIDS=()

install() {
    local missing=()
    for package in mono-complete mono-fastcgi-server4 nginx-light mariadb-server odbc-mariadb unixodbc curl; do
        dpkg -s $package >/dev/null 2>&1 || missing+=($package)
    done
    if [ ${#missing[@]} -gt 0 ]; then
        apt-get update
        DEBIAN_FRONTEND=noninteractive apt-get install -y "${missing[@]}"
    fi
}

stop() {
    for pid in "${PIDS[@]}"; do kill $pid 2>/dev/null || true; done
    if [ -n "$DB_PID" ]; then kill $DB_PID 2>/dev/null || true; fi
}

start() {
    install
    if ! mysqladmin -uroot status >/dev/null 2>&1; then
        service mariadb start
        DB_PID=$(cat /run/mysqld/mysqld.pid)
    fi
    trap stop EXIT
    trap "exit 1" INT TERM
    mysql -uroot -e "DROP DATABASE IF EXISTS Velvara_HR; CREATE DATABASE Velvara_HR;
        CREATE USER IF NOT EXISTS 'velvara'@'localhost' IDENTIFIED BY 'velvara';
        GRANT ALL ON Velvara_HR.* TO 'velvara'@'localhost';"
    mysql -uroot Velvara_HR < db/Velvara_HR.sql
    dotnet build Velvara_HR/Velvara_HR.csproj -nologo -v q -clp:ErrorsOnly

    rm -rf $RUN /tmp/$(id -un)-temp-aspnet-0
    mkdir -p $RUN
    fastcgi-mono-server4 /applications=/:$ROOT/Velvara_HR /socket=tcp:127.0.0.1:$FCGI_PORT >$RUN/fastcgi.log 2>&1 &
    PIDS+=($!)
    cat >$RUN/nginx.conf <<CONF
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/error.log;
events {}
http {
    access_log off;
    client_body_temp_path $RUN/body;
    fastcgi_temp_path $RUN/fastcgi;
    proxy_temp_path $RUN/proxy;
    uwsgi_temp_path $RUN/uwsgi;
    scgi_temp_path $RUN/scgi;
    server {
        listen 127.0.0.1:$PORT;
        root $ROOT/Velvara_HR;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
        }
    }
}
CONF
    nginx -p $RUN -c $RUN/nginx.conf &
    PIDS+=($!)
    for i in $(seq 120); do
        curl -sf -o /dev/null http://127.0.0.1:$PORT/System/Settings/System_LicenseManager.aspx && break
        sleep 1
    done
    echo "Velvara_HR serves:"
    for page in Dashboard_Quavilor.aspx Reports/ReportViewer.aspx System/Settings/System_LicenseManager.aspx; do
        echo "  http://127.0.0.1:$PORT/$page"
    done
}

case "$1" in
    start)
        start
        wait
        ;;
    test)
        start
        set +e
        PORT=$PORT dotnet test tests/Velvara_HR.Tests
        exit $?
        ;;
    *)
        echo "usage: $0 start|test" >&2
        exit 2
        ;;
esac
