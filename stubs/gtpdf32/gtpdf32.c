/* Stands in for the native library gtpdf32.dll, the PDF engine under Obretec.PDFOne.PDFDocUtil.
 * Exports the functions PdfNative.cs declares and hands the work on to poppler-glib and cairo.
 * Handles are 32-bit numbers into one table, 0 meaning none; a document owns every handle made
 * for it until it is closed. Strings come and go as BSTRs the way Mono lays them out: UTF-16 text
 * after a 4-byte byte count, the block malloc'ed (Marshal.FreeBSTR frees it). */
#include <poppler.h>
#include <cairo.h>
#include <glib/gstdio.h>
#include <math.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

enum { K_DOC = 1, K_PAGE, K_RECT, K_BOOKMARK, K_DEST, K_ACTION, K_INFO };
typedef struct Doc Doc;
typedef struct { int kind; uint32_t id; } Obj;
struct Doc { Obj o; PopplerDocument *pd; char *password; GArray *owned; uint32_t *pages; int npages; uint32_t root, info; };
typedef struct { Obj o; PopplerPage *pp; int number; uint32_t crop; } Page;
typedef struct { Obj o; double left, top, right, bottom; } Rect;
typedef struct { Obj o; uint32_t page, rect, option; } Dest;
typedef struct { Obj o; int32_t type; uint32_t dest; } Act;
typedef struct { Obj o; char *title; int32_t level, index, count; uint32_t action, dest, parent, first, last, next, prev; } Mark;

/* IStream as StreamComWrapper shows it through COM: HRESULT methods after the IUnknown slots;
 * the byte counts it reports are 32-bit values, the seek position a 64-bit one. */
typedef struct IStream IStream;
typedef struct {
	void *QueryInterface, *AddRef, *Release;
	int32_t (*Read)(IStream *, void *, int32_t, int32_t *);
	int32_t (*Write)(IStream *, const void *, int32_t, int32_t *);
	int32_t (*Seek)(IStream *, int64_t, int32_t, int64_t *);
} IStreamVtbl;
struct IStream { const IStreamVtbl *v; };

/* The records DrawPage passes by pointer (Pack = 1, a bool is a 4-byte BOOL). */
#pragma pack(push, 1)
typedef struct { IStream *stream; uint32_t position, length, capacity; int32_t is_open; } StreamRecord;
typedef struct { int32_t index; double minimum, maximum; int32_t steps, enabled, visible, locked; } MetricsRecord;
#pragma pack(pop)

static Obj **slots;
static uint32_t nslots, hint;
G_LOCK_DEFINE_STATIC(table);

static void *add(Doc *d, int kind, size_t size)
{
	Obj *o = g_malloc0(size);
	G_LOCK(table);
	while (hint < nslots && slots[hint])
		hint++;
	if (hint == nslots) {
		nslots = nslots ? nslots * 2 : 64;
		slots = g_renew(Obj *, slots, nslots);
		memset(slots + hint, 0, (nslots - hint) * sizeof *slots);
	}
	slots[hint] = o;
	o->kind = kind;
	o->id = ++hint;
	G_UNLOCK(table);
	if (d)
		g_array_append_val(d->owned, o->id);
	return o;
}

static void *get(uint32_t h, int kind)
{
	Obj *o = NULL;
	G_LOCK(table);
	if (h && h <= nslots && slots[h - 1] && slots[h - 1]->kind == kind)
		o = slots[h - 1];
	G_UNLOCK(table);
	return o;
}

static void drop(uint32_t h)
{
	Obj *o;
	G_LOCK(table);
	o = slots[h - 1];
	slots[h - 1] = NULL;
	if (h - 1 < hint)
		hint = h - 1;
	G_UNLOCK(table);
	if (o->kind == K_PAGE)
		g_object_unref(((Page *)o)->pp);
	if (o->kind == K_BOOKMARK)
		g_free(((Mark *)o)->title);
	g_free(o);
}

