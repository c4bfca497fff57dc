#!/usr/bin/env bash
# 构建并在后台启动 360kan 替身，经 http_proxy 运行全部测试，无论结果如何最后都停掉替身
set -e
cd "$(dirname "$0")"
dotnet build stubs/360kan
dotnet build tests/vip.Tests
dotnet stubs/360kan/bin/Debug/net10.0/360kan.dll --urls http://127.0.0.1:8360 &
stub=$!
trap 'kill $stub; wait $stub' EXIT
until (echo > /dev/tcp/127.0.0.1/8360) 2>/dev/null; do kill -0 $stub; sleep 1; done
http_proxy=http://127.0.0.1:8360 dotnet test tests/vip.Tests --no-build
