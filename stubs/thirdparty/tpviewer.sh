#!/bin/sh
# Stand-in for a third-party viewer's executable: it runs from Run beside the official files and
# reports the same way as the official stand-in, under its own name.
. "$(dirname "$0")/viewer.sh"
