#!/usr/bin/env bash
# Builds every part and runs the tests under Mono, on an X display (Xvfb when there is none).
set -e
cd "$(dirname "$0")"
gcc -shared -fPIC -o stubs/ptyioctl.so stubs/ptyioctl.c -ldl
if [ -z "$DISPLAY" ]; then
  Xvfb :97 -screen 0 1280x1024x24 >/dev/null 2>&1 &
  trap "kill $! 2>/dev/null" EXIT
  export DISPLAY=:97
  sleep 2
fi
export MONO_IOMAP=all LD_PRELOAD="$PWD/stubs/ptyioctl.so"
dotnet test MPControl.slnx "$@"
