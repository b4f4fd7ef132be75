/*
 * Stand-in for EnGraphViz.dll, the native library that A/DotFileHandlingControl.cs and
 * A/XMLViewerControl.cs call as genGraph(dot file, output file, output format) to lay out a
 * profile's state engine. Under Mono the <dllmap> of GalmeTia.exe.config points
 * EnGraphViz.dll here. The layout itself is done by Graphviz's `dot` program:
 *  - format 1 (EDotFileType.dft_jpg): the picture, as `dot -Tjpg` draws it;
 *  - format 2 (EDotFileType.dft_dtx): the layout in the XML that A/UIRepObjectFactory.cs reads
 *    back, which is dot's SVG with the root element named dtx and in no namespace, each node,
 *    edge and cluster group holding its <a> elements directly (without the "a_..." group that
 *    dot puts between), each <a> starting with an <item_ids> element that holds its URL (the
 *    ids of the items the element stands for, joined by "___"), and path data in whole numbers.
 * Returns 0 on success. The code's paths with backslashes are read with slashes, as MONO_IOMAP
 * reads them. The studio writes the dot file through an XSLT whose UTF-8 output starts with a byte
 * order mark, which dot does not read; such a file is handed to dot without it.
 */
#define _GNU_SOURCE
#include <errno.h>
#include <math.h>
#include <spawn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/wait.h>
#include <unistd.h>

#define EXPORT __attribute__((visibility("default")))

extern char **environ;

enum { dft_jpg = 1, dft_dtx = 2 };

static char *unix_path(const char *path)
{
	char *r = strdup(path ? path : ""), *p;
	for (p = r; *p; p++)
		if (*p == '\\')
			*p = '/';
	return r;
}

/* Runs dot with argv; with svg set, gathers what it prints into *svg. Returns its exit code. */
static int run_dot(char *const argv[], char **svg)
{
	posix_spawn_file_actions_t fa;
	int fds[2] = { -1, -1 }, status = 0, rc;
	pid_t pid;
	size_t len = 0, cap = 65536;
	ssize_t n;

	posix_spawn_file_actions_init(&fa);
	if (svg) {
		if (pipe(fds) != 0)
			return -1;
		posix_spawn_file_actions_adddup2(&fa, fds[1], STDOUT_FILENO);
		posix_spawn_file_actions_addclose(&fa, fds[0]);
		posix_spawn_file_actions_addclose(&fa, fds[1]);
	}
	rc = posix_spawnp(&pid, "dot", &fa, NULL, argv, environ);
	posix_spawn_file_actions_destroy(&fa);
	if (svg) {
		close(fds[1]);
		*svg = malloc(cap + 1);
		while (rc == 0 && (n = read(fds[0], *svg + len, cap - len)) != 0) {
			if (n < 0) {
				if (errno == EINTR)
					continue;
				break;
			}
			len += (size_t)n;
			if (len == cap)
				*svg = realloc(*svg, (cap *= 2) + 1);
		}
		(*svg)[len] = 0;
		close(fds[0]);
	}
	if (rc != 0)
		return -1;
	while (waitpid(pid, &status, 0) < 0)
		if (errno != EINTR)
			return 0; /* reaped elsewhere: dot's output tells */
	return WIFEXITED(status) ? WEXITSTATUS(status) : -1;
}

/* End of the tag starting at p (the '>'), skipping quoted attribute values. */
static const char *tag_end(const char *p)
{
	char quote = 0;
	for (; *p; p++) {
		if (quote) {
			if (*p == quote)
				quote = 0;
		} else if (*p == '"' || *p == '\'')
			quote = *p;
		else if (*p == '>')
			return p;
	}
	return p - 1;
}

static int is_tag(const char *p, const char *name)
{
	size_t n = strlen(name);
	return strncmp(p, name, n) == 0 && (p[n] == ' ' || p[n] == '\n' || p[n] == '\t' || p[n] == '>' || p[n] == '/');
}

/* Raw value of attribute name in the tag [p, end); NULL when absent. */
static const char *attribute(const char *p, const char *end, const char *name, size_t *len)
{
	size_t n = strlen(name);
	for (; p + n + 2 < end; p++) {
		if ((p[-1] == ' ' || p[-1] == '\n' || p[-1] == '\t') && strncmp(p, name, n) == 0 && p[n] == '=' &&
		    (p[n + 1] == '"' || p[n + 1] == '\'')) {
			const char *v = p + n + 2, *q = memchr(v, p[n + 1], (size_t)(end - v));
			if (!q)
				return NULL;
			*len = (size_t)(q - v);
			return v;
		}
	}
	return NULL;
}

/* Writes the tag [p, end] with every number in its d attribute rounded to a whole one. */
static void write_path(FILE *out, const char *p, const char *end)
{
	size_t len;
	const char *d = attribute(p, end, "d", &len), *q;
	if (!d) {
		fwrite(p, 1, (size_t)(end - p + 1), out);
		return;
	}
	fwrite(p, 1, (size_t)(d - p), out);
	for (q = d; q < d + len;) {
		if ((*q >= '0' && *q <= '9') || ((*q == '-' || *q == '.') && q + 1 < d + len && ((q[1] >= '0' && q[1] <= '9') || q[1] == '.'))) {
			char *num_end;
			double v = strtod(q, &num_end);
			fprintf(out, "%ld", lround(v));
			q = num_end;
		} else
			fputc(*q++, out);
	}
	fwrite(d + len, 1, (size_t)(end - (d + len) + 1), out);
}

