# The SMTP server the sendmail job is tried against: Debian's aiosmtpd (python3-aiosmtpd) on 127.0.0.1, asking for
# STARTTLS before anything else and then for AUTH with the one account given, keeping each message in a maildir.
# Usage: python3 smtpserver.py PORT CERTFILE KEYFILE MAILDIR ACCOUNT PASSWORD
import ssl
import sys
import time

from aiosmtpd.controller import Controller
from aiosmtpd.handlers import Mailbox
from aiosmtpd.smtp import AuthResult

port, certfile, keyfile, maildir, account, password = sys.argv[1:7]
tls = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
tls.set_ciphers("DEFAULT:@SECLEVEL=0")  # Mono's TLS client offers only signatures OpenSSL's default level refuses
tls.load_cert_chain(certfile, keyfile)


def authenticate(server, session, envelope, mechanism, auth_data):
    return AuthResult(success=(auth_data.login, auth_data.password) == (account.encode(), password.encode()))


Controller(Mailbox(maildir), hostname="127.0.0.1", port=int(port), tls_context=tls, require_starttls=True,
           authenticator=authenticate).start()
while True:
    time.sleep(3600)
