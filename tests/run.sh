#!/usr/bin/env bash
# Builds the solution and the serial-line preload library, then runs every test under Xvfb.
set -euo pipefail
cd "$(dirname "$0")/.."
mkdir -p build
gcc -shared -fPIC -O2 -o build/libserialpty.so stubs/SerialPty/serialpty.c -ldl
dotnet build Pond.sln -nologo -v q
xvfb-run -a env LD_PRELOAD="$PWD/build/libserialpty.so" dotnet test tests/Pond.Tests/Pond.Tests.csproj --no-build -nologo "$@"
