#!/bin/sh
# Builds the stand-in serial driver shim (stubs/ptyserial.c) into a temporary folder, not
# tracked, and prints the path of the library to preload.
out="${TMPDIR:-/tmp}/ph08-stubs"
mkdir -p "$out" && gcc -shared -fPIC -o "$out/ptyserial.so" "$(dirname "$0")/ptyserial.c" -ldl && echo "$out/ptyserial.so"