static void unload(Doc *d)
{
	for (guint i = 0; i < d->owned->len; i++)
		drop(g_array_index(d->owned, uint32_t, i));
	g_array_set_size(d->owned, 0);
	g_clear_object(&d->pd);
	g_clear_pointer(&d->pages, g_free);
	d->npages = 0;
	d->root = d->info = 0;
}

static char *from_bstr(const void *s)
{
	return s ? g_utf16_to_utf8(s, -1, NULL, NULL, NULL) : NULL;
}

static void *to_bstr(const char *s)
{
	glong n = 0;
	gunichar2 *w = g_utf8_to_utf16(s ? s : "", -1, NULL, &n, NULL);
	uint32_t *b = malloc(4 + 2 * n + 2);
	b[0] = 2 * n;
	memcpy(b + 1, w, 2 * n + 2);
	g_free(w);
	return b + 1;
}

static uint32_t rect(Doc *d, double left, double top, double right, double bottom)
{
	/* Edges as the PDF gives them: left/top are x1/y1, right/bottom are x2/y2. */
	Rect *r = add(d, K_RECT, sizeof *r);
	r->left = left, r->top = top, r->right = right, r->bottom = bottom;
	return r->o.id;
}

static uint32_t dest(Doc *d, PopplerDest *pdst)
{
	/* Numbered as DisplayOptions: None, FitZoom (XYZ), FitAll, FitHeight (FitV), FitWidth (FitH),
	 * FitRect, FitBoundingBox, FitBoundingBoxHeight (FitBV), FitBoundingBoxWidth (FitBH). */
	static const uint32_t option[] = { 0, 1, 2, 4, 3, 5, 6, 8, 7 };
	PopplerDest *named = NULL;
	if (pdst->type == POPPLER_DEST_NAMED && !(pdst = named = poppler_document_find_dest(d->pd, pdst->named_dest)))
		return 0;
	Dest *x = add(d, K_DEST, sizeof *x);
	x->page = pdst->page_num >= 1 && pdst->page_num <= d->npages ? d->pages[pdst->page_num - 1] : 0;
	x->option = pdst->type < G_N_ELEMENTS(option) ? option[pdst->type] : 0;
	x->rect = rect(d, pdst->left, pdst->top, pdst->right, pdst->bottom);
	if (named)
		poppler_dest_free(named);
	return x->o.id;
}

static uint32_t action(Doc *d, PopplerAction *a)
{
	if (a->type == POPPLER_ACTION_NONE)
		return 0;
	Act *x = add(d, K_ACTION, sizeof *x);
	/* GoTo is 1, then GoToR, Launch, URI, Named, ... in poppler's order; 0 for unknown. */
	x->type = MAX((int)a->type - 1, 0);
	x->dest = a->type == POPPLER_ACTION_GOTO_DEST && a->goto_dest.dest ? dest(d, a->goto_dest.dest) : 0;
	return x->o.id;
}

static void marks(Doc *d, PopplerIndexIter *it, Mark *parent)
{
	Mark *prev = NULL;
	do {
		PopplerAction *a = poppler_index_iter_get_action(it);
		PopplerIndexIter *kids = poppler_index_iter_get_child(it);
		Mark *m = add(d, K_BOOKMARK, sizeof *m);
		Act *act;
		m->title = g_strdup(a->any.title);
		m->level = parent->level + 1;
		m->index = parent->count++;
		m->parent = parent->o.id;
		m->action = action(d, a);
		/* poppler reads an item's /Dest as a GoTo action; its own destination is that one. */
		act = get(m->action, K_ACTION);
		m->dest = act ? act->dest : 0;
		if (prev)
			prev->next = m->o.id, m->prev = prev->o.id;
		else
			parent->first = m->o.id;
		parent->last = m->o.id;
		if (kids) {
			marks(d, kids, m);
			poppler_index_iter_free(kids);
		}
		poppler_action_free(a);
		prev = m;
	} while (poppler_index_iter_next(it));
}

