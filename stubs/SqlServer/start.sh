#!/bin/bash
# SQL Server 的替代品（stand-in）的启动脚本：
# 1. 以 root 从 .data/mariadb 启动 MariaDB（127.0.0.1:13306，表名不分大小写，同 SQL Server），没有数据目录时先初始化；
# 2. 建用户 sa（密码 sa）和库 Stat、StatGather；
# 3. 载入 Database/<库名>.sql 和 Database/<库名>.<任意>.sql（按文件名顺序），文件有变化时再载入（文件可重复执行）；
# 4. 编译并在后台启动 TDS 服务（127.0.0.1:1433，STANDIN_PORT 可改），等它应答。
# 可重复运行：已在运行的不会再启动。停止：stubs/SqlServer/stop.sh
set -euo pipefail
ROOT="$(cd "$(dirname "$0")/../.." && pwd)"
DATA="$ROOT/.data"; SOCK="$DATA/mariadb.sock"; HERE="$ROOT/stubs/SqlServer"
PORT="${STANDIN_PORT:-1433}"
mkdir -p "$DATA"
exec 9>"$DATA/start.lock"; flock 9   # 同时运行的几个 start.sh 依次执行
sql() { mariadb --protocol=socket -S "$SOCK" -uroot --default-character-set=utf8mb4 "$@"; }
wait_for() { for _ in $(seq 1 120); do eval "$1" && return 0; sleep 0.5; done; echo "start.sh: timed out: $1" >&2; return 1; }
alive() { [ -f "$1" ] && kill -0 "$(cat "$1")" 2>/dev/null; }
# 后台启动，关掉继承来的其他文件描述符（如调用者 flock 的锁，不然锁随服务一直被占着）
daemon() { ( for fd in $(ls /proc/$BASHPID/fd); do [ "$fd" -gt 2 ] && eval "exec $fd>&-"; done; exec setsid "$@" </dev/null ) & }

# 1. MariaDB
if [ ! -d "$DATA/mariadb/mysql" ]; then
  mariadb-install-db --user=root --datadir="$DATA/mariadb" --lower-case-table-names=1 --skip-test-db >"$DATA/mariadb-install.log" 2>&1
fi
if ! sql -e 'SELECT 1' >/dev/null 2>&1; then
  daemon mariadbd --no-defaults --datadir="$DATA/mariadb" --port=13306 --bind-address=127.0.0.1 --socket="$SOCK" \
    --pid-file="$DATA/mariadb.pid" --user=root --lower-case-table-names=1 --skip-name-resolve \
    --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci --log-error="$DATA/mariadb.err" >/dev/null 2>&1
  wait_for "sql -e 'SELECT 1' >/dev/null 2>&1"
  # 新起的 MariaDB：已在运行的 TDS 服务也重启（它的连接和每库一次的目录函数属于旧的）
  if alive "$DATA/standin.pid"; then pid=$(cat "$DATA/standin.pid"); kill "$pid"; wait_for "! kill -0 $pid 2>/dev/null"; fi
fi

# 2. 用户和库
sql -e "CREATE USER IF NOT EXISTS 'sa'@'127.0.0.1' IDENTIFIED BY 'sa'; GRANT ALL ON *.* TO 'sa'@'127.0.0.1' WITH GRANT OPTION;
        CREATE DATABASE IF NOT EXISTS Stat; CREATE DATABASE IF NOT EXISTS StatGather;"

# 3. 库结构：Database/Stat.sql、Stat.*.sql 进 Stat，Database/StatGather.sql、StatGather.*.sql 进 StatGather
if [ -d "$ROOT/Database" ]; then
  for db in Stat StatGather; do
    files=$(ls "$ROOT/Database" | grep -E "^$db(\..*)?\.sql$" | sort | sed "s|^|$ROOT/Database/|")
    [ -n "$files" ] || continue
    sum=$(cat $files | md5sum | cut -d' ' -f1)
    [ "$(cat "$DATA/schema-$db.md5" 2>/dev/null)" = "$sum" ] && continue
    echo "start.sh: loading $db from" $files
    sql -e "CREATE DATABASE IF NOT EXISTS \`$db\`;"
    for f in $files; do sql "$db" <"$f"; done
    echo "$sum" >"$DATA/schema-$db.md5"
  done
fi

# 4. TDS 服务
if ! alive "$DATA/standin.pid"; then
  dotnet build "$HERE/SqlServerStandIn.csproj" -c Release -nologo -v q >"$DATA/standin-build.log" 2>&1 || { cat "$DATA/standin-build.log"; exit 1; }
  daemon dotnet "$HERE/bin/Release/net10.0/SqlServerStandIn.dll" "$PORT" >"$DATA/standin.log" 2>&1
  echo $! >"$DATA/standin.pid"
fi
wait_for "(echo >/dev/tcp/127.0.0.1/$PORT) 2>/dev/null"
echo "SQL Server stand-in: 127.0.0.1,$PORT (MariaDB 127.0.0.1:13306, data $DATA/mariadb)"
