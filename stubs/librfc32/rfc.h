/*
 * Stands in for the header of SAP's classic RFC library (librfc32): the structures that callers
 * pass, laid out as ERPConnect's declarations give them on 64-bit Linux (handles are 32-bit ints),
 * and what the library stand-in (librfc32.c) and the SAP system stand-in (sapsystem.c) share.
 */
#include <pthread.h>

typedef struct { char *name; unsigned nlen, type, leng; void *addr; } RFC_PARAMETER;
typedef struct { char *name; unsigned nlen, type, leng; void *ithandle; int itmode, newitab; } RFC_TABLE;
typedef struct { char *name; int type, length, decimals, offset; } RFC_TYPE_ELEMENT;
typedef struct { int group; char key[33]; char message[513]; } RFC_ERROR_INFO_EX;
typedef struct { int length; char *content; } RFC_XSTRING;
typedef struct {
	char dest[65], own_host[101], partner_host[101], systnr[3], sysid[9], client[4], user[13],
		language[2], trace[1], ISO_language[3], own_codepage[5], partner_codepage[5], rfc_role[1],
		own_type[1], own_rel[5], partner_type[1], partner_rel[5], kernel_rel[5], CPIC_convid[9],
		password_state[1], own_codepage_pcs[5], pcs[2], real_partner_codepage[5], progname[41],
		reserved[161];
} RFC_ATTRIBUTES;

/* An internal table: lines of leng bytes each. */
typedef struct { int leng, fill, size; char **lines; } ITAB;

enum { RFC_OK, RFC_FAILURE, RFC_EXCEPTION, RFC_SYS_EXCEPTION, RFC_CLOSED = 6, RFC_RETRY = 7 };
enum { T_CHAR, T_DATE, T_BCD, T_TIME, T_BYTE, T_ITAB, T_NUM, T_FLOAT, T_INT, T_INT2, T_INT1 };

/* A row of a table of the SAP system: one text per field. */
typedef struct ROW { struct TABLE *table; char **values; struct ROW *next; } ROW;

/* A client connection (server 0) or a registered RFC server (server 1). */
typedef struct CONN {
	int handle, server;
	char host[101], client[4], user[13], lang[3];
	ROW *changes;                      /* changes not yet committed */
	char *exception;                   /* the exception of the last call */
	char program[65];
	struct FUNC *functions;
	struct CALL *pending, *current;    /* the call waiting for the server, the one it runs */
} CONN;

/* One call of a function: the caller's parameters and tables, and its outcome. */
typedef struct CALL {
	CONN *conn;
	const char *function;
	RFC_PARAMETER *in, *out;           /* the caller's exports and imports */
	RFC_TABLE *tables;
	ROW **changes;                     /* where the call's changes go */
	int rc, done;
	char exception[64], message[256];
} CALL;

/* librfc32.c */
void rfc_error(int group, const char *key, const char *format, ...);
const char *par_get(RFC_PARAMETER *list, const char *name, char *buf, int size);
void par_put(RFC_PARAMETER *list, const char *name, const char *text);
RFC_TABLE *tab_find(RFC_TABLE *list, const char *name);
int tab_lines(RFC_TABLE *t);
const char *line_get(RFC_TABLE *t, int line, const char *field, char *buf, int size);
char *line_new(RFC_TABLE *t);
void line_put(RFC_TABLE *t, char *line, const char *field, const char *text);
int ItFree(void *t);

/* sapsystem.c */
extern struct SYSTEM { char sid[9], sysnr[3], release[5], codepage[5]; } sap;
int sap_load(void);
int sap_logon(const char *client, const char *user, const char *password);
int sap_call(CALL *c);
void sap_commit(ROW **changes);
void sap_rollback(ROW **changes);
int sap_tid_known(const char *tid);
void sap_tid_add(const char *tid);
