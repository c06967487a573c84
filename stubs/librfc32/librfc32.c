/*
 * Stands in for librfc32, SAP's classic RFC library, which is not to be had here. It exports the
 * functions of ERPConnect's src/Support/RfcNativeMethods.cs that the library calls: client
 * connections, internal tables, structure layouts, tRFC and registered RFC servers. The SAP system
 * behind it is sapsystem.c, on this machine: a host or gateway that is not a loopback address is
 * not reached. A registered server and its callers share one process: a call of a function that a
 * server installed waits until the server's RfcWaitForRequest/RfcDispatch loop has run it.
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <errno.h>
#include <netdb.h>
#include <netinet/in.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>
#include <unistd.h>
#include "rfc.h"

typedef struct FUNC { char name[31]; int (*handler)(int); struct FUNC *next; } FUNC;
typedef struct { char name[31]; int type, length, decimals, offset; } ELEM;
typedef struct { char name[31]; int count; ELEM *elems; } LAYOUT;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t changed = PTHREAD_COND_INITIALIZER;
static CONN *conns[64];
static int next_handle = 1;
static FUNC *global_functions;
static LAYOUT layouts[256];
static int layout_count;
static __thread RFC_ERROR_INFO_EX last_error;

void rfc_error(int group, const char *key, const char *format, ...)
{
	va_list a;
	va_start(a, format);
	last_error.group = group;
	snprintf(last_error.key, sizeof last_error.key, "%s", key);
	vsnprintf(last_error.message, sizeof last_error.message, format, a);
	va_end(a);
}

int RfcLastErrorEx(RFC_ERROR_INFO_EX *e)
{
	*e = last_error;
	return 0;
}

/* ---- values: a field of memory as text and back ---- */

static void get_field(const char *mem, int type, int len, char *buf, int size)
{
	long v = 0;
	buf[0] = 0;
	switch (type) {
	case T_INT: case T_INT2: case T_INT1:
		if (len == 4) { int x; memcpy(&x, mem, 4); v = x; }
		else if (len == 2) { short x; memcpy(&x, mem, 2); v = x; }
		else v = (unsigned char)mem[0];
		snprintf(buf, size, "%ld", v);
		break;
	case T_FLOAT: {
		double d;
		memcpy(&d, mem, sizeof d);
		snprintf(buf, size, "%.15g", d);
		break;
	}
	case T_CHAR: case T_DATE: case T_TIME: case T_NUM: {
		int n = len < size - 1 ? len : size - 1;
		memcpy(buf, mem, n);
		buf[n] = 0;
		n = strlen(buf);
		while (n > 0 && buf[n - 1] == ' ') buf[--n] = 0;
		break;
	}
	}
}

static void put_field(char *mem, int type, int len, const char *text)
{
	int n = strlen(text);
	switch (type) {
	case T_INT: case T_INT2: case T_INT1: {
		long v = strtol(text, NULL, 10);
		if (len == 4) { int x = v; memcpy(mem, &x, 4); }
		else if (len == 2) { short x = v; memcpy(mem, &x, 2); }
		else mem[0] = (char)v;
		break;
	}
	case T_FLOAT: {
		double d = strtod(text, NULL);
		memcpy(mem, &d, sizeof d);
		break;
	}
	case T_NUM:
		memset(mem, '0', len);
		if (n > len) { text += n - len; n = len; }
		memcpy(mem + len - n, text, n);
		break;
	case T_CHAR: case T_DATE: case T_TIME:
		memset(mem, ' ', len);
		memcpy(mem, text, n < len ? n : len);
		break;
	}
}

static RFC_PARAMETER *par_find(RFC_PARAMETER *list, const char *name)
{
	for (; list && list->name; list++)
		if (!strcasecmp(list->name, name)) return list->addr ? list : NULL;
	return NULL;
}

const char *par_get(RFC_PARAMETER *list, const char *name, char *buf, int size)
{
	RFC_PARAMETER *p = par_find(list, name);
	buf[0] = 0;
	if (p) get_field(p->addr, p->type, p->leng, buf, size);
	return buf;
}

void par_put(RFC_PARAMETER *list, const char *name, const char *text)
{
	RFC_PARAMETER *p = par_find(list, name);
	if (p) put_field(p->addr, p->type, p->leng, text);
}

