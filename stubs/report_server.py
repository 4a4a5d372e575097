"""Stand-in for the maker's error report server, which can't be had here.
It accepts the report form that frmError posts (multipart/form-data) and keeps the form's
"error" field of each report as a file in DIR.
Usage: /usr/bin/python3 stubs/report_server.py PORT DIR"""
import os
import sys
import time
from email.parser import BytesParser
from email.policy import HTTP
from http.server import BaseHTTPRequestHandler, HTTPServer


class ReportHandler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers["Content-Length"]))
        form = BytesParser(policy=HTTP).parsebytes(
            b"Content-Type: " + self.headers["Content-Type"].encode() + b"\r\n\r\n" + body)
        for field in form.iter_parts():
            if field.get_param("name", header="content-disposition") == "error":
                name = os.path.join(sys.argv[2], "%d.txt" % time.time_ns())
                with open(name, "w", encoding="utf-8") as report:
                    report.write(field.get_content())
        self.send_response(200)
        self.end_headers()


if __name__ == "__main__":
    os.makedirs(sys.argv[2], exist_ok=True)
    HTTPServer(("127.0.0.1", int(sys.argv[1])), ReportHandler).serve_forever()
