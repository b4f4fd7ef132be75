/*
 * Stand-in for Windows' own DLLs (advapi32, kernel32, user32, gdi32, ole32, oleacc, psapi,
 * vdmdbg, version) that the studio calls through DllImport. Under Mono the <dllmap> entries of
 * GalmeTia.exe.config (GalmeTia/src/App.config) and SourceCodeEditor.dll.config
 * (SourceCodeEditor/src/App.config) point each of those DLL names here.
 *
 * It holds only the entry points the code declares, with the signatures declared there, and
 * answers as Windows does on a desktop where no other program has a window:
 *  - registry reads answer from the folders in which Mono keeps Microsoft.Win32.Registry
 *    (a folder per key, lower-cased, its values in values.xml), so a value set through either
 *    kind of read is seen by both, and a key that is not there is not found;
 *  - window queries find no window, a window handle the studio holds belongs to the studio's
 *    own process, GDI calls fail, no other process can be opened,
 *    no file has a version block, COM finds no class.
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <dlfcn.h>
#include <errno.h>
#include <pthread.h>
#include <pwd.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <unistd.h>

/* DllImport's default calling convention is Winapi: stdcall on 32-bit x86, the C one elsewhere. */
#if defined(__i386__)
#define WINAPI __attribute__((stdcall))
#else
#define WINAPI
#endif
#define EXPORT __attribute__((visibility("default")))

typedef int32_t BOOL;
typedef uint32_t DWORD;
typedef uint16_t WCHAR;
typedef void *HANDLE;
typedef struct { int32_t x, y; } POINT;
typedef struct { int32_t left, top, right, bottom; } RECT;
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;

#define ERROR_SUCCESS 0
#define ERROR_FILE_NOT_FOUND 2
#define ERROR_INVALID_HANDLE 6
#define ERROR_MORE_DATA 234
#define E_INVALIDARG ((int32_t)0x80070057)
#define REGDB_E_CLASSNOTREG ((int32_t)0x80040154)

#define REG_SZ 1
#define REG_EXPAND_SZ 2
#define REG_BINARY 3
#define REG_DWORD 4
#define REG_MULTI_SZ 7
#define REG_QWORD 11

/* ------------------------------------------------------------------ text */

