#!/usr/bin/env bash
# Builds and starts the program under Mono beside two stand-in displays (stubs/display.sh):
# COM1 for 端口1 and COM3 for USB-Com, recording what they receive into COM1.bin and COM3.bin here.
cd "$(dirname "$0")"
make -s -C stubs && dotnet build -nologo -v q || exit 1
stubs/display.sh COM1 &
stubs/display.sh COM3 &
trap 'kill $(jobs -p)' EXIT
MONO_IOMAP=all LD_PRELOAD="$PWD/stubs/libkernel32.so $PWD/stubs/libptyioctl.so" mono bin/Debug/net48/PrinterUpload.exe
