#!/usr/bin/env python3
"""Stand-in for norneto's sync server and the web service behind `Service` (standard library only).

Listens on 127.0.0.1:9875 (another loopback address may be given as the first argument).
Every call is a form POST with _json, _date and _userid; replies are JSON arrays of row objects,
or text starting with "or" for an error. Data lives in memory, one store per table.
"""
import json
import os
import sqlite3
import sys
import threading
import time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs

KEYS = {"shouzhitype": "typeID", "DataZDMX": "mxID", "account": "accountID", "income": "ID"}
UPLOADS = {"/Income/TypeIncome": "shouzhitype", "/Income/SJZD": "DataZDMX",
           "/Income/Account": "account", "/Income/Income": "income"}
DOWNLOADS = {"/Income/GetNotType": "shouzhitype", "/Income/GetNotSJZD": "DataZDMX",
             "/Income/GetNotAccount": "account", "/Income/GetNotIncome": "income"}

store = {table: {} for table in KEYS}  # table -> key -> (user, row, time stored)
sync_dates = {}  # user -> date of the last finished download
lock = threading.Lock()
dictionary = sqlite3.connect(":memory:", check_same_thread=False)
with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "server-data.sql"), encoding="utf-8") as f:
    dictionary.executescript(f.read())


def now():
    """The server's time in the form of the client's TBdate, used for stored rows and sync dates."""
    return time.strftime("%Y-%m-%d %H:%M:%S")


def upload(path, rows, user):
    """Stores each row under its key; a key held by another user gets a new unique key."""
    table = UPLOADS[path]
    key = KEYS[table]
    held = store[table]
    renumbered = []
    for row in rows:
        old = str(row.get(key))
        new = old
        if old in held and held[old][0] != user:
            n = 1
            while old + str(n) in held:
                n += 1
            new = old + str(n)
        held[new] = (user, dict(row, **{key: new}), now())
        if new != old:
            reply = dict(row, NewID=new + "S" if table == "shouzhitype" else new)
            if table in ("account", "income"):
                reply["NewGLID"] = row.get("glID")
            renumbered.append(reply)
    return renumbered


def download(path, rows, date, user):
    """The user's rows stored since date whose keys the client did not just send.

    A row's AlterDate is when it changed on the install that sent it, which may be before this
    client's last sync. Times are to the second, so a row stored in the same second as that sync
    is sent again; the client updates a row it already has.
    """
    table = DOWNLOADS[path]
    key = KEYS[table]
    sent = {str(row.get(key)) for row in rows}
    found = [row for k, (owner, row, stored) in store[table].items()
             if owner == user and k not in sent and (not date or stored >= date)]
    if table == "income":
        sync_dates[user] = now()
    return found


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        length = int(self.headers.get("Content-Length") or 0)
        form = {k: v[0] for k, v in parse_qs(self.rfile.read(length).decode("utf-8"), keep_blank_values=True).items()}
        try:
            reply = self.answer(form)
        except Exception as e:  # the client shows error text after its section tag
            reply = "or " + str(e)
        body = (reply if isinstance(reply, str) else json.dumps(reply, ensure_ascii=False)).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def answer(self, form):
        if self.path == "/Service/GetData":
            cursor = dictionary.execute(form.get("sql", ""))
            names = [c[0] for c in cursor.description]
            return [dict(zip(names, r)) for r in cursor.fetchall()]
        user = form.get("_userid", "")
        if not user:
            return "or 没有用户"
        rows = json.loads(form.get("_json") or "[]")
        with lock:
            if self.path in UPLOADS:
                return upload(self.path, rows, user)
            if self.path in DOWNLOADS:
                return download(self.path, rows, form.get("_date", ""), user)
            if self.path == "/Income/GetUserTongBu":
                return [{"TBdate": sync_dates.get(user, "")}]
        return "or 未知地址 " + self.path

    def log_message(self, format, *args):
        pass


if __name__ == "__main__":
    ThreadingHTTPServer((sys.argv[1] if len(sys.argv) > 1 else "127.0.0.1", 9875), Handler).serve_forever()
