#!/usr/bin/env python3
"""Stand-in for the support tunnel's DNS server, which isn't here.

It answers on UDP 127.0.0.1:53 for the zone tunnels.aca-e5.example:
  NS  tunnels.aca-e5.example                           -> ns.tunnels.aca-e5.example
  A   ns.tunnels.aca-e5.example                        -> 127.0.0.1
  SRV <SESSION>._rvcli._tcp.tunnels.aca-e5.example     -> 0 0 <port> localhost
for the session IDs given on its command line; any other name is not found (NXDOMAIN).

usage: tunnel_dns.py [--port N] SESSION ...      (N: the controller stand-in's port, 9620)
"""
import socket, struct, sys

ZONE = "tunnels.aca-e5.example"
args = sys.argv[1:]
port = 9620
if args[:1] == ["--port"]:
    port, args = int(args[1]), args[2:]
sessions = {s.lower() for s in args}


def name(text):
    return b"".join(bytes([len(p)]) + p.encode() for p in text.split(".")) + b"\0"


def record(qtype, qname):
    if qtype == 2 and qname == ZONE:
        return name("ns." + ZONE)
    if qtype == 1 and qname == "ns." + ZONE:
        return socket.inet_aton("127.0.0.1")
    if qtype == 33 and qname.endswith("._rvcli._tcp." + ZONE) and qname.split(".")[0] in sessions:
        return struct.pack(">HHH", 0, 0, port) + name("localhost")
    return None


server = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
server.bind(("127.0.0.1", 53))
print("serving %s on 127.0.0.1:53, sessions %s" % (ZONE, " ".join(sorted(sessions))), flush=True)
while True:
    query, peer = server.recvfrom(512)
    labels, i = [], 12
    while query[i]:
        labels.append(query[i + 1:i + 1 + query[i]].decode())
        i += 1 + query[i]
    question = query[12:i + 5]
    qtype = struct.unpack(">H", query[i + 1:i + 3])[0]
    qname = ".".join(labels).lower()
    data = record(qtype, qname)
    print("%s type %d -> %s" % (qname, qtype, "found" if data else "not found"), flush=True)
    flags = 0x8400 | (query[2] & 1) << 8 | (0 if data else 3)
    reply = query[:2] + struct.pack(">HHHHH", flags, 1, 1 if data else 0, 0, 0) + question
    if data:
        reply += b"\xc0\x0c" + struct.pack(">HHIH", qtype, 1, 60, len(data)) + data
    server.sendto(reply, peer)
