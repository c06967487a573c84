/*
 * Stands in for an SAP system, which is not to be had here: the host behind the librfc32 stand-in
 * (librfc32.c). Its users, the interfaces of its function modules and its tables are read from
 * sapsystem.txt beside librfc32.so; the modules below compute each answer from the call's input
 * and those tables. A connection's changes stay its own until BAPI_TRANSACTION_COMMIT (or are
 * dropped by BAPI_TRANSACTION_ROLLBACK and at close); a tRFC commits its own, once per
 * transaction ID. Everything is kept in memory: the data file is never written.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <libgen.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>
#include "rfc.h"

typedef struct FIELD { char name[31], type[2], text[61]; int length; } FIELD;
typedef struct TABLE { char name[31]; int count; FIELD fields[32]; ROW *rows; struct TABLE *next; } TABLE;
typedef struct RECORD { char **f; int n; struct RECORD *next; } RECORD;

struct SYSTEM sap;
static int loaded;
static RECORD *users, *functions, *params, *tids;
static TABLE *tables;

static char *text(RECORD *r, int i) { return i < r->n ? r->f[i] : ""; }

static RECORD *record(RECORD **list, char **f, int n)
{
	RECORD *r = calloc(1, sizeof *r), **end = list;
	r->f = calloc(n ? n : 1, sizeof(char *));
	for (r->n = 0; r->n < n; r->n++) r->f[r->n] = strdup(f[r->n]);
	while (*end) end = &(*end)->next;
	return *end = r;
}

static TABLE *table_find(const char *name)
{
	TABLE *t;
	for (t = tables; t && strcasecmp(t->name, name); t = t->next);
	return t;
}

static void append(ROW **list, ROW *row)
{
	while (*list) list = &(*list)->next;
	row->next = NULL;
	*list = row;
}

static ROW *row_new(TABLE *t, char **values, int n)
{
	ROW *r = calloc(1, sizeof *r);
	r->table = t;
	r->values = calloc(t->count, sizeof(char *));
	for (int i = 0; i < t->count; i++) r->values[i] = strdup(i < n ? values[i] : "");
	return r;
}

/* Reads sapsystem.txt beside this library once. */
int sap_load(void)
{
	Dl_info info;
	char path[4096], line[4096], *f[40];
	if (loaded) return 0;
	dladdr((void *)sap_load, &info);
	snprintf(path, sizeof path, "%s", info.dli_fname);
	snprintf(line, sizeof line, "%s/sapsystem.txt", dirname(path));
	FILE *in = fopen(line, "r");
	if (!in) {
		rfc_error(102, "RFC_ERROR_COMMUNICATION", "SAP system data %s not readable", line);
		return -1;
	}
	while (fgets(line, sizeof line, in)) {
		char *rest = line;
		int n = 0;
		line[strcspn(line, "\r\n")] = 0;
		if (!line[0] || line[0] == '#') continue;
		while (rest && n < 40) f[n++] = strsep(&rest, "|");
		if (!strcmp(f[0], "SYSTEM") && n >= 5) {
			snprintf(sap.sid, sizeof sap.sid, "%s", f[1]);
			snprintf(sap.sysnr, sizeof sap.sysnr, "%s", f[2]);
			snprintf(sap.release, sizeof sap.release, "%s", f[3]);
			snprintf(sap.codepage, sizeof sap.codepage, "%s", f[4]);
		} else if (!strcmp(f[0], "USER"))
			record(&users, f + 1, n - 1);
		else if (!strcmp(f[0], "FUNCTION"))
			record(&functions, f + 1, n - 1);
		else if (!strcmp(f[0], "PARAM"))
			record(&params, f + 1, n - 1);
		else if (!strcmp(f[0], "TABLE") && n >= 2) {
			TABLE *t = calloc(1, sizeof *t), **end = &tables;
			snprintf(t->name, sizeof t->name, "%s", f[1]);
			while (*end) end = &(*end)->next;
			*end = t;
		} else if (!strcmp(f[0], "FIELD") && n >= 6 && table_find(f[1]) && table_find(f[1])->count < 32) {
			TABLE *t = table_find(f[1]);
			FIELD *d = &t->fields[t->count++];
			snprintf(d->name, sizeof d->name, "%s", f[2]);
			snprintf(d->type, sizeof d->type, "%s", f[3]);
			d->length = atoi(f[4]);
			snprintf(d->text, sizeof d->text, "%s", f[5]);
		} else if (!strcmp(f[0], "ROW") && n >= 2 && table_find(f[1]))
			append(&table_find(f[1])->rows, row_new(table_find(f[1]), f + 2, n - 2));
	}
	fclose(in);
	loaded = 1;
	return 0;
}

