#!/usr/bin/env python3
"""Stand-in for the web licence server that ZentaRel calls (activate a device, get, check or
remove a licence). It refuses every licence request with HTTP 403 and a short text; it grants
nothing. GET /ip answers the caller's address, as the public-address services ZentaRel asks do.
Start: python3 stubs/LicenceServer/licence_server.py [port]   (default 7150, this machine only)
"""
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

REFUSAL = "Lizenzserver: Anfrage abgelehnt, keine gültige Lizenz für dieses Gerät."


class Handler(BaseHTTPRequestHandler):
    def _answer(self, status, text):
        body = text.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        if self.path.rstrip("/") == "/ip":
            self._answer(200, self.client_address[0])
        else:
            self._answer(403, REFUSAL)

    def do_POST(self):
        length = int(self.headers.get("Content-Length") or 0)
        self.rfile.read(length)
        self._answer(403, REFUSAL)


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 7150
    ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
