#!/usr/bin/env bash
# Starts (or stops) the services the programs and the tests need on this machine:
#   bash stubs/services.sh start | stop
# - PostgreSQL (Debian's cluster) and the SQL Server stand-in (stubs/SqlServer) on 127.0.0.1:1433;
#   a missing EOSDB is created and given 005's base-table script.
# - The outside web-service stand-ins (stubs/WebServices) on 127.0.0.1:18081-18089.
# - MariaDB as the MySQL server of the database exports, on 127.0.0.1:3306 (login standin/standin), with
#   MariaDB's ODBC driver registered under the name the code uses, "MySQL ODBC 5.1 Driver".
# To add a stand-in: write start_<name>/stop_<name> and add <name> to SERVICES.
set -uo pipefail
cd "$(dirname "$0")/.."
ROOT=$(pwd)
RUN=${SERVICES_RUN_DIR:-/tmp/standin-services}
mkdir -p "$RUN"
SERVICES="postgres sqlserver webservices mariadb"

SQL_PORT=${SQLSERVER_PORT:-1433}
# Instances of their own for tests (their databases are test_* and dbtest_*), so that tests of different projects,
# which run at the same time and make new databases, do not meet: 14331 for others' tests, 14332 for 005's.
SQL_TEST_PORT=${SQLSERVER_TEST_PORT:-14331}
SQL_TEST2_PORT=${SQLSERVER_TEST2_PORT:-14332}
SQL_DLL="$ROOT/stubs/SqlServer/bin/serve/SqlServer.dll"
PG_ROLE=sqlstandin