int sap_logon(const char *client, const char *user, const char *password)
{
	for (RECORD *u = users; u; u = u->next)
		if (!strcmp(text(u, 0), client) && !strcasecmp(text(u, 1), user) && !strcmp(text(u, 2), password))
			return 0;
	rfc_error(103, "RFC_ERROR_LOGON_FAILURE", "Name or password is incorrect (client %s, user %s)", client, user);
	return -1;
}

void sap_commit(ROW **changes)
{
	while (*changes) {
		ROW *r = *changes;
		*changes = r->next;
		append(&r->table->rows, r);
	}
}

void sap_rollback(ROW **changes)
{
	while (*changes) {
		ROW *r = *changes;
		*changes = r->next;
		for (int i = 0; i < r->table->count; i++) free(r->values[i]);
		free(r->values);
		free(r);
	}
}

int sap_tid_known(const char *tid)
{
	for (RECORD *t = tids; t; t = t->next)
		if (!strcmp(text(t, 0), tid)) return 1;
	return 0;
}

void sap_tid_add(const char *tid)
{
	char *f[] = { (char *)tid };
	record(&tids, f, 1);
}

/* The rows of a table as the call sees them: the committed ones, then its own changes. */
static ROW *row_next(CALL *c, TABLE *t, ROW *r, int *own)
{
	r = r ? r->next : t->rows;
	if (!r && !*own) {
		*own = 1;
		r = *c->changes;
	}
	while (r && r->table != t) r = r->next;
	return r;
}

static void raise_exception(CALL *c, const char *exception)
{
	c->rc = RFC_EXCEPTION;
	snprintf(c->exception, sizeof c->exception, "%s", exception);
}

static void stfc_connection(CALL *c)
{
	char request[256], resp[256];
	time_t now = time(NULL);
	struct tm tm;
	localtime_r(&now, &tm);
	par_put(c->out, "ECHOTEXT", par_get(c->in, "REQUTEXT", request, sizeof request));
	snprintf(resp, sizeof resp, "System %s release %s, client %s, user %s, language %s, %04d-%02d-%02d %02d:%02d:%02d",
		sap.sid, sap.release, c->conn->client, c->conn->user, c->conn->lang,
		tm.tm_year + 1900, tm.tm_mon + 1, tm.tm_mday, tm.tm_hour, tm.tm_min, tm.tm_sec);
	par_put(c->out, "RESPTEXT", resp);
}

static void get_function_interface(CALL *c)
{
	char name[31], number[16];
	RFC_TABLE *t = tab_find(c->tables, "PARAMS");
	RECORD *f;
	int position = 0;
	par_get(c->in, "FUNCNAME", name, sizeof name);
	for (f = functions; f && strcasecmp(text(f, 0), name); f = f->next);
	if (!f) {
		raise_exception(c, "FU_NOT_FOUND");
		return;
	}
	for (RECORD *p = params; p; p = p->next) {
		if (strcasecmp(text(p, 0), name)) continue;
		char *line = line_new(t);
		line_put(t, line, "PARAMCLASS", text(p, 1));
		line_put(t, line, "PARAMETER", text(p, 2));
		line_put(t, line, "EXID", text(p, 3));
		line_put(t, line, "INTLENGTH", text(p, 4));
		line_put(t, line, "DECIMALS", text(p, 5));
		line_put(t, line, "TABNAME", text(p, 6));
		line_put(t, line, "OPTIONAL", text(p, 7));
		line_put(t, line, "PARAMTEXT", text(p, 8));
		snprintf(number, sizeof number, "%d", ++position);
		line_put(t, line, "POSITION", number);
	}
}

