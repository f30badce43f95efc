#!/usr/bin/env python3
"""Stand-in for the two servers the price window calls, which can't be reached here: the quote
server that Form1.GetData reads (http://hq.sinajs.cn/list=<code>) and the SOAP web service of
NHG_Price.My_WS.ChinaStockWebService. It listens on 127.0.0.1 at the port given on the command
line and answers as an HTTP proxy, so the program reaches it through
http_proxy=http://127.0.0.1:PORT with its own addresses unchanged.

Quotes come from quotes.txt beside this file, read again on every request: one line per code,
the code, a space, then the quote's comma-separated fields.
"""
import base64
import os
import sys
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

HERE = os.path.dirname(os.path.abspath(__file__))
WS = "http://WebXml.com.cn/"
SOAP = "http://schemas.xmlsoap.org/soap/envelope/"


def load_quotes():
    quotes = {}
    with open(os.path.join(HERE, "quotes.txt"), encoding="utf-8") as f:
        for line in f:
            if line.strip():
                code, fields = line.strip().split(" ", 1)
                quotes[code] = fields
    return quotes


def soap_result(operation, code):
    """The inner XML of <operation>Response for one call."""
    if operation == "getStockInfoByCode":
        fields = load_quotes().get(code)
        items = [code] + fields.split(",") if fields else []
        strings = "".join("<string>%s</string>" % escape(s) for s in items)
        return "<%sResult>%s</%sResult>" % (operation, strings, operation)
    if operation in ("getStockImageByteByCode", "getStockImage_kByteByCode"):
        # The service draws a chart; a renderer is not rebuilt, so a blank image stands in.
        with open(os.path.join(HERE, "blank.png"), "rb") as f:
            data = base64.b64encode(f.read()).decode()
        return "<%sResult>%s</%sResult>" % (operation, data, operation)
    return ""


def escape(s):
    return s.replace("&", "&amp;").replace("<", "&lt;").replace(">", "&gt;")


class Handler(BaseHTTPRequestHandler):
    def reply(self, body, content_type):
        data = body.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        codes = self.path.split("list=", 1)[1].split(",") if "list=" in self.path else []
        quotes = load_quotes()
        body = "".join('var hq_str_%s="%s";\n' % (c, quotes.get(c, "")) for c in codes)
        self.reply(body, "text/plain; charset=utf-8")

    def do_POST(self):
        request = ET.fromstring(self.rfile.read(int(self.headers["Content-Length"])))
        call = request.find("{%s}Body" % SOAP)[0]
        operation = call.tag.replace("{%s}" % WS, "")
        code = call.findtext("{%s}theStockCode" % WS) or ""
        body = ('<?xml version="1.0" encoding="utf-8"?>'
                '<soap:Envelope xmlns:soap="%s"><soap:Body>'
                '<%sResponse xmlns="%s">%s</%sResponse>'
                '</soap:Body></soap:Envelope>') % (SOAP, operation, WS, soap_result(operation, code), operation)
        self.reply(body, "text/xml; charset=utf-8")


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