/* A parameter of one side copied to the same-named one of the other. */
static void par_copy(RFC_PARAMETER *to, RFC_PARAMETER *from)
{
	if (!to || !from || !to->addr || !from->addr) return;
	if (to->type == from->type && to->leng == from->leng) {
		memcpy(to->addr, from->addr, to->leng);
		return;
	}
	char *buf = malloc(from->leng + 64);
	get_field(from->addr, from->type, from->leng, buf, from->leng + 64);
	put_field(to->addr, to->type, to->leng, buf);
	free(buf);
}

/* ---- internal tables ---- */

void *ItCreate(const char *name, int leng, int occurs, int memory)
{
	ITAB *t = calloc(1, sizeof *t);
	t->leng = leng;
	return t;
}

char *ItAppLine(ITAB *t)
{
	if (t->fill == t->size) {
		t->size = t->size ? 2 * t->size : 16;
		t->lines = realloc(t->lines, t->size * sizeof *t->lines);
	}
	return t->lines[t->fill++] = calloc(1, t->leng ? t->leng : 1);
}

char *ItGetLine(ITAB *t, int line)
{
	return line >= 1 && line <= t->fill ? t->lines[line - 1] : NULL;
}

int ItFill(ITAB *t) { return t->fill; }
int ItLeng(ITAB *t) { return t->leng; }

int ItFree(void *table)
{
	ITAB *t = table;
	for (int i = 0; i < t->fill; i++) free(t->lines[i]);
	t->fill = 0;
	return 0;
}

int ItDelete(ITAB *t)
{
	ItFree(t);
	free(t->lines);
	free(t);
	return 0;
}

/* ---- structure layouts: the fields of a table's lines ---- */

int RfcInstallStructure(const char *name, RFC_TYPE_ELEMENT *e, int count, int *handle)
{
	ELEM *elems = calloc(count ? count : 1, sizeof *elems);
	int i;
	for (int j = 0; j < count; j++) {
		snprintf(elems[j].name, sizeof elems[j].name, "%s", e[j].name ? e[j].name : "");
		elems[j].type = e[j].type;
		elems[j].length = e[j].length;
		elems[j].decimals = e[j].decimals;
		elems[j].offset = e[j].offset;
	}
	pthread_mutex_lock(&lock);
	for (i = 0; i < layout_count; i++)
		if (!strcmp(layouts[i].name, name ? name : "") && layouts[i].count == count
			&& !memcmp(layouts[i].elems, elems, count * sizeof *elems)) break;
	if (i == layout_count && i < 256) {
		snprintf(layouts[i].name, sizeof layouts[i].name, "%s", name ? name : "");
		layouts[i].count = count;
		layouts[i].elems = elems;
		elems = NULL;
		layout_count++;
	}
	pthread_mutex_unlock(&lock);
	free(elems);
	if (i == 256) {
		rfc_error(106, "RFC_ERROR_RESOURCE", "too many structures installed");
		return RFC_FAILURE;
	}
	*handle = i + 1;
	return RFC_OK;
}

RFC_TABLE *tab_find(RFC_TABLE *list, const char *name)
{
	for (; list && list->name; list++)
		if (!strcasecmp(list->name, name)) return list->ithandle ? list : NULL;
	return NULL;
}

int tab_lines(RFC_TABLE *t)
{
	return t ? ((ITAB *)t->ithandle)->fill : 0;
}

/* The field of a line by name; a table passed without a layout (tRFC) is one text field. */
static int field_of(RFC_TABLE *t, const char *field, int *type, int *len)
{
	if (t->type == 0 || t->type > (unsigned)layout_count) {
		*type = T_CHAR;
		*len = t->leng;
		return 0;
	}
	LAYOUT *l = &layouts[t->type - 1];
	for (int i = 0; i < l->count; i++)
		if (!strcasecmp(l->elems[i].name, field)) {
			*type = l->elems[i].type;
			*len = l->elems[i].length;
			return l->elems[i].offset;
		}
	return -1;
}

const char *line_get(RFC_TABLE *t, int line, const char *field, char *buf, int size)
{
	int type, len, off = field_of(t, field, &type, &len);
	char *l = ItGetLine(t->ithandle, line);
	buf[0] = 0;
	if (l && off >= 0) get_field(l + off, type, len, buf, size);
	return buf;
}