/* WHERE conditions of RFC_READ_TABLE: field operator 'value', joined by AND. */
static int matches(TABLE *t, ROW *r, const char *where, int *valid)
{
	char copy[4096], *p = copy, *tok[3];
	int ok = 1;
	snprintf(copy, sizeof copy, "%s", where);
	for (;;) {
		for (int i = 0; i < 3; i++) {
			while (*p == ' ') p++;
			tok[i] = p;
			if (*p == '\'') {
				tok[i] = ++p;
				while (*p && *p != '\'') p++;
			} else
				while (*p && *p != ' ') p++;
			if (*p) *p++ = 0;
		}
		if (!tok[0][0]) return ok;
		int field = -1;
		for (int i = 0; i < t->count; i++)
			if (!strcasecmp(t->fields[i].name, tok[0])) field = i;
		const char *op = tok[1];
		if (field < 0) {
			*valid = 0;
			return 0;
		}
		int d = strcmp(r->values[field], tok[2]);
		if (!strcmp(op, "=") || !strcasecmp(op, "EQ")) ok &= d == 0;
		else if (!strcmp(op, "<>") || !strcasecmp(op, "NE")) ok &= d != 0;
		else if (!strcmp(op, "<") || !strcasecmp(op, "LT")) ok &= d < 0;
		else if (!strcmp(op, ">") || !strcasecmp(op, "GT")) ok &= d > 0;
		else if (!strcmp(op, "<=") || !strcasecmp(op, "LE")) ok &= d <= 0;
		else if (!strcmp(op, ">=") || !strcasecmp(op, "GE")) ok &= d >= 0;
		else {
			*valid = 0;
			return 0;
		}
		while (*p == ' ') p++;
		if (!*p) return ok;
		if (strncasecmp(p, "AND ", 4)) {
			*valid = 0;
			return 0;
		}
		p += 4;
	}
}

static void read_table(CALL *c)
{
	char name[31], delimiter[2], where[4096] = "", buf[600], number[16];
	RFC_TABLE *options = tab_find(c->tables, "OPTIONS"), *fields = tab_find(c->tables, "FIELDS"),
		*data = tab_find(c->tables, "DATA");
	int chosen[32], count = 0, valid = 1, own = 0;
	TABLE *t = table_find(par_get(c->in, "QUERY_TABLE", name, sizeof name));
	if (!t) {
		raise_exception(c, "TABLE_NOT_AVAILABLE");
		return;
	}
	par_get(c->in, "DELIMITER", delimiter, sizeof delimiter);
	for (int i = 1; i <= tab_lines(options); i++) {
		strncat(where, line_get(options, i, "TEXT", buf, sizeof buf), sizeof where - strlen(where) - 2);
		strcat(where, " ");
	}
	for (int i = 1; i <= tab_lines(fields) && count < 32; i++) {
		int found = -1;
		line_get(fields, i, "FIELDNAME", buf, sizeof buf);
		for (int j = 0; j < t->count; j++)
			if (!strcasecmp(t->fields[j].name, buf)) found = j;
		if (found < 0) {
			raise_exception(c, "FIELD_NOT_VALID");
			return;
		}
		chosen[count++] = found;
	}
	if (!count)
		for (count = 0; count < t->count; count++) chosen[count] = count;
	if (fields) ItFree(fields->ithandle);
	for (int i = 0, offset = 0; i < count; i++) {
		FIELD *d = &t->fields[chosen[i]];
		char *line = line_new(fields);
		line_put(fields, line, "FIELDNAME", d->name);
		snprintf(number, sizeof number, "%d", offset);
		line_put(fields, line, "OFFSET", number);
		snprintf(number, sizeof number, "%d", d->length);
		line_put(fields, line, "LENGTH", number);
		line_put(fields, line, "TYPE", d->type);
		line_put(fields, line, "FIELDTEXT", d->text);
		offset += d->length + (delimiter[0] ? 1 : 0);
	}
	for (ROW *r = row_next(c, t, NULL, &own); r; r = row_next(c, t, r, &own)) {
		char wa[4096] = "";
		if (!matches(t, r, where, &valid)) {
			if (valid) continue;
			raise_exception(c, "OPTION_NOT_VALID");
			return;
		}
		for (int i = 0; i < count; i++) {
			FIELD *d = &t->fields[chosen[i]];
			if (i && delimiter[0]) strcat(wa, delimiter);
			snprintf(wa + strlen(wa), sizeof wa - strlen(wa), "%-*.*s", d->length, d->length, r->values[chosen[i]]);
		}
		line_put(data, line_new(data), "WA", wa);
	}
}

