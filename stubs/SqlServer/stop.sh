#!/bin/bash
# SQL Server 的替代品（stand-in）的停止脚本：停 TDS 服务和它后面的 MariaDB（按 .data 里的 pid 文件）
ROOT="$(cd "$(dirname "$0")/../.." && pwd)"
DATA="$ROOT/.data"
for f in "$DATA/standin.pid" "$DATA/mariadb.pid"; do
  pid=$(cat "$f" 2>/dev/null) || continue
  if kill "$pid" 2>/dev/null; then
    while kill -0 "$pid" 2>/dev/null; do sleep 0.2; done
  fi
  rm -f "$f"
done
echo "SQL Server stand-in stopped"
