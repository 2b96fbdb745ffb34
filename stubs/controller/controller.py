#!/usr/bin/env python3
"""Stand-in for the ACA-E5 controller, a device that isn't here.

It answers RVCLI lines from a table path=value given on the command line:
  "R <path>" -> "S <value>", "W <path> <value>" -> stores it, "S",
  "Q;" -> "S " + the value at 0.0, anything else -> "E".
It listens on TCP 127.0.0.1:<port> (9620) and, with --pty LINK, also serves a
pseudo-terminal (the serial cable) whose name LINK points at.  Each line it gets is printed.

usage: controller.py [--port N] [--pty LINK] 0.0=ACA-E5 0.13.1=00:11:22:33:44:55 ...
"""
import os, socket, sys, threading, tty

args = sys.argv[1:]
port, link = 9620, None
while args and args[0].startswith("--"):
    opt, value, args = args[0], args[1], args[2:]
    if opt == "--port":
        port = int(value)
    else:
        link = value
table = dict(a.split("=", 1) for a in args)


def answer(line):
    words = line.split(" ", 2)
    if line == "Q;":
        return "S " + table.get("0.0", "")
    if words[0] == "R" and len(words) == 2 and words[1] in table:
        return "S " + table[words[1]]
    if words[0] == "W" and len(words) == 3:
        table[words[1]] = words[2]
        return "S"
    return "E"


def serve(read, write):
    data = b""
    while True:
        chunk = read()
        if not chunk:
            return
        data += chunk
        while b"\n" in data:
            line, data = data.split(b"\n", 1)
            line = line.decode().strip("\r\0 ")
            print("<- " + line, flush=True)
            write((answer(line) + "\n").encode())


if link:
    master, slave = os.openpty()
    tty.setraw(slave)
    if os.path.lexists(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)
    threading.Thread(target=serve, args=(lambda: os.read(master, 256), lambda b: os.write(master, b)), daemon=True).start()

server = socket.socket()
server.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
server.bind(("127.0.0.1", port))
server.listen()
print("listening on 127.0.0.1:%d%s" % (port, " and " + link if link else ""), flush=True)
while True:
    conn, peer = server.accept()
    print("connection from %s:%d" % peer, flush=True)
    threading.Thread(target=serve, args=(lambda c=conn: c.recv(256), conn.sendall), daemon=True).start()
