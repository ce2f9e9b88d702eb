/* Stands in for the native Timberline data engine that 013_source/src/dict.cs declares: the TSIO and XIO
   calls of Sage.Data.CRE.Transactional.dll, tsio_em_get_field of Sage.Data.CRE.UserExit.dll and
   strncpy_s of MSVCR70.dll (BackEnd.dll.config maps them here). Only the calls the data-file jobs make:
   data folder, open/close, definitions, field numbers, key-order reads, field values, delete, transactions.

   A data folder is plain text:
     dictionary.txt  the data files. "file|NAME|description|app|type|version" starts one; then
                     "header|description" or "record|description|key description|number of key fields"
                     start a header or record type, each followed by its fields
                     "field|NAME|description|X_TYPE|length|options" (options, comma-separated: dec=N,
                     signed, bytes=N, monthyear, monthday, custom), key fields first; "key|description|
                     FIELD,FIELD" adds an alternate key to the record type above it. Lines with # are notes.
     NAME            the data file: a row a line, "H<n>|values" for header n, "<n>|values" for a record
                     of type n; values in field order: dates yyyy-mm-dd (0000-mm-dd for month/day dates),
                     times hh:mm:ss.hh, logicals Y/N, numbers as written (12.50).
   Headers, record types and fields are numbered from 1 in dictionary order; key 0 of a record type is its
   key fields, keys 1.. its alternate keys. Status codes: 0 ok, 1 end of file, 2 invalid key, 3 duplicate
   key, 4 locked, 5 file error, 6 system error, 7 I/O error. */
#include <math.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

enum { OK, END, INVKEY, DUPKEY, LOCKED, FILEERR, SYSERR, IOERR };
enum { FIRST, LAST, NEXT, PREV, EQ, GE, GT, CUR };
#define MAXF 64
#define MAXV 128

#pragma pack(push, 1)
typedef struct { char file_name[256]; short file_num, lock_mode, read_mode, tgn; } open_def;
#pragma pack(pop)

typedef struct { char name[8], desc[26]; short type, len, dec, sgned, bytes, monthyear, monthday, custom, key, owner; char head; } Fld;
typedef struct { char desc[51], keydesc[26]; short start, count, nkey; } Part; /* a header or record type */
typedef struct { char desc[51]; short rec, n, f[15]; } Key;
typedef struct { char *line, *copy, **v; int nv; short num; char head, deleted; } Row;
typedef struct {
	char path[1024], name[256], desc[21], app[4], ver[10], type;
	int excl, readonly, tgn, dirty;
	Fld fld[512]; int nfld;
	Part head[16], rec[64]; int nhead, nrec;
	Key key[64]; int nkey;
	Row *row; int nrow;
	int cur[64];
	char buf[512][MAXV];
} File;
typedef struct { char folder[1024]; } Env;
typedef struct { int used, g, active, n; File *file[256]; int row[256]; } Group;

static File *files[MAXF];
static Group groups[32];
static char default_folder[1024];
static int last_status;
static char last_text[512];
static const char *types[] = { "X_ALPHA", "X_NUMERIC", "X_CHECKBOX", "X_DATE", "X_TIME", "X_PHONE", "X_SOCSEC", "X_RADIO", "X_LIST", "X_COMBO", "X_BINARY" };

static int err(int status, const char *fmt, ...)
{
	va_list a;
	va_start(a, fmt);
	vsnprintf(last_text, sizeof last_text, fmt, a);
	va_end(a);
	return last_status = status;
}

static int split(char *s, char **out, int max, char sep)
{
	int n = 0;
	s[strcspn(s, "\r\n")] = 0;
	while (n < max) {
		out[n++] = s;
		if (!(s = strchr(s, sep)))
			break;
		*s++ = 0;
	}
	return n;
}

static void put16(unsigned char *p, int off, int v) { short s = (short)v; memcpy(p + off, &s, 2); }
static void putstr(unsigned char *p, int off, const char *s, int size) { strncpy((char *)p + off, s, size - 1); }

/* ---- dictionary and rows ---- */

static Fld *findfld(File *f, const char *name)
{
	for (int i = 1; i <= f->nfld; i++)
		if (!strcasecmp(f->fld[i].name, name))
			return &f->fld[i];
	return NULL;
}

