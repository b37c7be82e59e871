#!/usr/bin/env bash
# Starts the mail servers of the e-mail jobs (005) on 127.0.0.1, without systemd:
#   Debian's dovecot: IMAP on 143, POP3 on 110, plain login, maildir under /var/lib/pimero-mail/<user>;
#   an SMTP server on 2525 (python3-aiosmtpd, SIZE announced) that hands each mail for a local user
#   to dovecot's LDA, so that it shows up over IMAP and POP3; mail for other addresses is dropped.
# Users (password = user name): test, test2 (addresses test@localhost.localdomain, test2@localhost.localdomain).
# Safe to run again: does nothing when the servers already answer.
set -e
ROOT=/var/lib/pimero-mail
CONF=$ROOT/dovecot.conf
SMTP_PORT=2525
answers() { (exec 3<>/dev/tcp/127.0.0.1/$1) 2>/dev/null; }

id vmail >/dev/null 2>&1 || useradd -r -M -d $ROOT -s /usr/sbin/nologin vmail
mkdir -p $ROOT /run/pimero-dovecot
: > $ROOT/users
for u in test test2; do echo "$u:{PLAIN}$u::::::" >> $ROOT/users; done
chown -R vmail:vmail $ROOT
cat > $CONF <<EOF
protocols = imap pop3
listen = 127.0.0.1
base_dir = /run/pimero-dovecot
ssl = no
disable_plaintext_auth = no
auth_mechanisms = plain login
log_path = $ROOT/dovecot.log
default_internal_user = dovecot
default_login_user = dovenull
mail_location = maildir:$ROOT/%n/Maildir
mail_uid = vmail
mail_gid = vmail
first_valid_uid = 1
pop3_uidl_format = %08Xu%08Xv
passdb {
  driver = passwd-file
  args = scheme=PLAIN username_format=%n $ROOT/users
}
userdb {
  driver = static
  args = uid=vmail gid=vmail home=$ROOT/%n
}
namespace inbox {
  inbox = yes
  separator = /
  mailbox Drafts {
    auto = subscribe
    special_use = \Drafts
  }
  mailbox Sent {
    auto = subscribe
    special_use = \Sent
  }
  mailbox Trash {
    auto = subscribe
    special_use = \Trash
  }
}
EOF
if ! { [ -f /run/pimero-dovecot/master.pid ] && kill -0 "$(cat /run/pimero-dovecot/master.pid)" 2>/dev/null; }; then
  /usr/sbin/dovecot -c $CONF
fi

# the SMTP server: hands each mail for a known user to dovecot-lda
cat > $ROOT/smtp.py <<EOF
import subprocess, time
from aiosmtpd.controller import Controller
USERS = [l.split(':')[0] for l in open('$ROOT/users') if l.strip()]
class Deliver:
    async def handle_DATA(self, server, session, envelope):
        for rcpt in envelope.rcpt_tos:
            user = rcpt.split('@')[0].lower()
            if user in USERS:
                subprocess.run(['/usr/lib/dovecot/dovecot-lda', '-c', '$CONF', '-d', user,
                                '-f', envelope.mail_from or ''], input=envelope.original_content, check=True)
        return '250 OK'
c = Controller(Deliver(), hostname='127.0.0.1', port=$SMTP_PORT, data_size_limit=50 * 1024 * 1024)
c.start()
while True:
    time.sleep(3600)
EOF
if ! answers $SMTP_PORT; then
  nohup /usr/bin/python3 $ROOT/smtp.py >> $ROOT/smtp.log 2>&1 &
fi
for i in $(seq 1 30); do answers 143 && answers 110 && answers $SMTP_PORT && exit 0; sleep 1; done
echo "mail servers did not start" >&2; exit 1
