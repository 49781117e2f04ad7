#!/usr/bin/env python3
"""Stand-in for the program's web servers (they cannot be had here), on 127.0.0.1 only:
  - the statistics server (control.php: act=0 game registration, act=1 data push, act=2 command
    poll, act=3/4/5 replies, act=6 club players/teams download, act=7 club sign-in, and the
    multipart upload of a finished game's statistics, field "upl");
  - the update server (updcheck.php: replies "version#info#link", the version given at start);
  - the online-events endpoint (any other POST with type=0 roster / type=1 events).
Hard-coded http hosts reach it through http_proxy=http://127.0.0.1:PORT (the request line then
carries the absolute URL); URLs read from conf.ini point at it directly.

Everything received is appended as one JSON line to DATA/requests.jsonl (uploads also to
DATA/uploads/). A run queues a remote command for the game with
  curl -d 'idcommand=0&values=' 'http://127.0.0.1:PORT/stub/command?idu=1'
(idu omitted = the last registered game) and reads what came back in requests.jsonl.

usage: webserver.py [--port 8765] [--data DIR] [--version 2.80] [--login club] [--password pass]
"""
import argparse, hashlib, json, os, threading, time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, unquote

CLUB = {"id": 1, "name": "Клуб", "login": "club", "password": "pass",
        "teams": [{"idteam": 11, "name": "Волки"}, {"idteam": 12, "name": "Медведи"}],
        "players": [{"idplayer": 101, "name": "Алексей", "idteam": 11},
                    {"idplayer": 102, "name": "Борис", "idteam": 11},
                    {"idplayer": 103, "name": "Вера", "idteam": 12}]}
lock = threading.Lock()
state = {"games": {}, "last_idu": 0, "next_idpo": 1000, "commands": {}, "uploaded": set()}


def parse_form(body):
    """Form fields as the program sends them: values are not URL-encoded, so a JSON value
    may hold '&'; 'data'/'pd'/'ccd'/'players' run to the end of the body or the next known key."""
    out, rest = {}, body
    for part in rest.split("&"):
        if "=" in part and part.split("=", 1)[0] in (
                "act", "idpo", "hash", "pd", "isstartgame", "idu", "resp", "tc", "state", "ccd",
                "players", "id", "login", "hp", "type", "data", "nv", "lvos", "idcommand", "values"):
            k, v = part.split("=", 1)
            out[k] = v
            last = k
        elif out:
            out[last] += "&" + part
    return {k: unquote(v) if k in ("login", "lvos") else v for k, v in out.items()}