static int loaddict(File *f, const char *folder, const char *name)
{
	char path[1100], line[1024], *t[8];
	Part *part = NULL;
	int in = 0;
	snprintf(path, sizeof path, "%s/dictionary.txt", folder);
	FILE *in_f = fopen(path, "r");
	if (!in_f)
		return err(FILEERR, "no dictionary in %s", folder);
	while (fgets(line, sizeof line, in_f)) {
		if (line[0] == '#')
			continue;
		int n = split(line, t, 8, '|');
		if (!strcmp(t[0], "file")) {
			if (in)
				break;
			if (n >= 6 && !strcasecmp(t[1], name)) {
				in = 1;
				strncpy(f->name, t[1], 255);
				strncpy(f->desc, t[2], 20);
				strncpy(f->app, t[3], 3);
				f->type = t[4][0];
				strncpy(f->ver, t[5], 9);
			}
		} else if (!in || n < 2) {
			continue;
		} else if (!strcmp(t[0], "header") || (!strcmp(t[0], "record") && n >= 4)) {
			part = t[0][0] == 'h' ? &f->head[++f->nhead] : &f->rec[++f->nrec];
			strncpy(part->desc, t[1], 25);
			part->start = f->nfld + 1;
			if (t[0][0] == 'r') {
				strncpy(part->keydesc, t[2], 25);
				part->nkey = atoi(t[3]);
			}
		} else if (!strcmp(t[0], "field") && n >= 5 && part) {
			Fld *d = &f->fld[++f->nfld];
			strncpy(d->name, t[1], 7);
			strncpy(d->desc, t[2], 25);
			for (d->type = 0; d->type < 11 && strcmp(types[d->type], t[3]); d->type++)
				;
			d->len = atoi(t[4]);
			d->bytes = d->type == 1 ? 8 : d->len;
			d->head = part <= &f->head[15] && part >= &f->head[0];
			d->owner = d->head ? part - f->head : part - f->rec;
			d->key = !d->head && part->count < part->nkey;
			part->count++;
			for (char *o = n > 5 ? strtok(t[5], ",") : NULL; o; o = strtok(NULL, ",")) {
				if (!strncmp(o, "dec=", 4)) d->dec = atoi(o + 4);
				else if (!strncmp(o, "bytes=", 6)) d->bytes = atoi(o + 6);
				else if (!strcmp(o, "signed")) d->sgned = 1;
				else if (!strcmp(o, "monthyear")) d->monthyear = 1;
				else if (!strcmp(o, "monthday")) d->monthday = 1;
				else if (!strcmp(o, "custom")) d->custom = 1;
			}
		} else if (!strcmp(t[0], "key") && n >= 3 && f->nrec) {
			Key *k = &f->key[++f->nkey];
			char *fn[15];
			strncpy(k->desc, t[1], 50);
			k->rec = f->nrec;
			k->n = split(t[2], fn, 15, ',');
			for (int i = 0; i < k->n; i++) {
				Fld *d = findfld(f, fn[i]);
				k->f[i] = d ? d - f->fld : 0;
			}
		}
	}
	fclose(in_f);
	return in ? OK : err(FILEERR, "%s is not in the dictionary of %s", name, folder);
}

static int loadrows(File *f)
{
	char line[4096], *t[512];
	FILE *in = fopen(f->path, "r");
	if (!in)
		return err(FILEERR, "no data file %s", f->path);
	while (fgets(line, sizeof line, in)) {
		line[strcspn(line, "\r\n")] = 0;
		if (!line[0])
			continue;
		f->row = realloc(f->row, (f->nrow + 1) * sizeof(Row));
		Row *r = &f->row[f->nrow++];
		memset(r, 0, sizeof *r);
		r->line = strdup(line);
		r->copy = strdup(line);
		r->nv = split(r->copy, t, 512, '|') - 1;
		r->head = t[0][0] == 'H';
		r->num = atoi(t[0] + r->head);
		r->v = malloc((r->nv + 1) * sizeof(char *));
		memcpy(r->v, t + 1, r->nv * sizeof(char *));
	}
	fclose(in);
	return OK;
}