wait_port() { # port seconds
  for _ in $(seq 1 "$2"); do (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null && return 0; sleep 1; done
  echo "nothing listens on 127.0.0.1:$1" >&2; return 1
}

start_postgres() {
  local cluster ver name
  cluster=$(pg_lsclusters -h 2>/dev/null | head -1)
  if [ -z "$cluster" ]; then
    ver=$(ls /usr/lib/postgresql | sort -n | tail -1)
    pg_createcluster "$ver" main >/dev/null || return 1
    cluster=$(pg_lsclusters -h | head -1)
  fi
  ver=$(echo "$cluster" | awk '{print $1}'); name=$(echo "$cluster" | awk '{print $2}')
  if ! echo "$cluster" | grep -q online; then pg_ctlcluster "$ver" "$name" start || return 1; fi
  wait_port 5432 30 || return 1
  # PostgreSQL refuses to run as root: the cluster runs as postgres; the stand-in logs in as its own role.
  runuser -u postgres -- psql -qtAc "SELECT 1 FROM pg_roles WHERE rolname = '$PG_ROLE'" | grep -q 1 ||
    runuser -u postgres -- psql -qc "CREATE ROLE $PG_ROLE LOGIN SUPERUSER PASSWORD '$PG_ROLE'" || return 1
}

stop_postgres() {
  pg_lsclusters -h 2>/dev/null | awk '$4 == "online" {print $1, $2}' | while read -r ver name; do pg_ctlcluster "$ver" "$name" stop; done
}

start_sqlserver() {
  # Built into a folder of its own, so that a later build of the solution does not overwrite the running copy.
  dotnet publish stubs/SqlServer/SqlServer.csproj -c Debug -o "$ROOT/stubs/SqlServer/bin/serve" -nologo -v q >"$RUN/sqlserver-build.log" 2>&1 ||
    { cat "$RUN/sqlserver-build.log"; return 1; }
  stop_sqlserver
  nohup dotnet "$SQL_DLL" --port "$SQL_PORT" --port "$SQL_TEST_PORT:test_" --port "$SQL_TEST2_PORT:dbtest_" >"$RUN/sqlserver.log" 2>&1 &
  echo $! >"$RUN/sqlserver.pid"
  wait_port "$SQL_PORT" 60 && kill -0 "$(cat "$RUN/sqlserver.pid")" 2>/dev/null || { cat "$RUN/sqlserver.log"; return 1; }
  # A new EOSDB gets the base tables that CheckDatabaseStructure only alters.
  if ! runuser -u postgres -- psql -qtAc "SELECT 1 FROM pg_database WHERE datname = 'eosdb'" | grep -q 1; then
    echo "CREATE DATABASE EOSDB" >"$RUN/create-eosdb.sql"
    dotnet "$SQL_DLL" --script master "$RUN/create-eosdb.sql" &&
      dotnet "$SQL_DLL" --script EOSDB "$ROOT/005_BRIRARIADataAccessLayerHardware/Sql/EOSDB.BaseTables.sql" || return 1
  fi
  wait_port "$SQL_TEST_PORT" 10 && wait_port "$SQL_TEST2_PORT" 10 || return 1
  echo "SQL Server stand-in on 127.0.0.1:$SQL_PORT, test instances on 127.0.0.1,$SQL_TEST_PORT and 127.0.0.1,$SQL_TEST2_PORT (log $RUN/sqlserver.log)"
}

stop_pid() { # pid file, tries 0.2 s apart to wait for the end
  if [ -f "$1" ]; then
    local pid; pid=$(cat "$1")
    kill "$pid" 2>/dev/null
    for _ in $(seq 1 "$2"); do kill -0 "$pid" 2>/dev/null || break; sleep 0.2; done
    rm -f "$1"
  fi
}

stop_sqlserver() { stop_pid "$RUN/sqlserver.pid" 50; }

start_webservices() {
  # Built into a folder of its own, like the SQL Server stand-in; updates it serves go in bin/serve/updates.
  dotnet build stubs/WebServices/WebServices.csproj -o "$ROOT/stubs/WebServices/bin/serve" -nologo -v q >"$RUN/webservices-build.log" 2>&1 ||
    { cat "$RUN/webservices-build.log"; return 1; }
  stop_webservices
  (cd "$ROOT/stubs/WebServices/bin/serve" && exec nohup mono WebServices.exe >"$RUN/webservices.log" 2>&1) &
  echo $! >"$RUN/webservices.pid"
  wait_port 18081 30 || { cat "$RUN/webservices.log"; return 1; }
  echo "web-service stand-ins on 127.0.0.1:18081-18089 (log $RUN/webservices.log)"
}

stop_webservices() {
  if [ -f "$RUN/webservices.pid" ]; then kill "$(cat "$RUN/webservices.pid")" 2>/dev/null; rm -f "$RUN/webservices.pid"; sleep 0.5; fi
}

MYSQL_LOGIN=standin # user and password
start_mariadb() {
  # The exports reach MySQL through ODBC as "Driver={MySQL ODBC 5.1 Driver};...": that name points at MariaDB's driver.
  local lib; lib=$(find /usr/lib -name libmaodbc.so 2>/dev/null | head -1)
  [ -n "$lib" ] || { echo "MariaDB's ODBC driver (odbc-mariadb) is missing" >&2; return 1; }
  odbcinst -q -d -n "MySQL ODBC 5.1 Driver" >/dev/null 2>&1 ||
    printf '[MySQL ODBC 5.1 Driver]\nDescription=MariaDB Connector/ODBC as the MySQL driver\nDriver=%s\n' "$lib" | odbcinst -i -d -r >/dev/null || return 1
  if ! (exec 3<>/dev/tcp/127.0.0.1/3306) 2>/dev/null; then
    [ -d /var/lib/mysql/mysql ] || mariadb-install-db --user=mysql --datadir=/var/lib/mysql >"$RUN/mariadb-install.log" 2>&1 ||
      { cat "$RUN/mariadb-install.log"; return 1; }
    mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
    # No systemd here: the server runs as a plain daemon (as user mysql when started by root).
    nohup mariadbd --user=mysql --datadir=/var/lib/mysql --bind-address=127.0.0.1 --port=3306 >"$RUN/mariadb.log" 2>&1 &
    echo $! >"$RUN/mariadb.pid"
    wait_port 3306 60 || { cat "$RUN/mariadb.log"; return 1; }
  fi
  # root logs in through the socket (unix_socket); the programs log in with the login below.
  mariadb -e "CREATE USER IF NOT EXISTS '$MYSQL_LOGIN'@'localhost' IDENTIFIED BY '$MYSQL_LOGIN';
    CREATE USER IF NOT EXISTS '$MYSQL_LOGIN'@'%' IDENTIFIED BY '$MYSQL_LOGIN';
    GRANT ALL ON *.* TO '$MYSQL_LOGIN'@'localhost'; GRANT ALL ON *.* TO '$MYSQL_LOGIN'@'%'" || return 1
  echo "MariaDB (MySQL) on 127.0.0.1:3306, login $MYSQL_LOGIN/$MYSQL_LOGIN, ODBC driver \"MySQL ODBC 5.1 Driver\" (log $RUN/mariadb.log)"
}

stop_mariadb() { stop_pid "$RUN/mariadb.pid" 100; }

case "${1:-}" in
  start) for s in $SERVICES; do "start_$s" || { echo "could not start $s" >&2; exit 1; }; done ;;
  stop) for s in $(echo "$SERVICES" | tr ' ' '\n' | tac); do "stop_$s"; done ;;
  *) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
