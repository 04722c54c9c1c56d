#!/usr/bin/env python3
"""Stand-in for the campus firewall (fw.campus.example:950) and the campus accounts XML-RPC
server (accounts.campus.example, POST /RTAD4-RPC3), which can't be had here.

It is an HTTP proxy on 127.0.0.1 (port 8950, or the first argument), reached through http_proxy:
for each CONNECT it speaks TLS with a self-signed certificate, made at start with openssl, whose
subject is the one the program pins for that host, and answers one request as that host.
Accounts come from accounts.txt beside it: user name, password, monthly and yearly balance.
"""
import os, ssl, subprocess, sys, tempfile, uuid
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs

HERE = os.path.dirname(os.path.abspath(__file__))
SUBJECTS = {
    "fw.campus.example": "/O=checkpoint1.campus.example.xfnuyq/CN=checkpoint1_CL VPN Certificate",
    "accounts.campus.example": "/C=ZA/ST=Example Province/L=Example City/O=Example University"
                               "/OU=Example University/CN=accounts.campus.example",
}
ACCOUNTS = {}      # user -> (password, monthly, yearly)
TRANSACTIONS = {}  # firewall transaction ID -> [next STATE, user]
SIGNED_ON = set()

BALANCE = """<?xml version="1.0"?>
<methodResponse><params><param><value><struct>
<member><name>balance</name><value><double>%s</double></value></member>
<member><name>yearbalance</name><value><double>%s</double></value></member>
</struct></value></param></params></methodResponse>"""
FAULT = """<?xml version="1.0"?>
<methodResponse><fault><value><struct>
<member><name>faultCode</name><value><int>1</int></value></member>
<member><name>faultString</name><value><string>%s</string></value></member>
</struct></value></fault></methodResponse>"""


class Site(BaseHTTPRequestHandler):
    """Answers the one request that comes through a CONNECT tunnel."""

    def body(self):
        return self.rfile.read(int(self.headers.get("Content-Length", 0))).decode()

    def answer(self, text):
        data = text.encode()
        self.send_response(200)
        self.send_header("Content-Length", str(len(data)))
        self.send_header("Connection", "close")
        self.end_headers()
        self.wfile.write(data)


class Firewall(Site):
    """GET opens a transaction; POST STATE=1 user, STATE=2 password, STATE=3 1 (on) or 2 (off)."""

    def do_GET(self):
        transaction = uuid.uuid4().hex
        TRANSACTIONS[transaction] = [1, None]
        self.answer('<form method="post"><input type="hidden" name="ID" value="%s"></form>' % transaction)

    def do_POST(self):
        form = {k: v[0] for k, v in parse_qs(self.body(), keep_blank_values=True).items()}
        step, data = TRANSACTIONS.get(form.get("ID")), form.get("DATA", "")
        if step is None or form.get("STATE") != str(step[0]):
            return self.answer("Unknown transaction or step")
        if step[0] == 1:
            step[:] = [2, data]
            return self.answer("Enter your password:")
        user = step[1]
        if step[0] == 2:
            if ACCOUNTS.get(user, (None,))[0] != data:
                del TRANSACTIONS[form["ID"]]
                print("denied", user, flush=True)
                return self.answer("Access denied")
            step[0] = 3
            return self.answer("Methods: 1 sign on, 2 sign off")
        del TRANSACTIONS[form["ID"]]
        if data == "1":
            SIGNED_ON.add(user)
            print("signed on", user, flush=True)
            return self.answer("User authorized")
        if data == "2":
            SIGNED_ON.discard(user)
            print("signed off", user, flush=True)
            return self.answer("User was signed off")
        self.answer("Unknown method")


class Accounts(Site):
    """POST /RTAD4-RPC3 with GetBalance(user, password, balance user)."""

    def do_POST(self):
        call = ET.fromstring(self.body())
        user, password, balance_user = [s.text or "" for s in call.iter("string")]
        if self.path != "/RTAD4-RPC3" or call.findtext("methodName") != "GetBalance":
            return self.answer(FAULT % "Unknown method")
        if ACCOUNTS.get(user, (None,))[0] != password:
            return self.answer(FAULT % "Access denied")
        if balance_user not in ACCOUNTS:
            return self.answer(FAULT % "Unknown user")
        self.answer(BALANCE % ACCOUNTS[balance_user][1:])


class Proxy(BaseHTTPRequestHandler):
    """Opens the tunnel and hands the TLS connection to the site that CONNECT names."""

    def do_CONNECT(self):
        host = self.path.split(":")[0]
        self.send_response(200)
        self.end_headers()
        self.close_connection = True
        tls = CONTEXTS[host].wrap_socket(self.connection, server_side=True)
        SITES[host](tls, self.client_address, self.server)
        tls.close()


def context(host, folder):
    key, cert = os.path.join(folder, host + ".key"), os.path.join(folder, host + ".crt")
    subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "2", "-keyout", key,
                    "-out", cert, "-subj", SUBJECTS[host]], check=True, capture_output=True)
    tls = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    tls.load_cert_chain(cert, key)
    return tls


SITES = {"fw.campus.example": Firewall, "accounts.campus.example": Accounts}
if __name__ == "__main__":
    for line in open(os.path.join(HERE, "accounts.txt")):
        if line.strip():
            name, *details = line.split()
            ACCOUNTS[name] = tuple(details)
    with tempfile.TemporaryDirectory() as folder:
        CONTEXTS = {host: context(host, folder) for host in SUBJECTS}
        port = int(sys.argv[1]) if len(sys.argv) > 1 else 8950
        server = ThreadingHTTPServer(("127.0.0.1", port), Proxy)
        print("listening on 127.0.0.1:%d" % port, flush=True)
        server.serve_forever()
