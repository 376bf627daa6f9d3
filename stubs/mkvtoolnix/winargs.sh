# Sourced by the .exe stand-ins beside it: turns the arguments that the Windows builds of
# MKVToolNix take into ones for Debian's programs. Backslash path separators become slashes, and
# "--ui-language en", which Debian's build refuses, becomes the untranslated English of C.UTF-8.
args=()
while [ $# -gt 0 ]; do
    if [ "$1" = "--ui-language" ]; then
        export LC_ALL=C.UTF-8 LANGUAGE=
        shift 2
        continue
    fi
    args+=("${1//\\//}")
    shift
done