static int writerows(File *f)
{
	FILE *out = fopen(f->path, "w");
	if (!out)
		return err(IOERR, "cannot write %s", f->path);
	for (int i = 0; i < f->nrow; i++)
		if (!f->row[i].deleted)
			fprintf(out, "%s\n", f->row[i].line);
	fclose(out);
	f->dirty = 0;
	return OK;
}

/* ---- open and close ---- */

static int openfile(const char *folder, open_def *od, int dictonly, int xio)
{
	char path[1300];
	int slot;
	if (!folder || !folder[0])
		return err(FILEERR, "no data folder");
	if (xio && od->read_mode == 1)
		return err(FILEERR, "text mode does not apply to XIO files");
	snprintf(path, sizeof path, "%s/%s", folder, od->file_name);
	for (slot = 0; slot < MAXF; slot++)
		if (files[slot] && !strcmp(files[slot]->path, path) && (od->lock_mode == 0 || files[slot]->excl))
			return err(LOCKED, "%s is open exclusively", od->file_name);
	for (slot = 0; slot < MAXF && files[slot]; slot++)
		;
	if (slot == MAXF)
		return err(SYSERR, "too many open files");
	File *f = calloc(1, sizeof(File));
	strncpy(f->path, path, sizeof f->path - 1);
	f->excl = od->lock_mode == 0;
	f->readonly = od->read_mode == 2 || dictonly;
	f->tgn = od->tgn;
	for (int i = 0; i < 64; i++)
		f->cur[i] = -1;
	int status = loaddict(f, folder, od->file_name);
	if (status == OK && !dictonly)
		status = loadrows(f);
	if (status != OK) {
		free(f->row);
		free(f);
		return status;
	}
	files[slot] = f;
	od->file_num = slot + 1;
	return OK;
}

static File *getfile(short num)
{
	if (num < 1 || num > MAXF || !files[num - 1]) {
		err(FILEERR, "file %d is not open", num);
		return NULL;
	}
	return files[num - 1];
}

static int closefile(short num)
{
	File *f = getfile(num);
	if (!f)
		return last_status;
	for (int g = 0; g < 32; g++)
		for (int i = 0; i < groups[g].n; i++)
			if (groups[g].file[i] == f)
				groups[g].file[i] = NULL;
	for (int i = 0; i < f->nrow; i++) {
		free(f->row[i].line);
		free(f->row[i].copy);
		free(f->row[i].v);
	}
	free(f->row);
	free(f);
	files[num - 1] = NULL;
	return OK;
}

/* ---- definitions ---- */

static int getdef(short file, unsigned char *p)
{
	File *f = getfile(file);
	if (!f)
		return last_status;
	memset(p, 0, 347);
	putstr(p, 0, f->desc, 21);
	put16(p, 21, f->nhead);
	put16(p, 23, f->nrec);
	put16(p, 25, f->nkey);
	put16(p, 27, f->nfld);
	putstr(p, 29, f->app, 4);
	putstr(p, 33, f->ver, 10);
	p[43] = f->type;
	p[50] = 1;
	putstr(p, 83, f->name, 256);
	return OK;
}

static int getpartdef(short file, short num, unsigned char *p, int head)
{
	File *f = getfile(file);
	if (!f)
		return last_status;
	if (num < 1 || num > (head ? f->nhead : f->nrec))
		return err(SYSERR, "no %s %d in %s", head ? "header" : "record type", num, f->name);
	Part *d = head ? &f->head[num] : &f->rec[num];
	memset(p, 0, head ? 44 : 86);
	putstr(p, 0, d->desc, 26);
	if (head) {
		put16(p, 26, d->start);
		put16(p, 28, d->count);
		return OK;
	}
	putstr(p, 26, d->keydesc, 26);
	put16(p, 54, num);
	put16(p, 76, d->start);
	put16(p, 78, d->count);
	put16(p, 80, d->nkey);
	put16(p, 82, d->count - d->nkey);
	return OK;
}

