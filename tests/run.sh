#!/usr/bin/env bash
# Builds everything, the pseudo-terminal shim included, and runs all tests under Mono with the
# shim preloaded and MONO_IOMAP=all (the code's paths use backslashes).
set -e
cd "$(dirname "$0")/.."
gcc -shared -fPIC -o stubs/ptyshim.so stubs/ptyshim.c -ldl
export MONO_IOMAP=all LD_PRELOAD="$PWD/stubs/ptyshim.so"
dotnet test tests/Tests.csproj "$@"
