#!/usr/bin/env python3
# Stand-in for the alarm and report server that Telvovel's GlobalElements.URL names (the real one is
# an SMS and e-mail gateway; it is not rebuilt). A plain HTTP listener on this machine that records
# each POST and answers as the program expects.
#
# What it expects: POST bodies of type application/x-www-form-urlencoded (UTF-8), to any path.
#   alarm  (Baza.Repository.sendArrayPOST(url, alarm, null)):  the body is Alarm.message as the program
#          builds it (Produkt.Repository.sendSMS): fields name, kat, opt, phone, mcom, scmed
#                                                              -> answer "Ok"
#   report (Baza.Repository.sendArrayPOST(url, null, raport)): the body is Raport.sgetArray[0] as the
#          program builds it (fields email, datestart, dateend, size, mcom, scom), then
#          nazwa  = the file name of the PDF at Raport.sgetArray[1],
#          raport = that PDF's bytes in base64                 -> answer "OK"
# A form with a field named "raport" is a report; any other form is an alarm.
# The answer is plain text (text/plain; charset=utf-8), status 200.
#
# Records: one line per POST, JSON {"path": ..., "fields": {name: value}} (a field given more than
# once keeps a list of its values), appended to the file given by --log FILE, or else printed to
# stdout; flushed at once.
#
# Start: python3 server.py [port] [--log FILE]   (port 8088 by default, 0 picks a free one; bound to 127.0.0.1)
# Its first stdout line is the URL it listens on, e.g. "http://127.0.0.1:8088/".
import argparse
import json
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qsl

log_file = None


def record(line):
    if log_file is not None:
        with open(log_file, "a", encoding="utf-8") as f:
            f.write(line + "\n")
            f.flush()
    else:
        sys.stdout.write(line + "\n")
        sys.stdout.flush()


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        length = int(self.headers.get("Content-Length") or 0)
        body = self.rfile.read(length).decode("utf-8", "replace")
        fields = {}
        for name, value in parse_qsl(body, keep_blank_values=True):
            if name in fields:
                if not isinstance(fields[name], list):
                    fields[name] = [fields[name]]
                fields[name].append(value)
            else:
                fields[name] = value
        record(json.dumps({"path": self.path, "fields": fields}, ensure_ascii=False))

        answer = ("OK" if "raport" in fields else "Ok").encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(answer)))
        self.end_headers()
        self.wfile.write(answer)

    def log_message(self, format, *args):
        pass


def main():
    global log_file
    parser = argparse.ArgumentParser(description="Stand-in for Telvovel's alarm and report server.")
    parser.add_argument("port", nargs="?", type=int, default=8088)
    parser.add_argument("--log", metavar="FILE")
    args = parser.parse_args()
    log_file = args.log

    server = HTTPServer(("127.0.0.1", args.port), Handler)
    sys.stdout.write("http://127.0.0.1:%d/\n" % server.server_address[1])
    sys.stdout.flush()
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass
    finally:
        server.server_close()


if __name__ == "__main__":
    main()
