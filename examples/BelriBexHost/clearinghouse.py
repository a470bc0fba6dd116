# The clearinghouse's realtime SOAP service on this machine (127.0.0.1:8270, the ServerURL of
# receiver 3 in metro.sql): takes one 270 and answers it with the 271 file named on the command line.
import html, http.server, sys
ENVELOPE = ('<soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/" xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance"'
    ' xmlns:xsd="http://www.w3.org/2001/XMLSchema" xmlns:ns1="urn:realtime"><soap:Body><ns1:{0}Response'
    ' soap:encodingStyle="http://schemas.xmlsoap.org/soap/encoding/"><{0}Return xsi:type="ns1:{1}">'
    '<ack xsi:type="xsd:string">A</ack>{2}</{0}Return></ns1:{0}Response></soap:Body></soap:Envelope>')

class Clearinghouse(http.server.BaseHTTPRequestHandler):
    def do_POST(self):
        if b'submitRealtimeRequest' in self.rfile.read(int(self.headers['Content-Length'])):
            answer = ENVELOPE.format('submitRealtimeRequest', 'SubmitRequestAck', '<id xsi:type="xsd:string">TRACE42</id>')
        else:
            answer = ENVELOPE.format('pullRealtimeResponse', 'Response', '<transaction xsi:type="xsd:string">'
                + html.escape(open(sys.argv[1]).read()) + '</transaction>')
        self.send_response(200)
        self.send_header('Content-Type', 'text/xml')
        self.send_header('Content-Length', str(len(answer.encode())))
        self.end_headers()
        self.wfile.write(answer.encode())

    def log_message(self, *args):
        pass

server = http.server.HTTPServer(('127.0.0.1', 8270), Clearinghouse)
server.handle_request()
server.handle_request()
