#!/usr/bin/env python3
# Stand-in for the vendor's two outside services, which can't be had here:
# the system-message service (Config.AuthUrl, read by Autotask.GetMsg) and the
# error-report service (Config.LogUrl, posted to by Global.Application_Error).
# GET answers the text of the notice file (nothing when it is empty or missing);
# POST appends the form it is sent to the reports file.
# Usage: vendor.py PORT NOTICE_FILE REPORTS_FILE   (binds 127.0.0.1)
import sys, urllib.parse
from http.server import BaseHTTPRequestHandler, HTTPServer

port, notice, reports = int(sys.argv[1]), sys.argv[2], sys.argv[3]

class Handler(BaseHTTPRequestHandler):
    def reply(self, body):
        self.send_response(200)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        try:
            with open(notice, "rb") as f:
                self.reply(f.read().strip())
        except FileNotFoundError:
            self.reply(b"")

    def do_POST(self):
        data = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8", "replace")
        form = urllib.parse.parse_qs(data)
        with open(reports, "a", encoding="utf-8") as f:
            f.write("\n".join("%s: %s" % (k, v[0]) for k, v in form.items()) + "\n----\n")
        self.reply(b"")

    def log_message(self, *args):
        pass

HTTPServer(("127.0.0.1", port), Handler).serve_forever()
