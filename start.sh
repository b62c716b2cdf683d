#!/usr/bin/env bash
# Starts MPControl under Mono with the device stand-in on a pseudo terminal (/dev/ttyUSB_MPControl,
# the port to pick in the Connection Mode dialog) and the XPort stand-in on 127.0.0.1.
# Arguments go to the device stand-in: none for one bar, --box 1,3,5 for the power distribution box.
set -e
cd "$(dirname "$0")"
dotnet build MPControlInterface/MPControlInterface.csproj -v q -nologo >/dev/null
gcc -shared -fPIC -o stubs/ptyioctl.so stubs/ptyioctl.c -ldl
PORT=/dev/ttyUSB_MPControl
STUB=$(printf '%s' "python3 -u stubs/device_stub.py $*" | sed 's/ *$//; s/,/\\,/g; s/:/\\:/g')
socat pty,raw,echo=0,link=$PORT EXEC:"$STUB" &
PIDS=$!
python3 stubs/xport_stub.py >/dev/null &
PIDS="$PIDS $!"
if [ -z "$DISPLAY" ]; then
  # -noreset: the key setting below would go with the reset when setxkbmap, the first client, ends.
  Xvfb :98 -noreset -screen 0 1280x1024x24 >/dev/null 2>&1 &
  PIDS="$PIDS $!"
  export DISPLAY=:98
  sleep 1
  # Ctrl+Alt+F5/F7/F12 open the program's hidden windows, not a virtual terminal.
  setxkbmap -option srvrkeys:none
  # The windows start their work when activated, which needs a window manager.
  openbox >/dev/null 2>&1 &
  PIDS="$PIDS $!"
fi
trap 'kill $PIDS 2>/dev/null' EXIT INT TERM
# The XPort the box window switches on is the stand-in: point the IPAddress setting at this machine.
INI="$HOME/.config/MPControl/SystemConfig.ini"
[ -f "$INI" ] && sed -i 's|\(<IPAddress [^>]*>\)[^<]*<|\1127.0.0.1<|' "$INI"
sleep 1
MONO_IOMAP=all LD_PRELOAD="$PWD/stubs/ptyioctl.so" mono MPControlInterface/bin/Debug/net48/MPControlInterface.exe
