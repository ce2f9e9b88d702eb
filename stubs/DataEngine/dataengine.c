/* Stands in for the native Timberline data engine that 013_source/src/dict.cs declares: the TSIO and XIO
   calls of Sage.Data.CRE.Transactional.dll, tsio_em_get_field of Sage.Data.CRE.UserExit.dll and
   strncpy_s of msvcr80.dll (BackEnd.dll.config maps them here). Only the calls the data-file jobs make:
   data folder, open/close, definitions, field numbers, key-order reads, field values, delete, transactions,
   record locks, header writes, choice items, row-level security definitions and file options.

   A data folder is plain text:
     dictionary.txt  the data files. "file|NAME|description|app|type|version" starts one; then
                     "header|description" or "record|description|key description|number of key fields"
                     start a header or record type, each followed by its fields
                     "field|NAME|description|X_TYPE|length|options" (options, comma-separated: dec=N,
                     signed, bytes=N, monthyear, monthday, custom), key fields first; "key|description|
                     FIELD,FIELD" adds an alternate key to the record type above it; "item|ABBR|description"
                     adds an item to the choice field above it; "secure|description|ID field|description field
                     [|enabled field|indirect file|indirect number]" a row-level security definition and "auth|
                     description|type|security file|secure number|FIELD,FIELD[|multiple,passall]" an authorization
                     definition of the record type above it. Lines with # are notes.
     NAME            the data file: a row a line, "H<n>|values" for header n, "<n>|values" for a record
                     of type n; values in field order: dates yyyy-mm-dd (0000-mm-dd for month/day dates),
                     times hh:mm:ss.hh, logicals Y/N, numbers as written (12.50).
     NAME.lck        record locks: a locked record is a byte of it locked through the handle (open file description
                     locks), at an offset made of the record type and its key values, so another handle, in this
                     process or another, is refused; a handle's locks go when it unlocks or closes.
   Headers, record types and fields are numbered from 1 in dictionary order; key 0 of a record type is its
   key fields, keys 1.. its alternate keys. Status codes: 0 ok, 1 end of file, 2 invalid key, 3 duplicate
   key, 4 locked, 5 file error, 6 system error, 7 I/O error.
   Options set on an open file are numbers switched on (n) or off (~n): a key whose number is off is refused to
   the fetches; authorization numbers are only recorded. */
#define _GNU_SOURCE
#include <fcntl.h>
#include <math.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>

enum { OK, END, INVKEY, DUPKEY, LOCKED, FILEERR, SYSERR, IOERR };
enum { FIRST, LAST, NEXT, PREV, EQ, GE, GT, CUR };
#define MAXF 64
#define MAXV 128

#pragma pack(push, 1)
typedef struct { char file_name[256]; short file_num, lock_mode, read_mode, tgn; } open_def;
#pragma pack(pop)

typedef struct { char name[8], desc[26]; short type, len, dec, sgned, bytes, monthyear, monthday, custom, key, owner, item, nitem; char head; } Fld;
typedef struct { char desc[51], keydesc[26]; short start, count, nkey; } Part; /* a header or record type */
typedef struct { char desc[51]; short rec, n, f[15]; } Key;
typedef struct { char abbr[16], desc[64]; } Item;
typedef struct { char *line, *copy, **v; int nv; short num; char head, deleted; } Row;
typedef struct {
	char path[1024], name[256], desc[21], app[4], ver[10], type;
	int excl, readonly, tgn, dirty, lockfd;
	Fld fld[512]; int nfld;
	Item item[256]; int nitem;
	unsigned char secure[16][69], auth[16][119]; int nsecure, nauth;
	signed char opt[512]; /* authorizations, then keys marked by 256 */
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
static int get16(unsigned char *p, int off) { short s; memcpy(&s, p + off, 2); return s; }
static void putstr(unsigned char *p, int off, const char *s, int size) { strncpy((char *)p + off, s, size - 1); }

/* ---- dictionary and rows ---- */

static Fld *findfld(File *f, const char *name)
{
	for (int i = 1; i <= f->nfld; i++)
		if (!strcasecmp(f->fld[i].name, name))
			return &f->fld[i];
	return NULL;
}

static short fldno(File *f, const char *name)
{
	Fld *d = findfld(f, name);
	return d ? d - f->fld : 0;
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
		} else if (!strcmp(t[0], "item") && n >= 3 && f->nfld && f->nitem < 256) {
			Fld *d = &f->fld[f->nfld];
			if (!d->nitem++)
				d->item = f->nitem;
			strncpy(f->item[f->nitem].abbr, t[1], 15);
			strncpy(f->item[f->nitem++].desc, t[2], 63);
		} else if (!strcmp(t[0], "secure") && n >= 4 && f->nrec && f->nsecure < 15) {
			unsigned char *p = f->secure[++f->nsecure];
			Fld *en = n > 4 ? findfld(f, t[4]) : NULL;
			putstr(p, 0, t[1], 51);
			put16(p, 51, f->nrec);
			put16(p, 53, n > 6);
			put16(p, 55, fldno(f, t[2]));
			put16(p, 57, en && en->head ? en->owner : 0);
			put16(p, 59, en ? en - f->fld : 0);
			put16(p, 61, fldno(f, t[3]));
			if (n > 6) {
				putstr(p, 63, t[5], 4);
				put16(p, 67, atoi(t[6]));
			}
		} else if (!strcmp(t[0], "auth") && n >= 6 && f->nrec && f->nauth < 15) {
			unsigned char *p = f->auth[++f->nauth];
			char *fn[10];
			int nf = split(t[5], fn, 10, ',');
			putstr(p, 0, t[1], 81);
			put16(p, 81, f->nrec);
			put16(p, 85, atoi(t[2]));
			putstr(p, 87, t[3], 4);
			put16(p, 91, atoi(t[4]));
			for (int i = 0; i < nf; i++)
				put16(p, 93 + 2 * i, fldno(f, fn[i]));
			put16(p, 113, nf);
			put16(p, 115, n > 6 && strstr(t[6], "multiple"));
			put16(p, 117, n > 6 && strstr(t[6], "passall"));
		}
	}
	fclose(in_f);
	return in ? OK : err(FILEERR, "%s is not in the dictionary of %s", name, folder);
}

