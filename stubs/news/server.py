#!/usr/bin/env python3
"""Stand-in for the news site: answers GET .../hotnews.php and .../column.php with the articles of news.json,
from start, count of them. It is reached as a proxy, so it reads the absolute URL the app asks for.
python3 server.py COMMAND...: runs the command with http_proxy pointing at the server, then stops it."""
import json, os, subprocess, sys, threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), 'news.json'), encoding='utf-8') as f:
    NEWS = json.load(f)


class NewsSite(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        articles = NEWS.get(url.path.rsplit('/', 1)[-1])
        if articles is None:
            return self.send_error(404)
        query = parse_qs(url.query)
        start = int(query.get('start', ['0'])[0])
        count = int(query.get('count', [len(articles)])[0])
        body = json.dumps(articles[start:start + count], ensure_ascii=False).encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', 'application/json; charset=utf-8')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, *args):
        pass  # the app's screen is the terminal


server = ThreadingHTTPServer(('127.0.0.1', 0), NewsSite)
threading.Thread(target=server.serve_forever, daemon=True).start()
proxy = 'http://127.0.0.1:%d' % server.server_port
sys.exit(subprocess.call(sys.argv[1:], env=dict(os.environ, http_proxy=proxy)))
