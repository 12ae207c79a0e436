# Stand-in for the mail server (smtp.<domain>:587): SMTP on 127.0.0.1:587 with STARTTLS and AUTH
# (LOGIN, PLAIN; any user and password are accepted). Each message is saved as a .eml file in FOLDER,
# and a line with its sender, recipients, subject and attachment names is printed.
# Usage: mail_server.py FOLDER CERT KEY
import email
import logging
import os
import signal
import ssl
import sys
import time

from aiosmtpd.controller import Controller
from aiosmtpd.smtp import AuthResult

folder, cert, key = sys.argv[1:4]
logging.getLogger("mail.log").setLevel(logging.ERROR)  # aiosmtpd warns of its own login_data use


class Handler:
    async def handle_DATA(self, server, session, envelope):
        message = email.message_from_bytes(envelope.content)
        name = os.path.join(folder, "%d.eml" % time.time_ns())
        with open(name, "wb") as f:
            f.write(envelope.content)
        attachments = [p.get_filename() for p in message.walk() if p.get_filename()]
        print("mail: from %s to %s, subject %r, attachments %s" % (
            envelope.mail_from, ", ".join(envelope.rcpt_tos), message["Subject"], attachments), flush=True)
        return "250 Message accepted"


def authenticate(server, session, envelope, mechanism, auth_data):
    return AuthResult(success=True)


context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.set_ciphers("DEFAULT:@SECLEVEL=0")
context.load_cert_chain(cert, key)
controller = Controller(Handler(), hostname="127.0.0.1", port=587, tls_context=context, require_starttls=True,
                        authenticator=authenticate, auth_require_tls=True)
signal.pthread_sigmask(signal.SIG_BLOCK, {signal.SIGTERM, signal.SIGINT})
controller.start()
signal.sigwait({signal.SIGTERM, signal.SIGINT})
controller.stop()