/* Writes dot's SVG as the dtx document (see the top of this file). */
static void write_dtx(FILE *out, const char *svg)
{
	char wrapper[1024];
	int depth = 0;
	const char *p = svg, *end;
	size_t len;

	while (*p) {
		if (*p != '<') {
			end = strchr(p, '<');
			if (!end)
				end = p + strlen(p);
			fwrite(p, 1, (size_t)(end - p), out);
			p = end;
			continue;
		}
		if (strncmp(p, "<!--", 4) == 0) {
			end = strstr(p, "-->");
			end = end ? end + 3 : p + strlen(p);
			fwrite(p, 1, (size_t)(end - p), out);
			p = end;
			continue;
		}
		end = tag_end(p);
		if (strncmp(p, "<!DOCTYPE", 9) == 0) {
			/* dropped: it names an outside DTD that XmlDocument would fetch */
			p = end + 1;
			if (*p == '\n')
				p++;
			continue;
		}
		if (is_tag(p, "<svg")) {
			const char *a = p + 4;
			fputs("<dtx", out);
			while (a < end) {
				const char *name = a, *v;
				while (a < end && *a != '=')
					a++;
				if (a >= end)
					break;
				v = a + 2;
				a = memchr(v, a[1], (size_t)(end - v));
				if (!a)
					break;
				while (*name == ' ' || *name == '\n' || *name == '\t')
					name++;
				if (!(v - name == 7 && strncmp(name, "xmlns=", 6) == 0))
					fprintf(out, " %.*s", (int)(a + 1 - name), name);
				a++;
			}
			fputc('>', out);
		} else if (strncmp(p, "</svg>", 6) == 0)
			fputs("</dtx>", out);
		else if (is_tag(p, "<g")) {
			const char *id = attribute(p, end, "id", &len);
			int is_wrapper = id && len > 2 && strncmp(id, "a_", 2) == 0 && !attribute(p, end, "class", &len);
			if (depth < (int)sizeof(wrapper))
				wrapper[depth] = (char)is_wrapper;
			depth++;
			if (!is_wrapper)
				fwrite(p, 1, (size_t)(end - p + 1), out);
		} else if (strncmp(p, "</g>", 4) == 0) {
			depth--;
			if (depth >= 0 && depth < (int)sizeof(wrapper) && wrapper[depth]) {
				p = end + 1;
				if (*p == '\n')
					p++;
				continue;
			}
			fputs("</g>", out);
		} else if (is_tag(p, "<a")) {
			const char *href = attribute(p, end, "xlink:href", &len);
			if (!href)
				href = attribute(p, end, "href", &len);
			fwrite(p, 1, (size_t)(end - p + 1), out);
			if (href && end[-1] != '/')
				fprintf(out, "<item_ids>%.*s</item_ids>", (int)len, href);
		} else if (is_tag(p, "<path"))
			write_path(out, p, end);
		else
			fwrite(p, 1, (size_t)(end - p + 1), out);
		p = end + 1;
	}
}

/* When the file at path starts with a UTF-8 byte order mark, copies the rest into a temporary
   file and returns its path (to unlink and free); else returns NULL. */
static char *without_bom(const char *path)
{
	unsigned char head[3];
	char *tmp, buf[65536];
	size_t n;
	int fd;
	FILE *in = fopen(path, "rb"), *out;

	if (!in)
		return NULL;
	if (fread(head, 1, 3, in) != 3 || head[0] != 0xEF || head[1] != 0xBB || head[2] != 0xBF) {
		fclose(in);
		return NULL;
	}
	tmp = strdup("/tmp/engraphviz-XXXXXX");
	fd = mkstemp(tmp);
	out = fd < 0 ? NULL : fdopen(fd, "wb");
	if (!out) {
		if (fd >= 0)
			close(fd);
		fclose(in);
		free(tmp);
		return NULL;
	}
	while ((n = fread(buf, 1, sizeof(buf), in)) > 0)
		fwrite(buf, 1, n, out);
	fclose(in);
	fclose(out);
	return tmp;
}

EXPORT int genGraph(const char *inputFilePathAndName, const char *outputFilePathAndName, int outputFileFormat)
{
	char *in = unix_path(inputFilePathAndName), *out = unix_path(outputFilePathAndName), *svg = NULL;
	char *plain = without_bom(in);
	int rc = -1;

	if (plain) {
		free(in);
		in = plain;
	}

	if (outputFileFormat == dft_jpg) {
		char *argv[] = { "dot", "-Tjpg", "-o", out, in, NULL };
		rc = run_dot(argv, NULL);
	} else if (outputFileFormat == dft_dtx) {
		char *argv[] = { "dot", "-Tsvg", in, NULL };
		rc = run_dot(argv, &svg);
		if (rc == 0 && svg && strstr(svg, "<svg")) {
			FILE *f = fopen(out, "w");
			if (f) {
				write_dtx(f, svg);
				rc = fclose(f) == 0 ? 0 : -1;
			} else
				rc = -1;
		} else if (rc == 0)
			rc = -1;
	}
	free(svg);
	if (plain)
		unlink(plain);
	free(in);
	free(out);
	return rc;
}