char *line_new(RFC_TABLE *t)
{
	return t ? ItAppLine(t->ithandle) : NULL;
}

void line_put(RFC_TABLE *t, char *line, const char *field, const char *text)
{
	int type, len, off;
	if (line && (off = field_of(t, field, &type, &len)) >= 0)
		put_field(line + off, type, len, text);
}

/* The lines of one side's table appended to the same-named table of the other. */
static void tab_copy(RFC_TABLE *to, RFC_TABLE *from)
{
	if (!to || !from || !to->ithandle || !from->ithandle) return;
	ITAB *src = from->ithandle, *dst = to->ithandle;
	int n = src->leng < dst->leng ? src->leng : dst->leng;
	for (int i = 1; i <= src->fill; i++)
		memcpy(ItAppLine(dst), ItGetLine(src, i), n);
}

int RfcResizeXString(RFC_XSTRING *x, int length)
{
	x->content = realloc(x->content, length ? length : 1);
	x->length = length;
	return RFC_OK;
}

/* ---- handles ---- */

static CONN *conn_get(int handle)
{
	for (int i = 0; i < 64; i++)
		if (conns[i] && conns[i]->handle == handle) return conns[i];
	return NULL;
}

static CONN *conn_new(int server)
{
	for (int i = 0; i < 64; i++)
		if (!conns[i]) {
			conns[i] = calloc(1, sizeof(CONN));
			conns[i]->handle = next_handle++;
			conns[i]->server = server;
			return conns[i];
		}
	rfc_error(106, "RFC_ERROR_RESOURCE", "too many open connections");
	return NULL;
}

static void conn_free(CONN *c)
{
	for (int i = 0; i < 64; i++)
		if (conns[i] == c) conns[i] = NULL;
	if (c->pending && c->pending != c->current) {
		c->pending->rc = RFC_FAILURE;
		snprintf(c->pending->message, sizeof c->pending->message, "RFC server %s closed", c->program);
		c->pending->done = 1;
	}
	while (c->functions) {
		FUNC *f = c->functions;
		c->functions = f->next;
		free(f);
	}
	sap_rollback(&c->changes);
	free(c->exception);
	free(c);
	pthread_cond_broadcast(&changed);
}

/* The SAP system runs on this machine: only a loopback address reaches it. */
static int reached(const char *host)
{
	struct addrinfo *list, *a;
	int local = 0;
	if (getaddrinfo(host, NULL, NULL, &list) == 0) {
		for (a = list; a; a = a->ai_next)
			if (a->ai_family == AF_INET)
				local |= (ntohl(((struct sockaddr_in *)a->ai_addr)->sin_addr.s_addr) >> 24) == 127;
			else if (a->ai_family == AF_INET6)
				local |= IN6_IS_ADDR_LOOPBACK(&((struct sockaddr_in6 *)a->ai_addr)->sin6_addr);
		freeaddrinfo(list);
	}
	if (!local) rfc_error(102, "RFC_ERROR_COMMUNICATION", "partner '%s' not reached", host);
	return local;
}

/* ---- client ---- */

static void option(const char *options, const char *key, char *value, int size)
{
	char copy[1024], *save, *tok;
	snprintf(copy, sizeof copy, "%s", options);
	value[0] = 0;
	for (tok = strtok_r(copy, " ", &save); tok; tok = strtok_r(NULL, " ", &save)) {
		char *eq = strchr(tok, '=');
		if (eq && eq - tok == (int)strlen(key) && !strncasecmp(tok, key, eq - tok))
			snprintf(value, size, "%s", eq + 1);
	}
}

