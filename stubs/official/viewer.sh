#!/bin/sh
# Stand-in for an official viewer's executable, not the viewer itself: it reports the program
# that ran, the folder it was started in, its arguments and the files it finds there (each with
# its first line), on standard output and in the file that STUB_VIEWER_REPORT names
# (viewer-report.txt in the temp folder by default).
report="${STUB_VIEWER_REPORT:-${TMPDIR:-/tmp}/viewer-report.txt}"
{
	echo "program: $0"
	echo "folder: $(pwd)"
	echo "arguments: $*"
	find . -type f | sort | while read -r f; do echo "file: $f: $(head -n 1 "$f")"; done
} > "$report.part"
mv "$report.part" "$report"
cat "$report"
