#!/usr/bin/env bash
# Starts Debian's Firebird 3 without systemd (as user firebird) and sets SYSDBA's password to the
# one the code uses. Safe to run again: does nothing when the server already answers.
set -e
PW=masterkey
answers() { fbsvcmgr localhost:service_mgr -user SYSDBA -password "$PW" info_server_version >/dev/null 2>&1; }
if answers; then exit 0; fi
mkdir -p /run/firebird3.0 && chown firebird:firebird /run/firebird3.0
# SYSDBA's password in the security database, set through the embedded engine while no server runs
if ! pgrep -x fbguard >/dev/null; then
  echo "create or alter user SYSDBA password '$PW'; commit;" \
    | su -s /bin/sh firebird -c "isql-fb -q -user SYSDBA /var/lib/firebird/3.0/system/security3.fdb" >/dev/null
  su -s /bin/sh firebird -c "/usr/sbin/fbguard -daemon -forever -pidfile /run/firebird3.0/fbguard.pid"
fi
for i in $(seq 1 30); do answers && exit 0; sleep 1; done
echo "firebird did not start" >&2; exit 1