int RfcOpenEx(const char *options, RFC_ERROR_INFO_EX *error)
{
	char host[101], sysnr[3], client[4], user[13], password[41], lang[3];
	int handle = 0;
	option(options, "ASHOST", host, sizeof host);
	if (!host[0]) option(options, "MSHOST", host, sizeof host);
	option(options, "SYSNR", sysnr, sizeof sysnr);
	option(options, "CLIENT", client, sizeof client);
	option(options, "USER", user, sizeof user);
	option(options, "PASSWD", password, sizeof password);
	option(options, "LANG", lang, sizeof lang);
	pthread_mutex_lock(&lock);
	if (sap_load() == 0 && reached(host)) {
		CONN *c = NULL;
		if (sysnr[0] && strcmp(sysnr, sap.sysnr))
			rfc_error(102, "RFC_ERROR_COMMUNICATION", "no instance %s on '%s'", sysnr, host);
		else if (sap_logon(client, user, password) == 0 && (c = conn_new(0))) {
			snprintf(c->host, sizeof c->host, "%s", host);
			snprintf(c->client, sizeof c->client, "%s", client);
			for (int i = 0; user[i]; i++) c->user[i] = toupper((unsigned char)user[i]);
			snprintf(c->lang, sizeof c->lang, "%s", lang);
			handle = c->handle;
		}
	}
	pthread_mutex_unlock(&lock);
	if (!handle && error) *error = last_error;
	return handle;
}

#define SET(field, value) memcpy(a->field, value, strnlen(value, sizeof a->field))

int RfcGetAttributes(int handle, RFC_ATTRIBUTES *a)
{
	pthread_mutex_lock(&lock);
	CONN *c = conn_get(handle);
	if (c) {
		memset(a, 0, sizeof *a);
		gethostname(a->own_host, sizeof a->own_host - 1);
		SET(partner_host, c->host); SET(systnr, sap.sysnr); SET(sysid, sap.sid);
		SET(client, c->client); SET(user, c->user); SET(language, c->lang); SET(ISO_language, c->lang);
		SET(own_codepage, sap.codepage); SET(partner_codepage, sap.codepage);
		SET(real_partner_codepage, sap.codepage); SET(rfc_role, "C"); SET(own_type, "E");
		SET(partner_type, "3"); SET(partner_rel, sap.release); SET(kernel_rel, sap.release);
	}
	pthread_mutex_unlock(&lock);
	if (!c) rfc_error(101, "RFC_ERROR_PROGRAM", "invalid handle %d", handle);
	return c ? RFC_OK : RFC_FAILURE;
}

int RfcClose(int handle)
{
	pthread_mutex_lock(&lock);
	CONN *c = conn_get(handle);
	if (c) conn_free(c);
	pthread_mutex_unlock(&lock);
	return RFC_OK;
}

static CONN *server_of(const char *function)
{
	FUNC *f;
	for (int pass = 0; pass < 2; pass++)
		for (int i = 0; i < 64; i++)
			if (conns[i] && conns[i]->server)
				for (f = pass ? global_functions : conns[i]->functions; f; f = f->next)
					if (!strcasecmp(f->name, function)) return conns[i];
	return NULL;
}

/* Runs a call: at the registered server that installed the function, or in the SAP system. */
static int run(CALL *call)
{
	CONN *s = server_of(call->function);
	if (s) {
		int handle = s->handle;
		while ((s = conn_get(handle)) && s->pending) pthread_cond_wait(&changed, &lock);
		if (s) {
			s->pending = call;
			pthread_cond_broadcast(&changed);
			while (!call->done) pthread_cond_wait(&changed, &lock);
		} else {
			call->rc = RFC_FAILURE;
			snprintf(call->message, sizeof call->message, "RFC server closed");
		}
	} else if (sap_call(call) < 0) {
		call->rc = RFC_SYS_EXCEPTION;
		snprintf(call->message, sizeof call->message, "Function module \"%s\" not found", call->function);
	}
	if (call->rc == RFC_EXCEPTION)
		rfc_error(105, "RFC_ERROR_APPLICATION_EXCEPTION", "%s", call->exception);
	else if (call->rc != RFC_OK)
		rfc_error(104, "RFC_ERROR_SYSTEM_FAILURE", "%s", call->message);
	return call->rc;
}

static CONN *client(int handle)
{
	CONN *c = conn_get(handle);
	if (!c || c->server) rfc_error(101, "RFC_ERROR_PROGRAM", "invalid handle %d", handle);
	return c && !c->server ? c : NULL;
}