def club_ok(login, hp):
    return login == CLUB["login"] and hp == hashlib.md5(CLUB["password"].encode()).hexdigest()


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.0"

    def log_message(self, *a):
        pass

    def record(self, kind, **kw):
        rec = {"time": time.time(), "kind": kind, "host": self.headers.get("Host", ""),
               "path": urlsplit(self.path).path}
        rec.update(kw)
        with lock, open(os.path.join(ARGS.data, "requests.jsonl"), "a", encoding="utf-8") as f:
            f.write(json.dumps(rec, ensure_ascii=False) + "\n")

    def reply(self, text, code=200):
        b = text.encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(b)))
        self.end_headers()
        self.wfile.write(b)

    def do_GET(self):
        u = urlsplit(self.path)
        if u.path == "/stub/log":
            p = os.path.join(ARGS.data, "requests.jsonl")
            return self.reply(open(p, encoding="utf-8").read() if os.path.exists(p) else "")
        self.record("get", query=u.query)
        self.reply("")

    def do_POST(self):
        u = urlsplit(self.path)
        raw = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        ctype = self.headers.get("Content-Type", "")
        if ctype.startswith("multipart/form-data"):
            return self.upload(raw, ctype)
        form = parse_form(raw.decode("utf-8", "replace"))
        if u.path == "/stub/command":
            q = dict(p.split("=", 1) for p in u.query.split("&") if "=" in p)
            idu = int(q.get("idu") or state["last_idu"])
            cmd = {"idcommand": form.get("idcommand", "0"), "values": unquote(form.get("values", "")),
                   "timecommand": str(int(time.time() * 1000))}
            with lock:
                state["commands"].setdefault(idu, []).append(cmd)
            return self.reply(json.dumps(cmd))
        if u.path.endswith("updcheck.php"):
            self.record("updcheck", form=form)
            return self.reply(ARGS.version + "#" + ARGS.info + "#" + ARGS.link)
        if "act" in form:
            return self.stat(form)
        self.record("onlineevents", type=form.get("type"), data=form.get("data"))
        self.reply("1")

    def stat(self, form):
        act = form["act"]
        self.record("act" + act, form=form)
        if act == "0":
            with lock:
                idpo = int(form.get("idpo") or 0)
                if idpo == 0:
                    idpo = state["next_idpo"]
                    state["next_idpo"] += 1
                idu = state["last_idu"] = state["last_idu"] + 1
                state["games"][idu] = {"idpo": idpo, "isstartgame": form.get("isstartgame")}
            return self.reply("1#%d#%d#%d" % (idpo, idu, 100 + idu))
        if act == "2":
            with lock:
                q = state["commands"].get(int(form.get("idu") or 0), [])
                cmd = q.pop(0) if q else None
            return self.reply(json.dumps(cmd, ensure_ascii=False) if cmd else "")
        if act in ("1", "3", "4", "5"):
            return self.reply("1")
        if act == "6":
            if not club_ok(form.get("login"), form.get("hp")):
                return self.reply("-3")
            return self.reply(json.dumps({"teams": CLUB["teams"], "players": CLUB["players"]},
                                         ensure_ascii=False))
        if act == "7":
            if not club_ok(form.get("login"), form.get("hp")):
                return self.reply("-3")
            return self.reply("1#%d#%s" % (CLUB["id"], CLUB["name"]))
        self.reply("-1")

    def upload(self, raw, ctype):
        boundary = ctype.split("boundary=", 1)[1].strip().encode()
        content = b""
        for part in raw.split(b"--" + boundary):
            head, _, body = part.partition(b"\r\n\r\n")
            if b'name="upl"' in head:
                content = body[:-2] if body.endswith(b"\r\n") else body
        text = content.decode("utf-8", "replace")
        try:
            stat = json.loads(text)
        except ValueError:
            self.record("upload", result="bad json", content=text)
            return self.reply("-1")
        # the club must be signed in on the statistics server; an extra target (conf UrlExtrUpload,
        # any other path) takes the upload as it comes
        if urlsplit(self.path).path.endswith("control.php") and not club_ok(stat[8], stat[9]):
            res = "-5"
        else:
            # a game is known by its club, start and length (the XML carries the time of the upload)
            key = (stat[8], stat[12], stat[13])
            with lock:
                res = "-4" if key in state["uploaded"] else "1"
                state["uploaded"].add(key)
        if res == "1":
            d = os.path.join(ARGS.data, "uploads")
            os.makedirs(d, exist_ok=True)
            with open(os.path.join(d, "upload-%d.json" % len(os.listdir(d))), "w", encoding="utf-8") as f:
                f.write(text)
        self.record("upload", result=res, content=stat)
        self.reply(res)


if __name__ == "__main__":
    ap = argparse.ArgumentParser()
    ap.add_argument("--port", type=int, default=8765)
    ap.add_argument("--data", default="webserver-data")
    ap.add_argument("--version", default="2.79")
    ap.add_argument("--info", default="Новая версия программы")
    ap.add_argument("--link", default="http://127.0.0.1:8765/download")
    ap.add_argument("--login", default=CLUB["login"])
    ap.add_argument("--password", default=CLUB["password"])
    ARGS = ap.parse_args()
    CLUB["login"], CLUB["password"] = ARGS.login, ARGS.password
    os.makedirs(ARGS.data, exist_ok=True)
    srv = ThreadingHTTPServer(("127.0.0.1", ARGS.port), Handler)
    print("listening on 127.0.0.1:%d, data in %s" % (ARGS.port, ARGS.data), flush=True)
    srv.serve_forever()