/* Appends the LINES to a table, fields split at DELIMITER (or at their lengths); ROWS: the
 * rows the connection now sees. */
static void table_insert(CALL *c)
{
	char name[31], delimiter[2], buf[600], number[16], *values[32];
	RFC_TABLE *lines = tab_find(c->tables, "LINES");
	int rows = 0, own = 0;
	TABLE *t = table_find(par_get(c->in, "TABNAME", name, sizeof name));
	if (!t) {
		raise_exception(c, "TABLE_NOT_AVAILABLE");
		return;
	}
	par_get(c->in, "DELIMITER", delimiter, sizeof delimiter);
	for (int i = 1; i <= tab_lines(lines); i++) {
		char *rest = (char *)line_get(lines, i, "WA", buf, sizeof buf);
		int n = 0, at = 0, len = strlen(rest);
		for (; n < t->count && (delimiter[0] ? rest != NULL : at < len); n++)
			if (delimiter[0])
				values[n] = strsep(&rest, delimiter);
			else {
				values[n] = strndup(rest + at, t->fields[n].length);
				at += t->fields[n].length;
			}
		for (int j = 0; j < n; j++)
			for (int k = strlen(values[j]); k > 0 && values[j][k - 1] == ' '; ) values[j][--k] = 0;
		append(c->changes, row_new(t, values, n));
		if (!delimiter[0])
			for (int j = 0; j < n; j++) free(values[j]);
	}
	for (ROW *r = row_next(c, t, NULL, &own); r; r = row_next(c, t, r, &own)) rows++;
	snprintf(number, sizeof number, "%d", rows);
	par_put(c->out, "ROWS", number);
}

static void commit(CALL *c) { sap_commit(c->changes); }
static void rollback(CALL *c) { sap_rollback(c->changes); }

static const struct { const char *name; void (*run)(CALL *); } modules[] = {
	{ "STFC_CONNECTION", stfc_connection },
	{ "RFC_GET_FUNCTION_INTERFACE", get_function_interface },
	{ "RFC_READ_TABLE", read_table },
	{ "Z_TABLE_INSERT", table_insert },
	{ "BAPI_TRANSACTION_COMMIT", commit },
	{ "BAPI_TRANSACTION_ROLLBACK", rollback },
};

/* Runs a function module that the data file lists; -1 when the system has none of that name. */
int sap_call(CALL *c)
{
	RECORD *f;
	for (f = functions; f && strcasecmp(text(f, 0), c->function); f = f->next);
	for (unsigned i = 0; f && i < sizeof modules / sizeof *modules; i++)
		if (!strcasecmp(modules[i].name, c->function)) {
			modules[i].run(c);
			return 0;
		}
	return -1;
}
