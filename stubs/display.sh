#!/usr/bin/env bash
# Stand-in for the customer pole display on a serial port: a pseudo-terminal linked as NAME (for
# example ./COM1, which Mono opens for the port COM1) that appends every byte it receives, in
# order, to NAME.bin. Read it with: od -An -tx1 NAME.bin
# It holds the terminal open itself, so it keeps recording while the program opens and closes the
# port many times. It runs until it is killed.
name=${1:?usage: display.sh NAME}
rm -f "$name"
: > "$name.bin"
socat -u pty,raw,echo=0,link="$name" OPEN:"$name.bin",append &
trap 'kill $!' EXIT
while [ ! -e "$name" ]; do sleep 0.1; done
exec 3<>"$name"
wait
