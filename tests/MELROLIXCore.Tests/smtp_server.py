# SMTP server for the mail tests: Debian's aiosmtpd on 127.0.0.1, accepting one user
# (mailer/secret) and saving each delivered message to a folder.
#   /usr/bin/python3 smtp_server.py PORT FOLDER
import os, sys, time
from aiosmtpd.controller import Controller
from aiosmtpd.smtp import AuthResult, LoginPassword

port, folder = int(sys.argv[1]), sys.argv[2]


def authenticator(server, session, envelope, mechanism, auth_data):
    ok = isinstance(auth_data, LoginPassword) and auth_data.login == b"mailer" and auth_data.password == b"secret"
    # handled=False lets aiosmtpd answer a failure itself; otherwise the client waits forever.
    return AuthResult(success=ok, handled=False)


class Inbox:
    async def handle_DATA(self, server, session, envelope):
        with open(os.path.join(folder, "%d.eml" % len(os.listdir(folder))), "wb") as f:
            f.write(envelope.content)
        return "250 Message accepted"


controller = Controller(Inbox(), hostname="127.0.0.1", port=port, authenticator=authenticator, auth_require_tls=False)
controller.start()
print("ready", flush=True)
while True:
    time.sleep(1)
