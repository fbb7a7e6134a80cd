#!/bin/bash
# 编译整个解决方案并运行测试
set -euo pipefail
cd "$(dirname "$0")"
dotnet test Stat.slnx