static char *uri_of(const char *path)
{
	char *full = g_canonicalize_filename(path, NULL), *uri = g_filename_to_uri(full, NULL, NULL);
	g_free(full);
	return uri;
}

/* 1 loaded, 4 password needed, 10 wrong password, 0 any other failure. Always from a file:
 * poppler 22.12 crashes on a wrong password for a document held in memory. */
static int8_t load(uint32_t h, const char *path)
{
	Doc *d = get(h, K_DOC);
	GError *err = NULL;
	char *uri = uri_of(path);
	int8_t rc = 1;
	if (!d || !uri) {
		g_free(uri);
		return 0;
	}
	unload(d);
	d->pd = poppler_document_new_from_file(uri, d->password, &err);
	g_free(uri);
	if (!d->pd) {
		rc = g_error_matches(err, POPPLER_ERROR, POPPLER_ERROR_ENCRYPTED) ? (d->password ? 10 : 4) : 0;
		g_clear_error(&err);
		return rc;
	}
	d->npages = poppler_document_get_n_pages(d->pd);
	d->pages = g_new0(uint32_t, d->npages);
	for (int i = 0; i < d->npages; i++) {
		PopplerRectangle r;
		Page *p = add(d, K_PAGE, sizeof *p);
		p->pp = poppler_document_get_page(d->pd, i);
		p->number = i + 1;
		poppler_page_get_crop_box(p->pp, &r);
		p->crop = rect(d, r.x1, r.y1, r.x2, r.y2);
		d->pages[i] = p->o.id;
	}
	Mark *root = add(d, K_BOOKMARK, sizeof *root);
	d->root = root->o.id;
	PopplerIndexIter *it = poppler_index_iter_new(d->pd);
	if (it) {
		marks(d, it, root);
		poppler_index_iter_free(it);
	}
	return rc;
}

static gboolean save(Doc *d, const char *path)
{
	char *uri = path ? uri_of(path) : NULL;
	gboolean ok = d && d->pd && uri && poppler_document_save(d->pd, uri, NULL);
	g_free(uri);
	return ok;
}

static cairo_status_t put_png(void *s, const unsigned char *data, unsigned int n)
{
	int32_t done = 0;
	return ((IStream *)s)->v->Write(s, data, n, &done) < 0 ? CAIRO_STATUS_WRITE_ERROR : CAIRO_STATUS_SUCCESS;
}

uint32_t newPDFDocument(void)
{
	Doc *d = add(NULL, K_DOC, sizeof *d);
	d->owned = g_array_new(FALSE, FALSE, sizeof(uint32_t));
	return d->o.id;
}

/* The stand-in has no licence scheme of its own: nothing is unlocked here. */
uint32_t activateLicense(const void *regName, const void *serial)
{
	return 0;
}

/* No reference is ever added, so the first release frees the document; 0 is success. */
uint32_t freePDFDocument(uint32_t *h)
{
	Doc *d = get(*h, K_DOC);
	if (!d)
		return 1;
	unload(d);
	g_array_free(d->owned, TRUE);
	g_free(d->password);
	drop(*h);
	*h = 0;
	return 0;
}

int8_t documentLoad1(uint32_t h, const void *fileName, int32_t doRepair)
{
	/* poppler rebuilds a broken cross-reference table on its own, so doRepair needs no step. */
	char *path = from_bstr(fileName);
	int8_t rc = path ? load(h, path) : 0;
	g_free(path);
	return rc;
}