/* UTF-16 (as CharSet.Unicode passes it) to a new UTF-8 string. */
static char *utf16_to_utf8(const WCHAR *s)
{
	size_t n = 0, i = 0, o = 0;
	char *r;
	if (!s)
		return strdup("");
	while (s[n])
		n++;
	r = malloc(n * 3 + 1);
	while (i < n) {
		uint32_t c = s[i++];
		if (c >= 0xD800 && c < 0xDC00 && i < n && s[i] >= 0xDC00 && s[i] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (s[i++] - 0xDC00);
		if (c < 0x80)
			r[o++] = (char)c;
		else if (c < 0x800) {
			r[o++] = (char)(0xC0 | (c >> 6));
			r[o++] = (char)(0x80 | (c & 0x3F));
		} else if (c < 0x10000) {
			r[o++] = (char)(0xE0 | (c >> 12));
			r[o++] = (char)(0x80 | ((c >> 6) & 0x3F));
			r[o++] = (char)(0x80 | (c & 0x3F));
		} else {
			r[o++] = (char)(0xF0 | (c >> 18));
			r[o++] = (char)(0x80 | ((c >> 12) & 0x3F));
			r[o++] = (char)(0x80 | ((c >> 6) & 0x3F));
			r[o++] = (char)(0x80 | (c & 0x3F));
		}
	}
	r[o] = 0;
	return r;
}

/* UTF-8 to UTF-16 without terminator; out may be NULL to count. Returns the number of units. */
static size_t utf8_to_utf16(const char *s, WCHAR *out)
{
	const unsigned char *p = (const unsigned char *)s;
	size_t o = 0;
	while (*p) {
		uint32_t c = *p++;
		int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
		if (more)
			c &= 0x3F >> more;
		while (more-- > 0 && (*p & 0xC0) == 0x80)
			c = (c << 6) | (*p++ & 0x3F);
		if (c >= 0x10000) {
			if (out) {
				out[o] = (WCHAR)(0xD800 + ((c - 0x10000) >> 10));
				out[o + 1] = (WCHAR)(0xDC00 + ((c - 0x10000) & 0x3FF));
			}
			o += 2;
		} else {
			if (out)
				out[o] = (WCHAR)c;
			o++;
		}
	}
	return o;
}

/* Undoes the XML escapes that Mono's SecurityElement writes into values.xml. */
static char *xml_unescape(const char *s, size_t n)
{
	char *r = malloc(n + 1);
	size_t i = 0, o = 0;
	while (i < n) {
		if (s[i] == '&') {
			static const char *names[] = { "&lt;", "&gt;", "&amp;", "&quot;", "&apos;" };
			static const char chars[] = { '<', '>', '&', '"', '\'' };
			size_t k, len;
			for (k = 0; k < 5; k++) {
				len = strlen(names[k]);
				if (i + len <= n && strncmp(s + i, names[k], len) == 0)
					break;
			}
			if (k < 5) {
				r[o++] = chars[k];
				i += len;
				continue;
			}
			if (i + 2 < n && s[i + 1] == '#') {
				char *end;
				unsigned long c = (s[i + 2] == 'x') ? strtoul(s + i + 3, &end, 16) : strtoul(s + i + 2, &end, 10);
				if (end < s + n && *end == ';') {
					WCHAR w[3] = { 0, 0, 0 };
					char *u;
					if (c >= 0x10000) {
						w[0] = (WCHAR)(0xD800 + ((c - 0x10000) >> 10));
						w[1] = (WCHAR)(0xDC00 + ((c - 0x10000) & 0x3FF));
					} else
						w[0] = (WCHAR)c;
					u = utf16_to_utf8(w);
					memcpy(r + o, u, strlen(u));
					o += strlen(u);
					free(u);
					i = (size_t)(end - s) + 1;
					continue;
				}
			}
		}
		r[o++] = s[i++];
	}
	r[o] = 0;
	return r;
}

/* ------------------------------------------------------------------ advapi32: registry */

#define HKEY_FIRST 0x80000000u
#define HKEY_LAST 0x80000006u
#define MAX_OPEN_KEYS 512
#define KEY_HANDLE(i) ((uintptr_t)(0x100 + 4 * (i)))

static pthread_mutex_t g_keys_lock = PTHREAD_MUTEX_INITIALIZER;
/* Folder of each open key; a handle is a small number, as Windows hands out. */
static char *g_keys[MAX_OPEN_KEYS];

/* Where Mono keeps a hive: CurrentUser under ~/.mono/registry, the others under
 * $MONO_REGISTRY_PATH or else <Mono's config dir>/mono/registry (/etc/mono/registry). */
static char *hive_folder(uintptr_t hkey)
{
	static const char *names[] = { "ClassesRoot", "CurrentUser", "LocalMachine", "Users",
		"PerformanceData", "CurrentConfig", "DynData" };
	const char *name = names[hkey - HKEY_FIRST], *dir = getenv("MONO_REGISTRY_PATH");
	char *r = NULL;
	if (hkey == 0x80000001u) {
		struct passwd *pw;
		dir = getenv("HOME");
		if (!dir && (pw = getpwuid(getuid())) != NULL)
			dir = pw->pw_dir;
		if (asprintf(&r, "%s/.mono/registry/%s", dir ? dir : "", name) < 0)
			return NULL;
	} else if (dir) {
		if (asprintf(&r, "%s/%s", dir, name) < 0)
			return NULL;
	} else {
		const char *(*config_dir)(void) = (const char *(*)(void))dlsym(RTLD_DEFAULT, "mono_get_config_dir");
		if (asprintf(&r, "%s/mono/registry/%s", config_dir ? config_dir() : "/etc", name) < 0)
			return NULL;
	}
	return r;
}

/* The folder of an open or predefined key, or NULL for an unknown handle. */
static char *key_folder(uintptr_t hkey)
{
	char *r = NULL;
	if (hkey >= HKEY_FIRST && hkey <= HKEY_LAST)
		return hive_folder(hkey);
	pthread_mutex_lock(&g_keys_lock);
	if (hkey >= KEY_HANDLE(0) && hkey < KEY_HANDLE(MAX_OPEN_KEYS) && (hkey - KEY_HANDLE(0)) % 4 == 0 &&
	    g_keys[(hkey - KEY_HANDLE(0)) / 4])
		r = strdup(g_keys[(hkey - KEY_HANDLE(0)) / 4]);
	pthread_mutex_unlock(&g_keys_lock);
	return r;
}

static int is_folder(const char *path)
{
	struct stat st;
	return stat(path, &st) == 0 && S_ISDIR(st.st_mode);
}

/* CharSet.Auto passes the sub key in UTF-8 under Mono. */
EXPORT int32_t WINAPI RegOpenKeyEx(uintptr_t hKey, const char *subKey, int32_t ulOptions, int32_t samDesired, uintptr_t *phkResult)
{
	char *base = key_folder(hKey), *path;
	size_t n, o;
	const char *p;
	int i;
	/* There is one view only: KEY_WOW64_64KEY in samDesired changes nothing. */
	if (phkResult)
		*phkResult = 0;
	if (!base)
		return ERROR_INVALID_HANDLE;
	/* Mono turns the sub key into lower-case folder names, "\\" and "/" both separating them. */
	n = strlen(base);
	path = malloc(n + (subKey ? strlen(subKey) : 0) + 2);
	memcpy(path, base, n);
	o = n;
	for (p = subKey ? subKey : ""; *p; p++) {
		if (*p == '\\' || *p == '/') {
			if (o > 0 && path[o - 1] != '/')
				path[o++] = '/';
		} else {
			if (o == n)
				path[o++] = '/';
			path[o++] = (char)tolower((unsigned char)*p);
		}
	}
	while (o > n && path[o - 1] == '/')
		o--;
	path[o] = 0;
	free(base);
	/* A hive's root always opens; a sub key only when Mono has a folder for it. */
	if (o > n && !is_folder(path)) {
		free(path);
		return ERROR_FILE_NOT_FOUND;
	}
	pthread_mutex_lock(&g_keys_lock);
	for (i = 0; i < MAX_OPEN_KEYS && g_keys[i]; i++)
		;
	if (i < MAX_OPEN_KEYS)
		g_keys[i] = path;
	pthread_mutex_unlock(&g_keys_lock);
	if (i == MAX_OPEN_KEYS) {
		free(path);
		return ERROR_INVALID_HANDLE;
	}
	if (phkResult)
		*phkResult = KEY_HANDLE(i);
	return ERROR_SUCCESS;
}

EXPORT int32_t WINAPI RegCloseKey(uintptr_t hKey)
{
	int32_t ret = ERROR_INVALID_HANDLE;
	if (hKey >= HKEY_FIRST && hKey <= HKEY_LAST)
		return ERROR_SUCCESS;
	pthread_mutex_lock(&g_keys_lock);
	if (hKey >= KEY_HANDLE(0) && hKey < KEY_HANDLE(MAX_OPEN_KEYS) && (hKey - KEY_HANDLE(0)) % 4 == 0 &&
	    g_keys[(hKey - KEY_HANDLE(0)) / 4]) {
		free(g_keys[(hKey - KEY_HANDLE(0)) / 4]);
		g_keys[(hKey - KEY_HANDLE(0)) / 4] = NULL;
		ret = ERROR_SUCCESS;
	}
	pthread_mutex_unlock(&g_keys_lock);
	return ret;
}

static char *read_file(const char *path)
{
	FILE *f = fopen(path, "rb");
	char *r;
	long n;
	if (!f)
		return NULL;
	fseek(f, 0, SEEK_END);
	n = ftell(f);
	fseek(f, 0, SEEK_SET);
	r = malloc((size_t)n + 1);
	n = (long)fread(r, 1, (size_t)n, f);
	r[n] = 0;
	fclose(f);
	return r;
}

/* The value of attribute attr inside the start tag [tag, end), unescaped, or NULL. */
static char *tag_attribute(const char *tag, const char *end, const char *attr)
{
	size_t n = strlen(attr);
	const char *p;
	for (p = tag; p + n + 2 < end; p++) {
		if (isspace((unsigned char)p[-1]) && strncmp(p, attr, n) == 0) {
			const char *q = p + n, *v;
			while (isspace((unsigned char)*q))
				q++;
			if (*q++ != '=')
				continue;
			while (isspace((unsigned char)*q))
				q++;
			if (*q != '"' && *q != '\'')
				continue;
			v = q + 1;
			q = memchr(v, *q, (size_t)(end - v));
			if (!q)
				return NULL;
			return xml_unescape(v, (size_t)(q - v));
		}
	}
	return NULL;
}

static size_t base64_decode(const char *s, uint8_t *out)
{
	uint32_t acc = 0;
	int bits = 0;
	size_t o = 0;
	for (; *s; s++) {
		const char *digits = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
		const char *d = strchr(digits, *s);
		if (!d)
			continue;
		acc = (acc << 6) | (uint32_t)(d - digits);
		bits += 6;
		if (bits >= 8) {
			bits -= 8;
			out[o++] = (uint8_t)(acc >> bits);
		}
	}
	return o;
}

/* Appends a UTF-8 string as UTF-16 with its terminator. */
static size_t put_utf16(uint8_t *buf, size_t at, const char *s)
{
	size_t n = utf8_to_utf16(s, NULL);
	WCHAR *w = calloc(n + 1, sizeof(WCHAR));
	utf8_to_utf16(s, w);
	memcpy(buf + at, w, (n + 1) * sizeof(WCHAR));
	free(w);
	return at + (n + 1) * sizeof(WCHAR);
}

/* Finds value name in the values.xml of folder and renders it as Windows stores it.
 * Mono writes <value name="N" type="int|qword|string|expand|bytearray|string-array">. */
static int find_value(const char *folder, const char *name, DWORD *type, uint8_t **data, size_t *size)
{
	char *file = NULL, *xml, *p;
	int found = 0;
	if (asprintf(&file, "%s/values.xml", folder) < 0)
		return 0;
	xml = read_file(file);
	free(file);
	if (!xml)
		return 0;
	for (p = xml; !found && (p = strstr(p, "<value")) != NULL; p++) {
		char *tag_end, *vname, *vtype, *text, *text_end;
		if (!isspace((unsigned char)p[6]) && p[6] != '>' && p[6] != '/')
			continue;
		tag_end = strchr(p, '>');
		if (!tag_end)
			break;
		vname = tag_attribute(p + 6, tag_end, "name");
		vtype = tag_attribute(p + 6, tag_end, "type");
		if (vname && vtype && strcasecmp(vname, name) == 0) {
			text = tag_end + 1;
			text_end = (tag_end[-1] == '/') ? text : strstr(text, "</value>");
			if (!text_end)
				text_end = text + strlen(text);
			found = 1;
			char *t = xml_unescape(text, (size_t)(text_end - text));
			if (strcmp(vtype, "int") == 0) {
				int32_t v = (int32_t)strtol(t, NULL, 10);
				*type = REG_DWORD;
				*size = 4;
				*data = malloc(4);
				memcpy(*data, &v, 4);
			} else if (strcmp(vtype, "qword") == 0) {
				int64_t v = strtoll(t, NULL, 10);
				*type = REG_QWORD;
				*size = 8;
				*data = malloc(8);
				memcpy(*data, &v, 8);
			} else if (strcmp(vtype, "bytearray") == 0) {
				*type = REG_BINARY;
				*data = malloc(strlen(t) + 1);
				*size = base64_decode(t, *data);
			} else if (strcmp(vtype, "string-array") == 0) {
				/* <string>a</string><string>b</string>: "a\0b\0\0" */
				char *s = text, *e;
				*type = REG_MULTI_SZ;
				*data = malloc((size_t)(text_end - text) * 2 + 2);
				*size = 0;
				while ((s = strstr(s, "<string")) != NULL && s < text_end) {
					char *inner = strchr(s, '>'), *v;
					if (!inner)
						break;
					if (inner[-1] == '/') {
						e = inner + 1;
						*size = put_utf16(*data, *size, "");
						s = e;
						continue;
					}
					e = strstr(inner, "</string>");
					if (!e)
						break;
					v = xml_unescape(inner + 1, (size_t)(e - inner - 1));
					*size = put_utf16(*data, *size, v);
					free(v);
					s = e + 9;
				}
				(*data)[(*size)++] = 0;
				(*data)[(*size)++] = 0;
			} else {
				*type = strcmp(vtype, "expand") == 0 ? REG_EXPAND_SZ : REG_SZ;
				*data = malloc(strlen(t) * 2 + 2);
				*size = put_utf16(*data, 0, t);
			}
			free(t);
		}
		free(vname);
		free(vtype);
	}
	free(xml);
	return found;
}

EXPORT int32_t WINAPI RegQueryValueExW(uintptr_t hKey, const WCHAR *lpValueName, int32_t lpReserved, DWORD *lpType, uint8_t *lpData, DWORD *lpcbData)
{
	char *folder = key_folder(hKey), *name;
	uint8_t *data = NULL;
	size_t size = 0;
	DWORD type = 0;
	int32_t ret;
	if (!folder)
		return ERROR_INVALID_HANDLE;
	name = utf16_to_utf8(lpValueName);
	if (!find_value(folder, name, &type, &data, &size))
		ret = ERROR_FILE_NOT_FOUND;
	else {
		if (lpType)
			*lpType = type;
		if (lpData && lpcbData && *lpcbData < size)
			ret = ERROR_MORE_DATA;
		else {
			if (lpData)
				memcpy(lpData, data, size);
			ret = ERROR_SUCCESS;
		}
		if (lpcbData)
			*lpcbData = (DWORD)size;
	}
	free(data);
	free(name);
	free(folder);
	return ret;
}

/* ------------------------------------------------------------------ kernel32, psapi, vdmdbg, version */

/* There is no DLL search path to change: native libraries resolve through the dllmap. */
EXPORT BOOL WINAPI SetDllDirectory(const char *lpPathName)
{
	return 1;
}

EXPORT BOOL WINAPI Beep(int32_t freq, int32_t duration)
{
	return 1;
}

EXPORT HANDLE WINAPI VirtualAllocEx(HANDLE hProcess, HANDLE lpAddress, int32_t dwSize, DWORD flAllocationType, DWORD flProtect)
{
	return NULL;
}

EXPORT BOOL WINAPI VirtualFreeEx(HANDLE hProcess, HANDLE lpAddress, int32_t dwSize, DWORD dwFreeType)
{
	return 0;
}

EXPORT BOOL WINAPI ReadProcessMemory(HANDLE hProcess, HANDLE lpBaseAddress, uint8_t *lpBuffer, int32_t dwSize, intptr_t *lpNumberOfBytesRead)
{
	if (lpNumberOfBytesRead)
		*lpNumberOfBytesRead = 0;
	return 0;
}

/* Linux has no short names: an existing path is already its long form, as the code's
 * backslash paths are once turned into slashes (as MONO_IOMAP does). */
EXPORT DWORD WINAPI GetLongPathNameW(const WCHAR *strShortPath, WCHAR *sbLongPath, DWORD nSize)
{
	char *path = utf16_to_utf8(strShortPath), *p;
	DWORD n = 0;
	int exists;
	for (p = path; *p; p++)
		if (*p == '\\')
			*p = '/';
	exists = *path && access(path, F_OK) == 0;
	free(path);
	if (!exists) {
		errno = ENOENT;
		return 0;
	}
	while (strShortPath[n])
		n++;
	if (nSize <= n)
		return n + 1;
	memcpy(sbLongPath, strShortPath, (n + 1) * sizeof(WCHAR));
	return n;
}

EXPORT int32_t WINAPI CloseHandle(HANDLE h)
{
	return 0;
}

EXPORT HANDLE WINAPI OpenProcess(DWORD nAccess, int32_t bInherit, int32_t nPid)
{
	return NULL;
}

EXPORT int32_t WINAPI GetModuleFileNameExW(HANDLE hProcess, HANDLE hModule, WCHAR *strFileName, int32_t nBufSize)
{
	if (strFileName && nBufSize > 0)
		strFileName[0] = 0;
	return 0;
}

EXPORT int32_t WINAPI VDMEnumTaskWOWEx(HANDLE hProcess, void *pFunc, HANDLE pCallBackArg)
{
	return 0;
}

EXPORT int32_t WINAPI GetFileVersionInfoSizeW(const WCHAR *strFileName, int32_t *nHandle)
{
	if (nHandle)
		*nHandle = 0;
	return 0;
}

EXPORT int32_t WINAPI GetFileVersionInfoW(const WCHAR *strFileName, int32_t nIgnored, int32_t nLen, uint8_t *pArray)
{
	return 0;
}

EXPORT int32_t WINAPI VerQueryValueW(const uint8_t *lpBlock, const WCHAR *strBlock, void **strBuff, int32_t *nBuffSize)
{
	if (strBuff)
		*strBuff = NULL;
	if (nBuffSize)
		*nBuffSize = 0;
	return 0;
}

/* ------------------------------------------------------------------ user32: no window is found */

static pthread_mutex_t g_msgs_lock = PTHREAD_MUTEX_INITIALIZER;
static char *g_msgs[0x4000];

/* Registered messages are numbered from 0xC000, one number per name (case ignored). */
EXPORT int32_t WINAPI RegisterWindowMessage(const WCHAR *strName)
{
	char *name;
	int i;
	if (!strName || !strName[0])
		return 0;
	name = utf16_to_utf8(strName);
	pthread_mutex_lock(&g_msgs_lock);
	for (i = 0; i < 0x4000 && g_msgs[i] && strcasecmp(g_msgs[i], name) != 0; i++)
		;
	if (i < 0x4000 && !g_msgs[i])
		g_msgs[i] = name;
	else
		free(name);
	pthread_mutex_unlock(&g_msgs_lock);
	return i < 0x4000 ? 0xC000 + i : 0;
}

EXPORT BOOL WINAPI ChangeWindowMessageFilter(int32_t msgId, uint64_t flag)
{
	return 1;
}

EXPORT int32_t WINAPI GetWindowRect(HANDLE h, RECT *r) { return 0; }
EXPORT int32_t WINAPI InvalidateRect(HANDLE hwnd, HANDLE rect, int32_t bErase) { return 0; }
EXPORT int32_t WINAPI UpdateWindow(HANDLE hwnd) { return 0; }
EXPORT int32_t WINAPI RedrawWindow(HANDLE hwnd, HANDLE rect, HANDLE hRgn, int32_t bFlags) { return 0; }
EXPORT HANDLE WINAPI WindowFromPoint(POINT pt) { return NULL; }
EXPORT HANDLE WINAPI ChildWindowFromPointEx(HANDLE hWndParent, POINT pt, DWORD nFlags) { return NULL; }
EXPORT int32_t WINAPI GetWindowLong(HANDLE hWnd, int32_t nId) { return 0; }
EXPORT int32_t WINAPI ScreenToClient(HANDLE hWnd, POINT *pt) { return 0; }

EXPORT int32_t WINAPI GetClassNameW(HANDLE hWnd, WCHAR *strClassName, int32_t nBufSize)
{
	if (strClassName && nBufSize > 0)
		strClassName[0] = 0;
	return 0;
}

EXPORT int32_t WINAPI GetWindowTextW(HANDLE hWnd, WCHAR *strText, int32_t nBufSize)
{
	if (strText && nBufSize > 0)
		strText[0] = 0;
	return 0;
}

/* lParam is an int in one declaration and a text buffer in the other. */
EXPORT int32_t WINAPI SendMessageTimeout(HANDLE hWnd, int32_t nMsg, int32_t nWp, intptr_t nLp, int32_t nFlags, int32_t nTimeout, int32_t *nLpResult)
{
	if (nLpResult)
		*nLpResult = 0;
	return 0;
}

EXPORT intptr_t WINAPI SendMessage(HANDLE hWnd, int32_t msg, int32_t wParam, intptr_t lParam)
{
	return 0;
}

/* Mono's Windows Forms keeps the mouse capture itself; there is none here to release. */
EXPORT int32_t WINAPI ReleaseCapture(void) { return 1; }
EXPORT HANDLE WINAPI GetParent(HANDLE hWnd) { return NULL; }
EXPORT int32_t WINAPI EnumChildWindows(HANDLE hWndRoot, void *proc, HANDLE pCallbackArg) { return 0; }

/* No other program has a window here, so a window the studio holds is one of its own. */
EXPORT DWORD WINAPI GetWindowThreadProcessId(HANDLE hWnd, DWORD *nPid)
{
	DWORD nOwner = hWnd ? (DWORD)getpid() : 0;
	if (nPid)
		*nPid = nOwner;
	return nOwner;
}

EXPORT HANDLE WINAPI GetWindow(HANDLE hWnd, DWORD nCmd) { return NULL; }
EXPORT HANDLE WINAPI GetAncestor(HANDLE hWnd, DWORD f) { return NULL; }
EXPORT int32_t WINAPI EnableWindow(HANDLE hWnd, int32_t nTrueOrFalse) { return 0; }
EXPORT HANDLE WINAPI GetDesktopWindow(void) { return NULL; }
EXPORT HANDLE WINAPI FindWindow(const char *strClassName, const char *strWindowName) { return NULL; }
EXPORT HANDLE WINAPI GetWindowDC(HANDLE hwnd) { return NULL; }
EXPORT int32_t WINAPI ReleaseDC(HANDLE hwnd, HANDLE hdc) { return 0; }

/* ------------------------------------------------------------------ gdi32: every call fails */

EXPORT int32_t WINAPI MoveToEx(HANDLE hdc, int32_t x, int32_t y, POINT *pt) { return 0; }
EXPORT int32_t WINAPI LineTo(HANDLE hdc, int32_t x, int32_t y) { return 0; }
EXPORT int32_t WINAPI RestoreDC(HANDLE hDc, int32_t nId) { return 0; }
EXPORT int32_t WINAPI SaveDC(HANDLE hDc) { return 0; }
EXPORT HANDLE WINAPI CreatePen(int32_t nStyle, int32_t nWidth, int32_t nColor) { return NULL; }
EXPORT HANDLE WINAPI SelectObject(HANDLE hdc, HANDLE hGDIObj) { return NULL; }
EXPORT int32_t WINAPI DeleteObject(HANDLE hGDIObj) { return 0; }
EXPORT int32_t WINAPI GetROP2(HANDLE hdc) { return 0; }
EXPORT int32_t WINAPI SetROP2(HANDLE hdc, int32_t nMode) { return 0; }
EXPORT int32_t WINAPI Rectangle(HANDLE hdc, int32_t nLeft, int32_t nTop, int32_t nRight, int32_t nBottom) { return 0; }
EXPORT HANDLE WINAPI GetStockObject(int32_t nObject) { return NULL; }
EXPORT BOOL WINAPI BitBlt(HANDLE hObject, int32_t nXDest, int32_t nYDest, int32_t nWidth, int32_t nHeight, HANDLE hObjectSource, int32_t nXSrc, int32_t nYSrc, int32_t dwRop)
{
	return 0;
}
EXPORT HANDLE WINAPI CreateCompatibleBitmap(HANDLE hDC, int32_t nWidth, int32_t nHeight) { return NULL; }
EXPORT HANDLE WINAPI CreateCompatibleDC(HANDLE hDC) { return NULL; }
EXPORT BOOL WINAPI DeleteDC(HANDLE hDC) { return 0; }
EXPORT BOOL WINAPI StretchBlt(HANDLE hdcDest, int32_t nXOriginDest, int32_t nYOriginDest, int32_t nWidthDest, int32_t nHeightDest, HANDLE hdcSrc,
	int32_t nXOriginSrc, int32_t nYOriginSrc, int32_t nWidthSrc, int32_t nHeightSrc, DWORD dwRop)
{
	return 0;
}

/* ------------------------------------------------------------------ ole32, oleacc: no COM class */

EXPORT int32_t WINAPI CoCreateInstance(GUID *clsid, HANDLE pUnkOuter, int32_t nContext, GUID *iid, HANDLE *pObj)
{
	if (pObj)
		*pObj = NULL;
	return REGDB_E_CLASSNOTREG;
}

EXPORT int32_t WINAPI ProgIDFromCLSID(GUID *clsid, WCHAR **lplpszProgID)
{
	if (lplpszProgID)
		*lplpszProgID = NULL;
	return REGDB_E_CLASSNOTREG;
}

EXPORT int32_t WINAPI ObjectFromLresult(int32_t nLResult, GUID *pGuid, int32_t nWParam, HANDLE *ppObject)
{
	if (ppObject)
		*ppObject = NULL;
	return E_INVALIDARG;
}
