# Stand-in for the update server (https://updates.example): serves a folder holding WFV/Version.txt,
# WFV/Changelog.txt and WFV/Download.txt over HTTPS on 127.0.0.1:443.
# Usage: update_server.py FOLDER CERT KEY
import functools
import http.server
import ssl
import sys

folder, cert, key = sys.argv[1:4]
server = http.server.ThreadingHTTPServer(
    ("127.0.0.1", 443), functools.partial(http.server.SimpleHTTPRequestHandler, directory=folder))
context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.set_ciphers("DEFAULT:@SECLEVEL=0")
context.load_cert_chain(cert, key)
server.socket = context.wrap_socket(server.socket, server_side=True)
server.serve_forever()