static int getkeydef(short file, short num, unsigned char *p)
{
	File *f = getfile(file);
	if (!f)
		return last_status;
	if (num < 1 || num > f->nkey)
		return err(SYSERR, "no key %d in %s", num, f->name);
	Key *k = &f->key[num];
	memset(p, 0, 101);
	putstr(p, 0, k->desc, 51);
	for (int i = 0; i < k->n; i++)
		put16(p, 51 + 2 * i, k->f[i]);
	put16(p, 89, 1);
	put16(p, 97, k->rec);
	put16(p, 99, k->n);
	return OK;
}

static int getflddef(short file, short num, unsigned char *p)
{
	File *f = getfile(file);
	if (!f)
		return last_status;
	if (num < 1 || num > f->nfld)
		return err(SYSERR, "no field %d in %s", num, f->name);
	Fld *d = &f->fld[num];
	memset(p, 0, 130);
	putstr(p, 0, d->name, 8);
	putstr(p, 8, d->desc, 26);
	put16(p, 34, d->type);
	put16(p, 36, d->len);
	put16(p, 42, d->key);
	put16(p, 60, d->monthday ? 5 : d->len);
	put16(p, 92, d->dec);
	put16(p, 96, d->sgned);
	put16(p, 110, d->monthyear);
	put16(p, 122, d->bytes);
	put16(p, 124, d->custom);
	return OK;
}

static int fieldnum(short file, short rec, short standard, const char *name, short *num)
{
	File *f = getfile(file);
	if (!f)
		return last_status;
	Fld *d = findfld(f, name);
	if (!d || (rec > 0 && (d->head || d->owner != rec)) || (standard && d->custom))
		return err(SYSERR, "no field %s in %s", name, f->name);
	*num = d - f->fld;
	return OK;
}

/* ---- values and reads ---- */

static const char *rowval(File *f, int row, int fld)
{
	if (row < 0)
		return f->buf[fld];
	Row *r = &f->row[row];
	Part *p = f->fld[fld].head ? &f->head[f->fld[fld].owner] : &f->rec[f->fld[fld].owner];
	int i = fld - p->start;
	return i >= 0 && i < r->nv ? r->v[i] : "";
}

static double numval(Fld *d, const char *s)
{
	int a = 0, b = 0, c = 0, e = 0;
	if (d->type == 2)
		return strchr("Yy1Tt", s[0]) && s[0];
	if (d->type == 3) {
		sscanf(s, "%d-%d-%d", &a, &b, &c);
		return a * 10000.0 + b * 100 + c;
	}
	if (d->type == 4) {
		sscanf(s, "%d:%d:%d.%d", &a, &b, &c, &e);
		return a * 1000000.0 + b * 10000 + c * 100 + e;
	}
	return atof(s);
}

static int cmpval(Fld *d, const char *a, const char *b)
{
	if (d->type == 0 || d->type == 5)
		return strcmp(a, b);
	double x = numval(d, a), y = numval(d, b);
	return (x > y) - (x < y);
}

/* Compares two rows (-1: the record buffer) on the key's fields. */
static int cmprows(File *f, int nk, short *kf, int a, int b)
{
	for (int i = 0; i < nk; i++) {
		int c = cmpval(&f->fld[kf[i]], rowval(f, a, kf[i]), rowval(f, b, kf[i]));
		if (c)
			return c;
	}
	return 0;
}

static void putvalue(Fld *d, const char *s, unsigned char *x)
{
	int a = 0, b = 0, c = 0, e = 0;
	double n;
	memset(x, 0, 112);
	switch (d->type) {
	case 0: case 5: strncpy((char *)x, s, 81); break;
	case 2: put16(x, 94, (int)numval(d, s)); break;
	case 3: sscanf(s, "%d-%d-%d", &a, &b, &c); put16(x, 100, a); put16(x, 96, b); put16(x, 98, c); break;
	case 4: sscanf(s, "%d:%d:%d.%d", &a, &b, &c, &e); put16(x, 102, a); put16(x, 104, b); put16(x, 106, c); put16(x, 108, e); break;
	case 10: break;
	default: n = round(atof(s) * pow(10, d->dec)); memcpy(x + 86, &n, 8); break;
	}
}

static File *getrec(short file, short rec)
{
	File *f = getfile(file);
	if (f && (rec < 1 || rec > f->nrec)) {
		err(SYSERR, "no record type %d in %s", rec, f->name);
		return NULL;
	}
	return f;
}

