#!/bin/bash
# 网站的启动与停止：bash web.sh start|stop
# start：数据库替身（MariaDB 与 TDS 服务，载入 Database/*.sql），需要时编译网站，
#        启动 fastcgi-mono-server4（127.0.0.1:9000）与 nginx（127.0.0.1:8080），等首页应答后打印地址。
# stop：停止 nginx 与 fastcgi-mono-server4（数据库替身用 stubs/SqlServer 的脚本停止）。
# WEB_NO_BUILD=1 时不编译（测试命令已经编译过）。
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$(pwd)
RUN=.data/web
URL=http://127.0.0.1:8080/

stop() {
    if [ -f $RUN/nginx.pid ] && kill -0 "$(cat $RUN/nginx.pid)" 2>/dev/null; then
        nginx -c "$ROOT/017_Statweb/host/nginx.conf" -p "$ROOT/" -s stop 2>/dev/null || true
    fi
    if [ -f $RUN/fastcgi.pid ] && kill -0 "$(cat $RUN/fastcgi.pid)" 2>/dev/null; then
        kill "$(cat $RUN/fastcgi.pid)"
        for i in $(seq 50); do kill -0 "$(cat $RUN/fastcgi.pid)" 2>/dev/null || break; sleep 0.2; done
    fi
    rm -f $RUN/fastcgi.pid
    echo "web site stopped"
}

start() {
    bash stubs/SqlServer/start.sh
    mkdir -p $RUN/tmp
    if [ "${WEB_NO_BUILD:-}" != 1 ] && { [ ! -f 017_Statweb/src/bin/Stat.web.dll ] || [ -n "$(find . -path ./.data -prune -o \( -name '*.cs' -o -name '*.csproj' \) -newer 017_Statweb/src/bin/Stat.web.dll -not -path '*/obj/*' -not -path './Tests/*' -print -quit)" ]; }; then
        flock /tmp/stat-build.lock dotnet build 017_Statweb/Stat.web.csproj
        touch 017_Statweb/src/bin/Stat.web.dll
    fi
    if ! { [ -f $RUN/fastcgi.pid ] && kill -0 "$(cat $RUN/fastcgi.pid)" 2>/dev/null; }; then
        MONO_IOMAP=all LANG=zh_CN.UTF-8 setsid nohup fastcgi-mono-server4 \
            --applications=/:"$ROOT/017_Statweb/src" --socket=tcp:127.0.0.1:9000 \
            --printlog --loglevels=Standard >$RUN/fastcgi.log 2>&1 </dev/null &
        echo $! >$RUN/fastcgi.pid
    fi
    if ! { [ -f $RUN/nginx.pid ] && kill -0 "$(cat $RUN/nginx.pid)" 2>/dev/null; }; then
        nginx -c "$ROOT/017_Statweb/host/nginx.conf" -p "$ROOT/"
    fi
    for i in $(seq 120); do
        if [ "$(curl -s -o /dev/null -w '%{http_code}' --max-time 60 $URL)" = 200 ]; then
            echo "web site: $URL"
            return 0
        fi
        sleep 1
    done
    echo "the home page does not answer; see $RUN/fastcgi.log" >&2
    return 1
}

case "${1:-}" in
    start) start ;;
    stop) stop ;;
    *) echo "usage: bash web.sh start|stop" >&2; exit 2 ;;
esac
