#!/bin/bash
# 启动 CPS：构建，在 /dev/ttyUSB-radio 上接好替身电台（stubs/radio.py，本脚本的参数原样交给它），
# 预载串口垫片 libptyshim.so，用 mono 运行程序；程序退出时关掉替身电台。
set -e
cd "$(dirname "$0")"
dotnet build src -nologo -v q
out=$PWD/src/bin/Debug/net48
python3 stubs/radio.py --link /dev/ttyUSB-radio "$@" > /dev/null &
radio=$!
trap "kill $radio 2> /dev/null" EXIT
while [ ! -e /dev/ttyUSB-radio ] && kill -0 $radio; do sleep 0.1; done
LD_PRELOAD=$out/libptyshim.so mono $out/CPS_NoneDisplay.exe