int8_t documentLoad3(uint32_t h, IStream *s, int32_t doRepair)
{
	/* Copies the whole stream from its start (so a reload through the same wrapper sees it all)
	 * to a temporary file; poppler keeps that file open after it is unlinked. */
	char *tmp = NULL;
	guint8 chunk[16384];
	int32_t got = 0;
	int fd = s ? g_file_open_tmp("gtpdf32-XXXXXX.pdf", &tmp, NULL) : -1;
	if (fd < 0)
		return 0;
	s->v->Seek(s, 0, 0, NULL);
	do {
		got = 0;
		s->v->Read(s, chunk, sizeof chunk, &got);
	} while (got > 0 && write(fd, chunk, got) == got);
	close(fd);
	int8_t rc = load(h, tmp);
	g_unlink(tmp);
	g_free(tmp);
	return rc;
}

int8_t documentSave1(uint32_t h, const void *fileName, void *saveFlags)
{
	char *path = from_bstr(fileName);
	int8_t ok = save(get(h, K_DOC), path);
	g_free(path);
	return ok;
}

int8_t documentSave3(uint32_t h, IStream *s, void *saveFlags)
{
	char *tmp = NULL, *data = NULL;
	gsize n = 0;
	int32_t done = 0;
	int fd = g_file_open_tmp("gtpdf32-XXXXXX.pdf", &tmp, NULL);
	if (fd < 0)
		return 0;
	close(fd);
	int8_t ok = s && save(get(h, K_DOC), tmp) && g_file_get_contents(tmp, &data, &n, NULL) && s->v->Write(s, data, n, &done) >= 0;
	g_unlink(tmp);
	g_free(tmp);
	g_free(data);
	return ok;
}

/* Keeps the password for the next load; the permission record and AEnable change nothing here. */
int8_t documentAuthorize(uint32_t h, void *perm, const void *password, int32_t enable)
{
	Doc *d = get(h, K_DOC);
	if (!d)
		return 0;
	g_free(d->password);
	d->password = from_bstr(password);
	if (d->password && !*d->password)
		g_clear_pointer(&d->password, g_free);
	return 1;
}

int8_t documentClose(uint32_t h)
{
	Doc *d = get(h, K_DOC);
	if (!d)
		return 0;
	unload(d);
	return 1;
}

/* The handle stands for the loaded document's information dictionary. */
uint32_t getInfo1(uint32_t h)
{
	Doc *d = get(h, K_DOC);
	if (!d || !d->pd)
		return 0;
	if (!d->info)
		d->info = ((Obj *)add(d, K_INFO, sizeof(Obj)))->id;
	return d->info;
}

int32_t documentGetPageCount(uint32_t h)
{
	Doc *d = get(h, K_DOC);
	return d ? d->npages : 0;
}

/* Page numbers run from 1 to the page count, as PDFDocUtils.CheckPage passes them. */
uint32_t documentGetPage(uint32_t h, int32_t index)
{
	Doc *d = get(h, K_DOC);
	return d && index >= 1 && index <= d->npages ? d->pages[index - 1] : 0;
}

double pageGetNumber(uint32_t h)
{
	Page *p = get(h, K_PAGE);
	return p ? p->number : 0;
}

/* Draws page Index (1-based) at Minimum x Maximum dpi, turned clockwise by Steps degrees in
 * quarter turns, and writes it as PNG to the stream; Length and Capacity carry the page size. */
int8_t docRenderToImage(uint32_t h, StreamRecord *rec, MetricsRecord *m)
{
	Doc *d = get(h, K_DOC);
	Page *p = d && m->index >= 1 && m->index <= d->npages ? get(d->pages[m->index - 1], K_PAGE) : NULL;
	if (!p || !rec->stream)
		return 0;
	int turn = ((m->steps / 90) % 4 + 4) % 4;
	double sx = m->minimum / 72, sy = m->maximum / 72, w = rec->length, ht = rec->capacity;
	int ow = (int)ceil((turn & 1 ? ht : w) * sx), oh = (int)ceil((turn & 1 ? w : ht) * sy);
	cairo_surface_t *img = cairo_image_surface_create(CAIRO_FORMAT_RGB24, ow, oh);
	cairo_t *cr = cairo_create(img);
	cairo_set_source_rgb(cr, 1, 1, 1);
	cairo_paint(cr);
	cairo_translate(cr, ow / 2.0, oh / 2.0);
	cairo_scale(cr, sx, sy);
	cairo_rotate(cr, turn * G_PI / 2);
	cairo_translate(cr, -w / 2, -ht / 2);
	poppler_page_render(p->pp, cr);
	cairo_destroy(cr);
	int8_t ok = cairo_surface_write_to_png_stream(img, put_png, rec->stream) == CAIRO_STATUS_SUCCESS;
	cairo_surface_destroy(img);
	return ok;
}