static int readrec(short file, short rec, short key, int op)
{
	File *f = getrec(file, rec);
	short kf[15];
	int nk, best = -1, cur;
	if (!f)
		return last_status;
	if (key == 0) {
		nk = f->rec[rec].nkey;
		for (int i = 0; i < nk; i++)
			kf[i] = f->rec[rec].start + i;
	} else if (key > 0 && key <= f->nkey && f->key[key].rec == rec) {
		nk = f->key[key].n;
		memcpy(kf, f->key[key].f, sizeof kf);
	} else {
		return err(INVKEY, "key %d is not a key of %s", key, f->rec[rec].desc);
	}
	cur = f->cur[rec];
	if (op == NEXT && cur < 0) op = FIRST;
	if (op == PREV && cur < 0) op = LAST;
	for (int i = 0; i < f->nrow; i++) {
		Row *r = &f->row[i];
		if (r->head || r->deleted || r->num != rec)
			continue;
		int c = cmprows(f, nk, kf, i, -1);
		if (c == 0 && (op == NEXT || op == PREV))
			c = i - cur;
		int order = best < 0 ? 0 : cmprows(f, nk, kf, i, best);
		if (order == 0 && best >= 0)
			order = i - best;
		int want = op == FIRST || (op == NEXT && c > 0) || (op == EQ && c == 0) || (op == GE && c >= 0) || (op == GT && c > 0);
		if ((want && (best < 0 || order < 0)) || ((op == LAST || (op == PREV && c < 0)) && (best < 0 || order > 0)) || (op == CUR && i == cur))
			best = i;
	}
	if (best < 0)
		return op == EQ || op == CUR ? err(INVKEY, "no such %s record", f->rec[rec].desc) : err(END, "end of %s", f->name);
	f->cur[rec] = best;
	for (int i = 0; i < f->rec[rec].count; i++)
		strncpy(f->buf[f->rec[rec].start + i], rowval(f, best, f->rec[rec].start + i), MAXV - 1);
	return OK;
}

static int initrec(short file, short rec)
{
	File *f = getrec(file, rec);
	if (!f)
		return last_status;
	f->cur[rec] = -1;
	for (int i = 0; i < f->rec[rec].count; i++)
		f->buf[f->rec[rec].start + i][0] = 0;
	return OK;
}

static int readhead(short file, short head)
{
	File *f = getfile(file);
	if (!f)
		return last_status;
	if (head < 1 || head > f->nhead)
		return err(SYSERR, "no header %d in %s", head, f->name);
	int row = -1;
	for (int i = 0; i < f->nrow; i++)
		if (f->row[i].head && f->row[i].num == head)
			row = i;
	for (int i = 0; i < f->head[head].count; i++) {
		int fld = f->head[head].start + i;
		strncpy(f->buf[fld], row < 0 ? "" : rowval(f, row, fld), MAXV - 1);
	}
	return OK;
}

static int getfield(short file, short rec, short fld, unsigned char *x, short *type)
{
	File *f = getfile(file);
	if (!f)
		return last_status;
	if (fld < 1 || fld > f->nfld || f->fld[fld].owner != rec)
		return err(SYSERR, "field %d is not a field of %d in %s", fld, rec, f->name);
	putvalue(&f->fld[fld], f->buf[fld], x);
	if (type)
		*type = f->fld[fld].type;
	return OK;
}

/* ---- delete and transactions ---- */

static Group *group(int g, int create)
{
	Group *free_g = NULL;
	for (int i = 0; i < 32; i++) {
		if (groups[i].used && groups[i].g == g)
			return &groups[i];
		if (!groups[i].used && !free_g)
			free_g = &groups[i];
	}
	if (!create || !free_g)
		return NULL;
	memset(free_g, 0, sizeof *free_g);
	free_g->used = 1;
	free_g->g = g;
	return free_g;
}

static int delrec(short file, short rec)
{
	File *f = getrec(file, rec);
	if (!f)
		return last_status;
	if (f->readonly)
		return err(FILEERR, "%s is open read only", f->name);
	int cur = f->cur[rec];
	if (cur < 0 || f->row[cur].deleted)
		return err(INVKEY, "no current %s record", f->rec[rec].desc);
	f->row[cur].deleted = 1;
	Group *g = group(f->tgn, 0);
	if (!g || !g->active)
		return writerows(f);
	if (g->n == 256)
		return err(SYSERR, "transaction too large");
	g->file[g->n] = f;
	g->row[g->n++] = cur;
	f->dirty = 1;
	return OK;
}