int RfcCallReceiveEx(int handle, const char *function, RFC_PARAMETER *exporting, RFC_PARAMETER *importing,
	RFC_PARAMETER *changing, RFC_TABLE *tables, char **exception)
{
	CALL call = { .function = function, .in = exporting, .out = importing, .tables = tables };
	int rc = RFC_FAILURE;
	*exception = NULL;
	pthread_mutex_lock(&lock);
	CONN *c = client(handle);
	if (c) {
		free(c->exception);
		c->exception = NULL;
		call.conn = c;
		call.changes = &c->changes;
		rc = run(&call);
		if (rc == RFC_EXCEPTION) *exception = c->exception = strdup(call.exception);
	}
	pthread_mutex_unlock(&lock);
	return rc;
}

/* Calls end with RfcCallReceiveEx: no call is left waiting for an answer. */
int RfcReceive(int handle, RFC_PARAMETER *importing, RFC_TABLE *tables, char **exception)
{
	*exception = NULL;
	rfc_error(101, "RFC_ERROR_PROGRAM", "no call waits for an answer on handle %d", handle);
	return RFC_FAILURE;
}

/* tRFC: a transaction ID runs once; the call's changes are committed when it succeeds. */
int RfcIndirectCallEx(int handle, const char *function, RFC_PARAMETER *exporting, RFC_TABLE *tables, const char *tid)
{
	char id[25];
	int rc = RFC_FAILURE;
	snprintf(id, sizeof id, "%s", tid ? tid : "");
	for (int n = strlen(id); n > 0 && id[n - 1] == ' '; ) id[--n] = 0;
	pthread_mutex_lock(&lock);
	CONN *c = client(handle);
	if (c && !id[0])
		rfc_error(101, "RFC_ERROR_PROGRAM", "no transaction ID");
	else if (c && sap_tid_known(id))
		rc = RFC_OK;
	else if (c) {
		ROW *luw = NULL;
		CALL call = { .conn = c, .function = function, .in = exporting, .tables = tables, .changes = &luw };
		rc = run(&call);
		if (rc == RFC_OK) {
			sap_commit(&luw);
			sap_tid_add(id);
		} else
			sap_rollback(&luw);
	}
	pthread_mutex_unlock(&lock);
	return rc;
}

/* ---- registered servers ---- */

int RfcAcceptExt(const char *options)
{
	char copy[1024], *save, *tok, *program = "", *gateway = "";
	int handle = 0;
	snprintf(copy, sizeof copy, "%s", options);
	for (tok = strtok_r(copy, " ", &save); tok; tok = strtok_r(NULL, " ", &save))
		if (!strcmp(tok, "-a") || !strcmp(tok, "-g")) {
			char *value = strtok_r(NULL, " ", &save);
			if (value) *(tok[1] == 'a' ? &program : &gateway) = value;
		}
	pthread_mutex_lock(&lock);
	if (!program[0])
		rfc_error(101, "RFC_ERROR_PROGRAM", "no program ID (-a)");
	else if (sap_load() == 0 && reached(gateway)) {
		CONN *s = conn_new(1);
		if (s) {
			snprintf(s->program, sizeof s->program, "%s", program);
			snprintf(s->host, sizeof s->host, "%s", gateway);
			handle = s->handle;
		}
	}
	pthread_mutex_unlock(&lock);
	return handle;
}

static int install(FUNC **list, const char *name, int (*handler)(int))
{
	FUNC *f;
	for (f = *list; f && strcasecmp(f->name, name); f = f->next);
	if (!f) {
		f = calloc(1, sizeof *f);
		snprintf(f->name, sizeof f->name, "%s", name);
		f->next = *list;
		*list = f;
	}
	f->handler = handler;
	return RFC_OK;
}

int RfcInstallFunction(const char *name, int (*handler)(int), const char *doc)
{
	pthread_mutex_lock(&lock);
	install(&global_functions, name, handler);
	pthread_mutex_unlock(&lock);
	return RFC_OK;
}

int RfcInstallFunctionExt(int handle, const char *name, int (*handler)(int), const char *doc)
{
	pthread_mutex_lock(&lock);
	CONN *s = conn_get(handle);
	int rc = s && s->server ? install(&s->functions, name, handler) : RFC_FAILURE;
	pthread_mutex_unlock(&lock);
	return rc;
}

