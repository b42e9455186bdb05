#!/bin/sh
# Starts Desktop Timer under Mono, once built (see README.md).
# The splash screen runs on a thread of its own, and Mono's X input method is not safe across threads: it is turned off.
# DesktopTimer is Mono's runtime under the program's name, so that a second start finds the first (see DesktopTimer.csproj).
# Mono keeps the registry's LocalMachine, where the program keeps its Run key, in /etc/mono/registry, which only root
# may write: another user's start keeps it in his own folder.
dir="$(dirname "$0")/src/DesktopTimer/bin/Debug/net48"
[ "$(id -u)" = 0 ] || export MONO_REGISTRY_PATH="${MONO_REGISTRY_PATH:-$HOME/.mono/registry}"
MONO_WINFORMS_XIM_STYLE=disabled exec "$dir/DesktopTimer" "$dir/DesktopTimer.exe" "$@"
