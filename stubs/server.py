#!/usr/bin/env python3
"""Stand-in for the servers that WelveFen talks to, which can't be had here.

It serves, on 127.0.0.1 and the port given on the command line (default 5080):
  /api/...            the messaging server (messages.php, members.php, send.php),
                      with its state in memory, seeded from messaging.json;
  /cars_api/api/...   the vehicle lookup API, filtering the table in vehicles.json; parts-list.php
                      answers an object holding the part types, or with --parts-array a bare array.
"""
import json
import os
import sys
import threading
from datetime import datetime
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

HERE = os.path.dirname(os.path.abspath(__file__))


def load(name):
    with open(os.path.join(HERE, name), encoding="utf-8") as f:
        return json.load(f)


class Messaging:
    def __init__(self, data):
        self.lock = threading.Lock()
        self.members = {m["code"].upper(): m for m in data["members"]}
        self.messages = []
        for m in data["messages"]:
            self.add(m["msgfrom"], m["msgto"], m["msg"], m["dt"])

    def add(self, sender, to, body, dt=None):
        oid = self.messages[-1]["oid"] + 1 if self.messages else 1
        dt = dt or datetime.now().strftime("%Y-%m-%d %H:%M:%S")
        self.messages.append({"oid": oid, "msgfrom": sender.upper(), "msgto": to.upper(), "msg": body, "dt": dt})

    def authorised(self, user, key):
        member = self.members.get(user.upper())
        return member is not None and member.get("key") == key

    def get_messages(self, user, since):
        user = user.upper()
        with self.lock:
            mine = [m for m in self.messages if user in (m["msgfrom"], m["msgto"])]
        new = [m for m in mine if m["oid"] > since]
        max_oid = max((m["oid"] for m in mine), default=since)
        return {"user": user, "since": since, "max_oid": max_oid, "count": len(new), "messages": new}

    def get_members(self, q):
        needle = q.strip().lower()
        found = [{k: m.get(k, "") for k in ("code", "name", "city", "state")}
                 for m in self.members.values()
                 if not needle or any(needle in str(m.get(k, "")).lower() for k in ("code", "name", "city", "state"))]
        return {"q": q, "count": len(found), "members": found}

    def send(self, user, key, to, body):
        if not self.authorised(user, key):
            return {"ok": False, "error": "Invalid user or key"}
        if to.upper() not in self.members:
            return {"ok": False, "error": "Unknown recipient: " + to}
        if not body.strip():
            return {"ok": False, "error": "The message is empty"}
        with self.lock:
            self.add(user, to, body)
        return {"ok": True}


# A VIN's 10th character gives the model year: 1-9 are 2001-2009, the letters 2010-2030.
VIN_YEARS = {c: 2001 + i for i, c in enumerate("123456789ABCDEFGHJKLMNPRSTVWXY")}


class Vehicles:
    def __init__(self, data, parts_array):
        self.rows = data["vehicles"]
        self.parts = data["part_types"] if parts_array else {"part_types": data["part_types"]}

    def distinct(self, key, **where):
        return sorted({r[key] for r in self.rows if all(r[k] == v for k, v in where.items())})

    def trims(self, year, make, model):
        rows = [r for r in self.rows if (r["year"], r["make"], r["base_model"]) == (year, make, model)]
        trims = [{k: r[k] for k in ("model", "displ", "cylinders", "trany", "drive")} for r in rows]
        return {"year": year, "make": make, "base_model": model, "available_trims": trims, "count": len(trims)}

    def vin(self, vin):
        vin = vin.strip().upper()
        year = VIN_YEARS.get(vin[9]) if len(vin) == 17 else None
        rows = [r for r in self.rows if year and r["year"] == str(year) and vin.startswith(r["vin_prefix"])]
        if not rows:
            return {"vin": vin, "error": "The VIN could not be decoded"}
        r = rows[0]
        return {
            "vin": vin,
            "decoded": {"year": r["year"], "make": r["make"], "model": r["base_model"],
                        "engine_liters": float(r["displ"]) if r["displ"] else None, "cylinders": r["cylinders"],
                        "transmission_style": r["trany"], "drive_type": r["drive"]},
            "compatibility_match": {k: r[k] for k in ("year", "make", "displ", "cylinders", "trany", "drive", "fuelType", "VClass")}
                                   | {"model": r["model"]},
            "total_vehicle_variants_found": len(rows),
        }


class Handler(BaseHTTPRequestHandler):
    messaging = None
    vehicles = None

    def log_message(self, fmt, *args):
        pass

    def reply(self, status, body):
        data = json.dumps(body).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        url = urlsplit(self.path)
        q = {k: v[0] for k, v in parse_qs(url.query, keep_blank_values=True).items()}
        m = self.messaging
        if url.path in ("/api/messages.php", "/api/members.php"):
            if not m.authorised(q.get("user", ""), q.get("key", "")):
                return self.reply(401, {"error": "Invalid user or key"})
            if url.path == "/api/messages.php":
                try:
                    since = int(q.get("since") or 0)
                except ValueError:
                    return self.reply(400, {"error": "since must be a number"})
                return self.reply(200, m.get_messages(q["user"], since))
            return self.reply(200, m.get_members(q.get("q", "")))
        v = self.vehicles
        routes = {
            "/cars_api/api/years.php": lambda: v.distinct("year"),
            "/cars_api/api/makes.php": lambda: v.distinct("make", year=q.get("year")),
            "/cars_api/api/models.php": lambda: v.distinct("base_model", year=q.get("year"), make=q.get("make")),
            "/cars_api/api/trims.php": lambda: v.trims(q.get("year"), q.get("make"), q.get("model")),
            "/cars_api/api/vin.php": lambda: v.vin(q.get("vin", "")),
            "/cars_api/api/parts-list.php": lambda: v.parts,
        }
        if url.path in routes:
            return self.reply(200, routes[url.path]())
        self.reply(404, {"error": "not found"})

    def do_POST(self):
        url = urlsplit(self.path)
        if url.path != "/api/send.php":
            return self.reply(404, {"error": "not found"})
        length = int(self.headers.get("Content-Length") or 0)
        form = {k: v[0] for k, v in parse_qs(self.rfile.read(length).decode("utf-8"), keep_blank_values=True).items()}
        self.reply(200, self.messaging.send(form.get("user", ""), form.get("key", ""), form.get("to", ""), form.get("msg", "")))


def main():
    args = [a for a in sys.argv[1:] if not a.startswith("--")]
    port = int(args[0]) if args else 5080
    Handler.messaging = Messaging(load("messaging.json"))
    Handler.vehicles = Vehicles(load("vehicles.json"), "--parts-array" in sys.argv)
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    print(f"listening on 127.0.0.1:{port}", flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
