#!/usr/bin/env bash
# Builds the start and runs it in its output folder, beside the app folder, with the stand-in
# modules of modules.txt on pseudo-terminals (the shim preloaded) and MONO_IOMAP=all.
set -e
root="$(cd "$(dirname "$0")/.." && pwd)"
gcc -shared -fPIC -o "$root/stubs/ptyshim.so" "$root/stubs/ptyshim.c" -ldl
dotnet build "$root/start/Start.csproj" -nologo -v q
cd "$root/start/bin/Debug/net48"
MONO_IOMAP=all LD_PRELOAD="$root/stubs/ptyshim.so" mono Start.exe modules.txt "$@"
