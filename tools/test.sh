#!/usr/bin/env bash
# The README's test command: installs what is missing, builds, starts the example site with its database,
# runs the tests under Mono, prints "N passed, N failed" and stops the site.
cd "$(dirname "$0")/.."
. tools/settings.sh
dpkg -s $PACKAGES >/dev/null 2>&1 || { apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y $PACKAGES; } || exit 1
mkdir -p "$RUN_DIR"
bash tools/start-site.sh >"$RUN_DIR/site.log" 2>&1 &
site=$!
trap 'kill $site 2>/dev/null; wait $site' EXIT
for _ in $(seq 120); do
  curl -sf -o /dev/null "http://127.0.0.1:$SITE_PORT/DesktopModules/SIUsersCounter/images/list.png" && break
  kill -0 $site 2>/dev/null || break
  sleep 1
done
mono "$XUNIT_CONSOLE" tests/SiUsersCounter.Tests/bin/Debug/net48/SiUsersCounter.Tests.dll | tee "$RUN_DIR/tests.log"
status=${PIPESTATUS[0]}
[ $status = 0 ] || tail -20 "$RUN_DIR/site.log"
awk '/Total:/ { gsub(",", ""); print $3 - $7 - $9 " passed, " $5 + $7 " failed" }' "$RUN_DIR/tests.log"
exit $status