static int endtrans(short tgn, int commit)
{
	Group *g = group(tgn, 0);
	int status = OK;
	if (!g || !g->active)
		return err(SYSERR, "transaction group %d is not in a transaction", tgn);
	for (int i = g->n - 1; i >= 0; i--) {
		File *f = g->file[i];
		if (!f)
			continue;
		if (!commit)
			f->row[g->row[i]].deleted = 0;
		else if (f->dirty && status == OK)
			status = writerows(f);
		f->dirty = 0;
	}
	g->active = g->n = 0;
	return status;
}

static int starttrans(short tgn)
{
	Group *g = group(tgn, 1);
	if (!g)
		return err(SYSERR, "too many transaction groups");
	if (g->active)
		return err(SYSERR, "transaction group %d is already in a transaction", tgn);
	g->active = 1;
	return OK;
}

/* ---- the exports ---- */

#define ENV(df) if (!df) return err(SYSERR, "no data folder handle")

int strncpy_s(char *dst, unsigned size, const char *src, unsigned count)
{
	unsigned n = strlen(src) < count ? strlen(src) : count;
	if (n >= size)
		n = size - 1;
	memcpy(dst, src, n);
	dst[n] = 0;
	return 0;
}

int tsio_last_error(void) { return last_status; }
const char *tsio_last_error_text(void) { return last_text; }

int exi_create(void **handle, unsigned char exclusive)
{
	*handle = calloc(1, sizeof(Env));
	return *handle ? OK : err(SYSERR, "out of memory");
}

int exi_sddefault(void *df, const char *folder, short mode, unsigned char upgrade)
{
	char path[1100];
	snprintf(path, sizeof path, "%s/dictionary.txt", folder);
	ENV(df);
	FILE *test = fopen(path, "r");
	if (!test)
		return err(FILEERR, "%s is not a data folder", folder);
	fclose(test);
	strncpy(((Env *)df)->folder, folder, 1023);
	strncpy(default_folder, folder, 1023);
	return OK;
}

short tsio_open_file(open_def *od) { return openfile(default_folder, od, 0, 0); }
short tsio_open_dictionary(open_def *od) { return openfile(default_folder, od, 1, 0); }
int exi_open_file(void *df, open_def *od) { ENV(df); return openfile(((Env *)df)->folder, od, 0, 1); }
int exi_open_dictionary(void *df, open_def *od) { ENV(df); return openfile(((Env *)df)->folder, od, 1, 1); }
short tsio_cls_file(short file) { return closefile(file); }
int exi_cls_file(void *df, short file) { ENV(df); return closefile(file); }

static int sized(int size, int need) { return size < need ? err(SYSERR, "definition buffer of %d bytes, %d needed", size, need) : OK; }
short tsio_get_def(short file, unsigned char *p, short size) { return sized(size, 347) ? last_status : getdef(file, p); }
short tsio_get_head_def(short file, short num, unsigned char *p, short size) { return sized(size, 44) ? last_status : getpartdef(file, num, p, 1); }
short tsio_get_rec_def(short file, short num, unsigned char *p, short size) { return sized(size, 86) ? last_status : getpartdef(file, num, p, 0); }
short tsio_get_key_def(short file, short num, unsigned char *p, short size) { return sized(size, 101) ? last_status : getkeydef(file, num, p); }
short tsio_get_fld_def(short file, short num, unsigned char *p, short size) { return sized(size, 130) ? last_status : getflddef(file, num, p); }
int exi_get_def(void *df, short file, unsigned char *p) { ENV(df); return getdef(file, p); }
int exi_get_head_def(void *df, short file, short num, unsigned char *p) { ENV(df); return getpartdef(file, num, p, 1); }
int exi_get_rec_def(void *df, short file, short num, unsigned char *p) { ENV(df); return getpartdef(file, num, p, 0); }
int exi_get_key_def(void *df, short file, short num, unsigned char *p) { ENV(df); return getkeydef(file, num, p); }
int tsio_em_get_field(void *df, short file, short num, unsigned char *p, unsigned char standard) { ENV(df); return getflddef(file, num, p); }
short tsio_num(short file, short rec, short standard, const char *name, short *num) { return fieldnum(file, rec, standard, name, num); }
int exi_num(void *df, short file, short rec, short standard, const char *name, short *num) { ENV(df); return fieldnum(file, rec, standard, name, num); }

