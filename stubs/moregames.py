#!/usr/bin/env python3
"""Stand-in for the more-games ad server, not the real one. On 127.0.0.1, with the port and the
answer as arguments, it serves menu_adv.php with that answer and adv/main.jpg from the blank
placeholder main.jpg beside it, for any host name in the request: point http_proxy at it."""
import os
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlparse

PORT, ANSWER = int(sys.argv[1]), sys.argv[2].encode()
IMAGE = os.path.join(os.path.dirname(os.path.abspath(__file__)), "main.jpg")


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        path = urlparse(self.path).path
        if path.endswith("/menu_adv.php"):
            body = ANSWER
        elif path.endswith("/adv/main.jpg"):
            with open(IMAGE, "rb") as image:
                body = image.read()
        else:
            self.send_error(404)
            return
        self.send_response(200)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_POST(self):
        self.rfile.read(int(self.headers.get("Content-Length", 0)))
        self.do_GET()


HTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