double pageGetHeight(uint32_t h)
{
	Page *p = get(h, K_PAGE);
	double w = 0, ht = 0;
	if (p)
		poppler_page_get_size(p->pp, &w, &ht);
	return ht;
}

double pageGetWidth(uint32_t h)
{
	Page *p = get(h, K_PAGE);
	double w = 0, ht = 0;
	if (p)
		poppler_page_get_size(p->pp, &w, &ht);
	return w;
}

uint32_t pageGetCropBox(uint32_t h)
{
	Page *p = get(h, K_PAGE);
	return p ? p->crop : 0;
}

/* poppler-glib gives no MediaBox (only the CropBox, which lies within it): 0, none. */
uint32_t pageGetMediaBox(uint32_t h)
{
	return 0;
}

/* cairo needs no start-up or shut-down. */
void startGDIPlus(void)
{
}

void stopGDIPlus(void)
{
}

uint32_t documentGetBookmarkRoot(uint32_t h)
{
	Doc *d = get(h, K_DOC);
	return d ? d->root : 0;
}

#define GETTER(name, type, kind, T, field) \
	type name(uint32_t h) { T *x = get(h, kind); return x ? x->field : 0; }

/* The root has level 0, its children 1; the index counts from 0 among siblings. */
GETTER(bookmarkGetLevel, int32_t, K_BOOKMARK, Mark, level)
GETTER(bookmarkGetBookmarkIndex, int32_t, K_BOOKMARK, Mark, index)
GETTER(bookmarkGetAction, uint32_t, K_BOOKMARK, Mark, action)
GETTER(bookmarkGetDestination, uint32_t, K_BOOKMARK, Mark, dest)
GETTER(bookmarkGetCount, int32_t, K_BOOKMARK, Mark, count)
GETTER(bookmarkGetFirstChild, uint32_t, K_BOOKMARK, Mark, first)
GETTER(bookmarkGetLastChild, uint32_t, K_BOOKMARK, Mark, last)
GETTER(bookmarkGetParent, uint32_t, K_BOOKMARK, Mark, parent)
GETTER(bookmarkGetNext, uint32_t, K_BOOKMARK, Mark, next)
GETTER(bookmarkGetPrev, uint32_t, K_BOOKMARK, Mark, prev)
GETTER(rectGetLeft, double, K_RECT, Rect, left)
GETTER(rectGetTop, double, K_RECT, Rect, top)
GETTER(rectGetRight, double, K_RECT, Rect, right)
GETTER(rectGetBottom, double, K_RECT, Rect, bottom)
GETTER(destinationGetPage, uint32_t, K_DEST, Dest, page)
GETTER(destinationGetDisplayOption, uint32_t, K_DEST, Dest, option)
GETTER(destinationGetRect, uint32_t, K_DEST, Dest, rect)
GETTER(actionGetType, int32_t, K_ACTION, Act, type)
GETTER(actionGetDestination, uint32_t, K_ACTION, Act, dest)

void *bookmarkGetTitle(uint32_t h)
{
	Mark *m = get(h, K_BOOKMARK);
	return to_bstr(m ? m->title : NULL);
}

/* poppler-glib does not give an item's /F style flags: none. */
void *bookmarkGetFlags(uint32_t h)
{
	return NULL;
}