short tsio_rd_first(short file, short rec, short key, short lock) { return readrec(file, rec, key, FIRST); }
short tsio_rd_next(short file, short rec, short key, short lock) { return readrec(file, rec, key, NEXT); }
short tsio_rd_previous(short file, short rec, short key, short lock) { return readrec(file, rec, key, PREV); }
short tsio_rd_record(short file, short rec, short key, short lock) { return readrec(file, rec, key, EQ); }
short tsio_rd_ge(short file, short rec, short key, short lock) { return readrec(file, rec, key, GE); }
short tsio_rd_gt(short file, short rec, short key, short lock) { return readrec(file, rec, key, GT); }
short tsio_rd_current(short file, short rec, short key, short lock) { return readrec(file, rec, key, CUR); }
int exi_rd_first(void *df, short file, short rec, short key, unsigned char lock) { ENV(df); return readrec(file, rec, key, FIRST); }
int exi_rd_last(void *df, short file, short rec, short key, unsigned char lock) { ENV(df); return readrec(file, rec, key, LAST); }
int exi_rd_next(void *df, short file, short rec, short key, unsigned char lock) { ENV(df); return readrec(file, rec, key, NEXT); }
int exi_rd_previous(void *df, short file, short rec, short key, unsigned char lock) { ENV(df); return readrec(file, rec, key, PREV); }
int exi_rd_record(void *df, short file, short rec, short key, unsigned char lock) { ENV(df); return readrec(file, rec, key, EQ); }
int exi_rd_ge(void *df, short file, short rec, short key, unsigned char lock) { ENV(df); return readrec(file, rec, key, GE); }
int exi_rd_gt(void *df, short file, short rec, short key, unsigned char lock) { ENV(df); return readrec(file, rec, key, GT); }
int exi_rd_current(void *df, short file, short rec, short key, unsigned char lock) { ENV(df); return readrec(file, rec, key, CUR); }
short tsio_init_record(short file, short rec) { return initrec(file, rec); }
int exi_init_record(void *df, short file, short rec) { ENV(df); return initrec(file, rec); }
short tsio_rd_header(short file, short head, short lock) { return readhead(file, head); }
int exi_rd_header(void *df, short file, short head, int lock) { ENV(df); return readhead(file, head); }
short tsio_get_field(short file, short rec, short fld, unsigned char *x, short *type) { return getfield(file, rec, fld, x, type); }
int exi_get_field(void *df, short file, short rec, short fld, unsigned char *x, short *type) { ENV(df); return getfield(file, rec, fld, x, type); }
short tsio_clear_filter(short file, short rec) { return getrec(file, rec) ? OK : last_status; }

short tsio_del_record(short file, short rec) { return delrec(file, rec); }
int exi_del_record(void *df, short file, short rec) { ENV(df); return delrec(file, rec); }
short tsio_start_transaction(unsigned char wait, short tgn) { return starttrans(tgn); }
short tsio_commit_transaction(unsigned char wait, short tgn) { return endtrans(tgn, 1); }
short tsio_rollback_transaction(unsigned char wait, short tgn) { return endtrans(tgn, 0); }
int tsio_is_in_transaction(short tgn) { Group *g = group(tgn, 0); return g && g->active; }
short tsio_remove_transaction_group(short tgn, unsigned char wait)
{
	Group *g = group(tgn, 0);
	if (g && g->active)
		endtrans(tgn, 0);
	if (g)
		g->used = 0;
	return OK;
}
int exi_ir(void *df, short tgn) { ENV(df); return starttrans(tgn); }
int exi_or(void *df, short tgn) { ENV(df); return endtrans(tgn, 1); }
int exi_ars(void *df, short tgn) { ENV(df); return endtrans(tgn, 0); }
