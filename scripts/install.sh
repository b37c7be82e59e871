#!/usr/bin/env bash
# Installs from Debian what the builds, programs and tests need, when missing.
set -e
need=""
for p in mono-complete xvfb firebird3.0-server firebird3.0-utils gcc dovecot-imapd dovecot-pop3d python3-aiosmtpd xdotool iputils-ping curl; do
  dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi
# Each user's first client start runs 002 AliasHelper, which writes the database's alias into Firebird's alias
# file: every user may.
chmod a+w /etc/firebird/3.0/databases.conf
# Mono keeps the machine's registry (HKEY_CLASSES_ROOT, HKEY_LOCAL_MACHINE) under /etc/mono/registry and
# makes a hive's folder when it is first read: every user may.
mkdir -p /etc/mono/registry/ClassesRoot /etc/mono/registry/LocalMachine
chmod 1777 /etc/mono/registry /etc/mono/registry/ClassesRoot /etc/mono/registry/LocalMachine
