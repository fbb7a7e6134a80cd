#!/bin/bash
# 统计服务（016 TaskService）的启动与停止：bash service.sh start|stop
# start：数据库替身（stubs/SqlServer/start.sh），需要时编译 016，再以 mono-service 在后台启动服务，
#        等服务日志写出“服务启动了！”（OnStart 约需 10 秒）后打印日志目录。
# stop：kill 锁文件中的进程（mono-service 随即调用 OnStop），等进程结束。
# TASK_NO_BUILD=1 时不编译。
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$(pwd)
BIN="$ROOT/016_StatTaskWs/bin/Debug/net48"
LOCK="$ROOT/.data/task/TaskService.lock"
LOG="$BIN/Log/Task_$(date +%F).txt"

running() { [ -f "$LOCK" ] && kill -0 "$(cat "$LOCK")" 2>/dev/null; }
started() { if [ -f "$LOG" ]; then grep -c '服务启动了' "$LOG" || true; else echo 0; fi; }

start() {
    bash stubs/SqlServer/start.sh
    if [ "${TASK_NO_BUILD:-}" != 1 ]; then
        flock /tmp/stat-build.lock dotnet build 016_StatTaskWs/Stat.Task.Ws.csproj
    fi
    if running; then echo "task service already running (pid $(cat "$LOCK"))"; return; fi
    mkdir -p "$(dirname "$LOCK")"
    rm -f "$LOCK"
    before=$(started)
    LANG=zh_CN.UTF-8 mono-service -d:"$BIN" -l:"$LOCK" -n:TaskService "$BIN/Stat.Task.Ws.exe"
    for i in $(seq 60); do
        [ "$(started)" -gt "$before" ] && break
        # mono-service 在后台写锁文件；几秒后仍没有运行的进程即为启动失败
        [ "$i" -gt 5 ] && ! running && { echo "task service ended at start; see $BIN/Log" >&2; exit 1; }
        sleep 1
    done
    echo "task service running (pid $(cat "$LOCK")), logs in $BIN/Log"
}

stop() {
    if running; then
        pid=$(cat "$LOCK")
        kill "$pid"
        for _ in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.2; done
    fi
    rm -f "$LOCK"
    echo "task service stopped"
}

case "${1:-}" in
    start) start ;;
    stop) stop ;;
    *) echo "usage: bash service.sh start|stop" >&2; exit 2 ;;
esac
