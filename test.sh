#!/bin/bash
# 编译整个解决方案并运行测试
set -euo pipefail
cd "$(dirname "$0")"
# SQL Server 的替代品（MariaDB 和 TDS 服务），测试连它
bash stubs/SqlServer/start.sh
dotnet build Stat.slnx
dotnet test Stat.slnx --no-build
