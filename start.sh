#!/bin/sh
# Starts Desktop Timer under Mono, once built (see README.md).
# The splash screen runs on a thread of its own, and Mono's X input method is not safe across threads: it is turned off.
# DesktopTimer is Mono's runtime under the program's name, so that a second start finds the first (see DesktopTimer.csproj).
dir="$(dirname "$0")/001_DesktopTimer/src/bin/Debug/net48"
MONO_WINFORMS_XIM_STYLE=disabled exec "$dir/DesktopTimer" "$dir/DesktopTimer.exe" "$@"