static void setrow(Row *r, const char *line)
{
	char *t[512];
	free(r->line);
	free(r->copy);
	free(r->v);
	r->line = strdup(line);
	r->copy = strdup(line);
	r->nv = split(r->copy, t, 512, '|') - 1;
	r->head = t[0][0] == 'H';
	r->num = atoi(t[0] + r->head);
	r->v = malloc((r->nv + 1) * sizeof(char *));
	memcpy(r->v, t + 1, r->nv * sizeof(char *));
}

static Row *newrow(File *f)
{
	f->row = realloc(f->row, (f->nrow + 1) * sizeof(Row));
	memset(&f->row[f->nrow], 0, sizeof(Row));
	return &f->row[f->nrow++];
}

static int loadrows(File *f)
{
	char line[4096];
	FILE *in = fopen(f->path, "r");
	if (!in)
		return err(FILEERR, "no data file %s", f->path);
	while (fgets(line, sizeof line, in)) {
		line[strcspn(line, "\r\n")] = 0;
		if (line[0])
			setrow(newrow(f), line);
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
	if (f->lockfd > 0)
		close(f->lockfd);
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
	put16(p, 339, f->nsecure);
	put16(p, 341, f->nauth);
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
	put16(p, 118, d->nitem);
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

static int getitem(short file, short fld, short num, char *abbr, char *desc)
{
	File *f = getfile(file);
	if (!f)
		return last_status;
	if (fld < 1 || fld > f->nfld || num < 1 || num > f->fld[fld].nitem)
		return err(SYSERR, "no item %d of field %d in %s", num, fld, f->name);
	Item *i = &f->item[f->fld[fld].item + num - 1];
	strcpy(abbr, i->abbr);
	strcpy(desc, i->desc);
	return OK;
}

static int getrls(short file, short num, unsigned char *p, int auth)
{
	File *f = getfile(file);
	if (!f)
		return last_status;
	if (num < 1 || num > (auth ? f->nauth : f->nsecure))
		return err(SYSERR, "no %s definition %d in %s", auth ? "authorization" : "security", num, f->name);
	memcpy(p, auth ? f->auth[num] : f->secure[num], auth ? 119 : 69);
	return OK;
}

static int setoption(short file, int option)
{
	File *f = getfile(file);
	if (!f)
		return last_status;
	if ((option < 0 ? ~option : option) > 511)
		return err(SYSERR, "no option %d", option);
	f->opt[option < 0 ? ~option : option] = option < 0 ? -1 : 1;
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

/* Locks (type F_WRLCK) a row of the record type, or unlocks (F_UNLCK) all of them with row -1. */
static int lockrow(File *f, short rec, int row, short type)
{
	char path[1100];
	unsigned h = 5381;
	for (int i = 0; row >= 0 && i < f->rec[rec].nkey; i++) {
		const char *s = rowval(f, row, f->rec[rec].start + i);
		do
			h = h * 33 + (unsigned char)*s;
		while (*s++);
	}
	struct flock l = { .l_type = type, .l_whence = SEEK_SET, .l_start = (off_t)rec << 24 | (row < 0 ? 0 : h & 0xffffff), .l_len = row < 0 ? 1 << 24 : 1 };
	snprintf(path, sizeof path, "%s.lck", f->path);
	if (f->lockfd <= 0 && (f->lockfd = open(path, O_RDWR | O_CREAT, 0666)) < 0)
		return err(IOERR, "cannot open %s", path);
	if (fcntl(f->lockfd, F_OFD_SETLK, &l) < 0)
		return err(LOCKED, "the %s record is locked", f->rec[rec].desc);
	return OK;
}

static int readrec(short file, short rec, short key, int op, int lock)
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
	if (f->opt[256 + key] < 0)
		return err(SYSERR, "key %d of %s is not active", key, f->name);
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
	if (lock && lockrow(f, rec, best, F_WRLCK))
		return last_status;
	f->cur[rec] = best;
	for (int i = 0; i < f->rec[rec].count; i++)
		strncpy(f->buf[f->rec[rec].start + i], rowval(f, best, f->rec[rec].start + i), MAXV - 1);
	return OK;
}

static int lockrec(short file, short rec, int lock)
{
	File *f = getrec(file, rec);
	if (!f)
		return last_status;
	if (lock && f->cur[rec] < 0)
		return err(INVKEY, "no current %s record", f->rec[rec].desc);
	return lockrow(f, rec, lock ? f->cur[rec] : -1, lock ? F_WRLCK : F_UNLCK);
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

static File *gethead(short file, short head, int *row)
{
	File *f = getfile(file);
	if (f && (head < 1 || head > f->nhead)) {
		err(SYSERR, "no header %d in %s", head, f->name);
		return NULL;
	}
	*row = -1;
	for (int i = 0; f && i < f->nrow; i++)
		if (f->row[i].head && f->row[i].num == head)
			*row = i;
	return f;
}

/* Reads a header into the buffer (release: empties it). */
static int readhead(short file, short head, int release)
{
	int row;
	File *f = gethead(file, head, &row);
	if (!f)
		return last_status;
	for (int i = 0; i < f->head[head].count; i++) {
		int fld = f->head[head].start + i;
		strncpy(f->buf[fld], row < 0 || release ? "" : rowval(f, row, fld), MAXV - 1);
	}
	return OK;
}

static int wrhead(short file, short head)
{
	char line[4096];
	int row, n;
	File *f = gethead(file, head, &row);
	if (!f)
		return last_status;
	if (f->readonly)
		return err(FILEERR, "%s is open read only", f->name);
	n = snprintf(line, sizeof line, "H%d", head);
	for (int i = 0; i < f->head[head].count && n < (int)sizeof line; i++)
		n += snprintf(line + n, sizeof line - n, "|%s", f->buf[f->head[head].start + i]);
	setrow(row < 0 ? newrow(f) : &f->row[row], line);
	return writerows(f);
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

static int putfield(short file, short rec, short fld, unsigned char *x)
{
	File *f = getfile(file);
	double n;
	if (!f)
		return last_status;
	if (fld < 1 || fld > f->nfld || f->fld[fld].owner != rec)
		return err(SYSERR, "field %d is not a field of %d in %s", fld, rec, f->name);
	Fld *d = &f->fld[fld];
	char *s = f->buf[fld];
	memcpy(&n, x + 86, 8);
	switch (d->type) {
	case 0: case 5: snprintf(s, MAXV, "%.81s", (char *)x); break;
	case 2: snprintf(s, MAXV, "%c", get16(x, 94) ? 'Y' : 'N'); break;
	case 3: snprintf(s, MAXV, "%04d-%02d-%02d", get16(x, 100), get16(x, 96), get16(x, 98)); break;
	case 4: snprintf(s, MAXV, "%02d:%02d:%02d.%02d", get16(x, 102), get16(x, 104), get16(x, 106), get16(x, 108)); break;
	case 10: break;
	default: snprintf(s, MAXV, "%.*f", d->dec, n / pow(10, d->dec)); break;
	}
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
short tsio_get_item_alpha(short file, short fld, short num, char *abbr, char *desc) { return getitem(file, fld, num, abbr, desc); }
int exi_get_item_alpha(void *df, short file, short fld, short num, char *abbr, char *desc) { ENV(df); return getitem(file, fld, num, abbr, desc); }
short tsio_get_secure_def(short file, short num, unsigned char *p) { return getrls(file, num, p, 0); }
short tsio_get_auth_def(short file, short num, unsigned char *p) { return getrls(file, num, p, 1); }
int exi_get_secure_def(void *df, short file, short num, unsigned char *p, unsigned char standard) { ENV(df); return getrls(file, num, p, 0); }
int exi_get_auth_def(void *df, short file, short num, unsigned char *p, unsigned char standard) { ENV(df); return getrls(file, num, p, 1); }

short tsio_rd_first(short file, short rec, short key, short lock) { return readrec(file, rec, key, FIRST, lock); }
short tsio_rd_next(short file, short rec, short key, short lock) { return readrec(file, rec, key, NEXT, lock); }
short tsio_rd_previous(short file, short rec, short key, short lock) { return readrec(file, rec, key, PREV, lock); }
short tsio_rd_record(short file, short rec, short key, short lock) { return readrec(file, rec, key, EQ, lock); }
short tsio_rd_ge(short file, short rec, short key, short lock) { return readrec(file, rec, key, GE, lock); }
short tsio_rd_gt(short file, short rec, short key, short lock) { return readrec(file, rec, key, GT, lock); }
short tsio_rd_current(short file, short rec, short key, short lock) { return readrec(file, rec, key, CUR, lock); }
int exi_rd_first(void *df, short file, short rec, short key, unsigned char lock) { ENV(df); return readrec(file, rec, key, FIRST, lock); }
int exi_rd_last(void *df, short file, short rec, short key, unsigned char lock) { ENV(df); return readrec(file, rec, key, LAST, lock); }
int exi_rd_next(void *df, short file, short rec, short key, unsigned char lock) { ENV(df); return readrec(file, rec, key, NEXT, lock); }
int exi_rd_previous(void *df, short file, short rec, short key, unsigned char lock) { ENV(df); return readrec(file, rec, key, PREV, lock); }
int exi_rd_record(void *df, short file, short rec, short key, unsigned char lock) { ENV(df); return readrec(file, rec, key, EQ, lock); }
int exi_rd_ge(void *df, short file, short rec, short key, unsigned char lock) { ENV(df); return readrec(file, rec, key, GE, lock); }
int exi_rd_gt(void *df, short file, short rec, short key, unsigned char lock) { ENV(df); return readrec(file, rec, key, GT, lock); }
int exi_rd_current(void *df, short file, short rec, short key, unsigned char lock) { ENV(df); return readrec(file, rec, key, CUR, lock); }
short tsio_init_record(short file, short rec) { return initrec(file, rec); }
int exi_init_record(void *df, short file, short rec) { ENV(df); return initrec(file, rec); }
short tsio_rd_header(short file, short head, short lock) { return readhead(file, head, 0); }
int exi_rd_header(void *df, short file, short head, int lock) { ENV(df); return readhead(file, head, 0); }
short tsio_free_header(short file, short head) { return readhead(file, head, 1); }
int exi_free_header(void *df, short file, short head, unsigned char keep) { ENV(df); return readhead(file, head, 1); }
short tsio_wr_header(short file, short head) { return wrhead(file, head); }
short tsio_put_field(short file, short rec, short fld, unsigned char *x) { return putfield(file, rec, fld, x); }
int exi_put_field(void *df, short file, short rec, short fld, unsigned char *x) { ENV(df); return putfield(file, rec, fld, x); }
short tsio_get_field(short file, short rec, short fld, unsigned char *x, short *type) { return getfield(file, rec, fld, x, type); }
int exi_get_field(void *df, short file, short rec, short fld, unsigned char *x, short *type) { ENV(df); return getfield(file, rec, fld, x, type); }
short tsio_clear_filter(short file, short rec) { return getrec(file, rec) ? OK : last_status; }
short tsio_lock_record(short file, short rec) { return lockrec(file, rec, 1); }
int tsio_unlock_record(short file, short rec) { return lockrec(file, rec, 0); }
int exi_lock_record(void *df, short file, short rec) { ENV(df); return lockrec(file, rec, 1); }
int exi_unlock_record(void *df, short file, short rec) { ENV(df); return lockrec(file, rec, 0); }
/* Notes and file links are not read by the stand-in: freeing them frees nothing. */
short tsio_free_notes(short file) { return getfile(file) ? OK : last_status; }
short tsio_free_file_links(short file) { return getfile(file) ? OK : last_status; }
int exi_free_notes(void *df, short file) { ENV(df); return getfile(file) ? OK : last_status; }
int exi_free_file_links(void *df, short file) { ENV(df); return getfile(file) ? OK : last_status; }
int exi_set_option(void *df, short file, int option) { ENV(df); return setoption(file, option); }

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