int RfcWaitForRequest(int handle, int timeout)
{
	struct timespec until;
	CONN *s;
	int rc = RFC_RETRY;
	clock_gettime(CLOCK_REALTIME, &until);
	until.tv_sec += timeout;
	pthread_mutex_lock(&lock);
	while ((s = conn_get(handle)) && s->server && !s->pending)
		if (pthread_cond_timedwait(&changed, &lock, &until) == ETIMEDOUT) break;
	if (!s || !s->server) rc = RFC_CLOSED;
	else if (s->pending) rc = RFC_OK;
	pthread_mutex_unlock(&lock);
	return rc;
}

int RfcDispatch(int handle)
{
	CONN *s;
	FUNC *f = NULL;
	pthread_mutex_lock(&lock);
	while ((s = conn_get(handle)) && s->server && !s->pending) pthread_cond_wait(&changed, &lock);
	if (!s || !s->server) {
		pthread_mutex_unlock(&lock);
		return RFC_CLOSED;
	}
	CALL *call = s->current = s->pending;
	for (int pass = 0; pass < 2 && !f; pass++)
		for (f = pass ? global_functions : s->functions; f && strcasecmp(f->name, call->function); f = f->next);
	int (*handler)(int) = f ? f->handler : NULL;
	pthread_mutex_unlock(&lock);
	if (handler)
		handler(handle);
	else {
		call->rc = RFC_SYS_EXCEPTION;
		snprintf(call->message, sizeof call->message, "Function \"%s\" not installed", call->function);
	}
	pthread_mutex_lock(&lock);
	if ((s = conn_get(handle))) s->pending = s->current = NULL;
	call->done = 1;
	pthread_cond_broadcast(&changed);
	pthread_mutex_unlock(&lock);
	return RFC_OK;
}

static CALL *current(int handle)
{
	pthread_mutex_lock(&lock);
	CONN *s = conn_get(handle);
	CALL *call = s ? s->current : NULL;
	pthread_mutex_unlock(&lock);
	if (!call) rfc_error(101, "RFC_ERROR_PROGRAM", "no call is being served on handle %d", handle);
	return call;
}

int RfcGetData(int handle, RFC_PARAMETER *parameters, RFC_TABLE *tables)
{
	CALL *call = current(handle);
	if (!call) return RFC_FAILURE;
	for (RFC_PARAMETER *p = parameters; p && p->name; p++) par_copy(p, par_find(call->in, p->name));
	for (RFC_TABLE *t = tables; t && t->name; t++) tab_copy(t, tab_find(call->tables, t->name));
	return RFC_OK;
}

int RfcSendData(int handle, RFC_PARAMETER *parameters, RFC_TABLE *tables)
{
	CALL *call = current(handle);
	if (!call) return RFC_FAILURE;
	for (RFC_PARAMETER *p = parameters; p && p->name; p++) par_copy(par_find(call->out, p->name), p);
	for (RFC_TABLE *t = tables; t && t->name; t++) {
		RFC_TABLE *to = tab_find(call->tables, t->name);
		if (to && t->ithandle) ItFree(to->ithandle);
		tab_copy(to, t);
	}
	return RFC_OK;
}

int RfcRaise(int handle, const char *exception)
{
	CALL *call = current(handle);
	if (!call) return RFC_FAILURE;
	call->rc = RFC_EXCEPTION;
	snprintf(call->exception, sizeof call->exception, "%s", exception ? exception : "");
	return RFC_OK;
}

int RfcRaiseErrorMessage(int handle, const char *exception, RFC_TABLE *tables, const char *message)
{
	CALL *call = current(handle);
	if (!call) return RFC_FAILURE;
	call->rc = RFC_SYS_EXCEPTION;
	snprintf(call->message, sizeof call->message, "%s", message && message[0] ? message : exception);
	return RFC_OK;
}

int RfcCancelRegisterServer(const char *program, const char *gateway, const char *service, int *cancelled,
	int *status, RFC_ERROR_INFO_EX *error)
{
	*cancelled = *status = 0;
	pthread_mutex_lock(&lock);
	for (int i = 0; i < 64; i++)
		if (conns[i] && conns[i]->server && !strcmp(conns[i]->program, program)) {
			conn_free(conns[i]);
			(*cancelled)++;
		}
	pthread_mutex_unlock(&lock);
	return RFC_OK;
}
