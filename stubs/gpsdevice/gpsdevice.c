/*
 * Stand-in for a serial GPS receiver (a COM port on the Windows Mobile device, or a Bluetooth GPS).
 *   gpsdevice FILE LINKNAME [INTERVAL_MS]
 *     makes a pty in raw mode, links LINKNAME (e.g. "COM3:") in the working folder to its slave,
 *     prints the slave's path and writes FILE's lines, each ending "\r\n", one every INTERVAL_MS
 *     (default 1000), looping the file. What nobody reads is dropped once about 1 KB waits, as a
 *     serial driver drops what overflows. SIGTERM or SIGINT removes the link and ends it.
 *   gpsdevice --tcp PORT FILE [INTERVAL_MS]
 *     the same lines sent to every client connected to 127.0.0.1:PORT; prints the port
 *     (PORT 0 takes a free one).
 * SIGSTOP makes the device stop sending, SIGCONT resumes it.
 */
#define _XOPEN_SOURCE 600
#define _DEFAULT_SOURCE
#include <arpa/inet.h>
#include <errno.h>
#include <fcntl.h>
#include <netinet/in.h>
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/ioctl.h>
#include <sys/socket.h>
#include <termios.h>
#include <time.h>
#include <unistd.h>

#define MAX_CLIENTS	16
#define MAX_WAITING	1024

static const char *link_name;

static void on_stop(int sig)
{
	if (link_name)
		unlink(link_name);
	_exit(0);
}

/* Reads FILE into memory and splits it into lines without their line ends. */
static char **read_lines(const char *path, int *count)
{
	FILE *f = fopen(path, "r");
	char **lines = NULL, buf[1024];
	int n = 0;
	if (!f) {
		perror(path);
		exit(1);
	}
	while (fgets(buf, sizeof buf, f)) {
		buf[strcspn(buf, "\r\n")] = 0;
		if (!*buf)
			continue;
		lines = realloc(lines, (n + 1) * sizeof *lines);
		lines[n] = malloc(strlen(buf) + 3);
		sprintf(lines[n++], "%s\r\n", buf);
	}
	fclose(f);
	if (!n) {
		fprintf(stderr, "%s: no lines\n", path);
		exit(1);
	}
	*count = n;
	return lines;
}

static void pause_ms(int ms)
{
	struct timespec ts = { ms / 1000, (ms % 1000) * 1000000L };
	while (nanosleep(&ts, &ts) < 0 && errno == EINTR)
		;
}

int main(int argc, char **argv)
{
	int tcp = argc > 1 && !strcmp(argv[1], "--tcp");
	int master = -1, slave = -1, server = -1, clients[MAX_CLIENTS], nclients = 0;
	int count, i, interval, waiting;
	char **lines, junk[256];

	if (argc < 3 + tcp || argc > 4 + tcp) {
		fprintf(stderr, "usage: %s FILE LINKNAME [INTERVAL_MS]\n"
				"       %s --tcp PORT FILE [INTERVAL_MS]\n", argv[0], argv[0]);
		return 2;
	}
	lines = read_lines(argv[tcp ? 3 : 1], &count);
	interval = argc > 3 + tcp ? atoi(argv[3 + tcp]) : 1000;
	signal(SIGPIPE, SIG_IGN);
	signal(SIGTERM, on_stop);
	signal(SIGINT, on_stop);

	if (tcp) {
		struct sockaddr_in addr;
		socklen_t len = sizeof addr;
		int on = 1;
		memset(&addr, 0, sizeof addr);
		addr.sin_family = AF_INET;
		addr.sin_port = htons(atoi(argv[2]));
		addr.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
		server = socket(AF_INET, SOCK_STREAM, 0);
		setsockopt(server, SOL_SOCKET, SO_REUSEADDR, &on, sizeof on);
		if (bind(server, (struct sockaddr *) &addr, sizeof addr) < 0 || listen(server, MAX_CLIENTS) < 0) {
			perror("127.0.0.1");
			return 1;
		}
		fcntl(server, F_SETFL, O_NONBLOCK);
		getsockname(server, (struct sockaddr *) &addr, &len);
		printf("%d\n", ntohs(addr.sin_port));
	} else {
		struct termios tio;
		char *path;
		master = posix_openpt(O_RDWR | O_NOCTTY);
		if (master < 0 || grantpt(master) < 0 || unlockpt(master) < 0 || !(path = ptsname(master))) {
			perror("pty");
			return 1;
		}
		/* Kept open so that the raw mode stays and the pty lives between readers. */
		slave = open(path, O_RDWR | O_NOCTTY);
		tcgetattr(slave, &tio);
		cfmakeraw(&tio);
		tcsetattr(slave, TCSANOW, &tio);
		fcntl(master, F_SETFL, O_NONBLOCK);
		link_name = argv[2];
		unlink(link_name);
		if (symlink(path, link_name) < 0) {
			perror(link_name);
			return 1;
		}
		printf("%s\n", path);
	}
	fflush(stdout);

	for (i = 0; ; i = (i + 1) % count) {
		size_t len = strlen(lines[i]);
		if (tcp) {
			int client, c;
			while (nclients < MAX_CLIENTS && (client = accept(server, NULL, NULL)) >= 0)
				clients[nclients++] = client;
			for (c = 0; c < nclients; c++) {
				if (send(clients[c], lines[i], len, MSG_DONTWAIT | MSG_NOSIGNAL) < 0 && errno != EAGAIN) {
					close(clients[c]);
					clients[c--] = clients[--nclients];
				}
			}
		} else {
			/* Whatever a reader writes to the port is thrown away. */
			while (read(master, junk, sizeof junk) > 0)
				;
			if (ioctl(slave, FIONREAD, &waiting) == 0 && waiting > MAX_WAITING)
				tcflush(slave, TCIFLUSH);
			if (write(master, lines[i], len) < 0 && errno != EAGAIN && errno != EIO)
				perror("write");
		}
		pause_ms(interval);
	}
}
