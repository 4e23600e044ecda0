# Stand-in for the serial I/O board, a device that is not rebuilt: a pseudo-terminal that
# keeps 8 relay bits and answers the tester's commands. Usage: python3 stubs/board.py INPUTS AN1 AN2 AN3
import os, sys, tty

inputs, analogue = sys.argv[1], " ".join(sys.argv[2:5])
master, slave = os.openpty()
tty.setraw(master)
print(os.ttyname(slave), flush=True)
relays, pending = 0, b""
while True:
	pending += os.read(master, 100)
	while b"\r" in pending:
		line, pending = pending.split(b"\r", 1)
		words = line.decode().split() + ["", "", ""]
		reply = {"RS": " %d" % relays, "IS": " " + inputs, "AI": " " + analogue}.get(words[1], "")
		if words[1] in ("ON", "OF"):
			mask = 255 if words[2] == "0" else 1 << int(words[2]) - 1
			relays = relays | mask if words[1] == "ON" else relays & ~mask
		os.write(master, ("#00" + reply + "\r\n").encode())
