/*
 * Stand-in for the navigation program's ri.dll and for coredll's PostMessage (both Windows CE
 * DLLs, not to be had here). Built as libri.so; libcoredll.so is a link to the same library.
 *
 * ri.dll keeps one buffer of RI_DATASIZE bytes per (function, request ID): the side that writes
 * a request or a reply stores it, the other side reads it. The slots are files in one folder,
 * so that the test program and the navigation program stand-in, two processes, share them:
 * $RI_SLOTDIR, by default /tmp/ri-slots. The folder also holds "tns", the navigation
 * program's process and window handle, which RI_SetTNS records and RI_GetTNS answers.
 *
 * PostMessage(hwnd, msg, wParam, lParam) is an X ClientMessage of type _SWF_PostMessageAtom,
 * which Mono's WinForms hands to the window's WndProc as a posted message.
 */
#include <X11/Xlib.h>
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <sys/stat.h>
#include <unistd.h>

#define RI_DATASIZE 4096 /* cRI_CData.DataSize */
#define RI_VERSION 100

static const char *slot_dir(void) {
    const char *dir = getenv("RI_SLOTDIR");
    return dir && *dir ? dir : "/tmp/ri-slots";
}

static int slot_write(const char *name, int id, const void *data) {
    char path[1024], tmp[1100];
    FILE *f;
    mkdir(slot_dir(), 0777);
    snprintf(path, sizeof path, "%s/%s.%d", slot_dir(), name, id);
    snprintf(tmp, sizeof tmp, "%s.%d", path, (int)getpid());
    if (!data || !(f = fopen(tmp, "wb"))) return -1;
    if (fwrite(data, 1, RI_DATASIZE, f) != RI_DATASIZE) { fclose(f); return -1; }
    fclose(f);
    return rename(tmp, path) == 0 ? 0 : -1;
}

static int slot_read(const char *name, int id, void *data) {
    char path[1024];
    FILE *f;
    size_t n;
    snprintf(path, sizeof path, "%s/%s.%d", slot_dir(), name, id);
    if (!data || !(f = fopen(path, "rb"))) return -1;
    n = fread(data, 1, RI_DATASIZE, f);
    fclose(f);
    return n == RI_DATASIZE ? 0 : -1;
}

#define RI_SLOT(F) \
    int RI_##F##_ReadData(int id, void *data) { return slot_read(#F, id, data); } \
    int RI_##F##_WriteData(int id, const void *data) { return slot_write(#F, id, data); }

RI_SLOT(SearchAddress) RI_SLOT(LinkMercator2Map) RI_SLOT(AddStopOffPoint)
RI_SLOT(AddStopOffPoint2FavoriteList) RI_SLOT(AddStopOffPoint2PreviousDestinationList)
RI_SLOT(GetStopOffPointList) RI_SLOT(GetFavoriteList) RI_SLOT(GetPreviousDestinationList)
RI_SLOT(ClearStopOffPoint) RI_SLOT(ClearStopOffPointFromFavoriteList)
RI_SLOT(ClearStopOffPointFromPreviousDestinationList) RI_SLOT(ShowMessage)
RI_SLOT(ActualApplicationState) RI_SLOT(SystemInfo) RI_SLOT(SwitchMap)
RI_SLOT(ChangeApplicationOptions) RI_SLOT(StartGPSRecord) RI_SLOT(StopGPSRecord)
RI_SLOT(RoutePlanning) RI_SLOT(InverseGeoCoding) RI_SLOT(GPSInfo) RI_SLOT(GPSLog)
RI_SLOT(RefreshMap) RI_SLOT(NaviControls) RI_SLOT(SetMapCenter) RI_SLOT(VisibleMapRect)
RI_SLOT(RiDump) RI_SLOT(SetProfile) RI_SLOT(GetProfile) RI_SLOT(SetDayNight)
RI_SLOT(GetDayNight) RI_SLOT(StartNavigationOverBCR) RI_SLOT(CreateBuddyTracking)
RI_SLOT(SetBuddyPosition) RI_SLOT(DeleteBuddyTracking) RI_SLOT(ReRoutingOccurred)

int RI_GetDLLVersion(void) { return RI_VERSION; }

/* The navigation program's window, or 0 when none is recorded or its process is gone. */
int RI_GetTNS(void) {
    char path[1024];
    FILE *f;
    int pid = 0, hwnd = 0;
    snprintf(path, sizeof path, "%s/tns", slot_dir());
    if (!(f = fopen(path, "r"))) return 0;
    if (fscanf(f, "%d %d", &pid, &hwnd) != 2) hwnd = 0;
    fclose(f);
    return pid > 0 && kill(pid, 0) == 0 ? hwnd : 0;
}

/* Called by the navigation program with its window when it starts and with 0 when it ends. */
int RI_SetTNS(int hwnd) {
    char path[1024];
    FILE *f;
    mkdir(slot_dir(), 0777);
    snprintf(path, sizeof path, "%s/tns", slot_dir());
    if (!hwnd) return unlink(path);
    if (!(f = fopen(path, "w"))) return -1;
    fprintf(f, "%d %d\n", (int)getpid(), hwnd);
    return fclose(f);
}

static int ignore_x_error(Display *dpy, XErrorEvent *e) { (void)dpy; (void)e; return 0; }

int PostMessage(int hwnd, int msg, int wParam, int lParam) {
    static Display *dpy;
    XEvent ev = {0};
    int (*old)(Display *, XErrorEvent *);
    if (!dpy && !(dpy = XOpenDisplay(NULL))) return 0;
    ev.xclient.type = ClientMessage;
    ev.xclient.window = (Window)(unsigned int)hwnd;
    ev.xclient.message_type = XInternAtom(dpy, "_SWF_PostMessageAtom", False);
    ev.xclient.format = 32;
    ev.xclient.data.l[0] = hwnd;
    ev.xclient.data.l[1] = msg;
    ev.xclient.data.l[2] = wParam;
    ev.xclient.data.l[3] = lParam;
    /* A window that is gone must not end the caller: its BadWindow is ignored. */
    old = XSetErrorHandler(ignore_x_error);
    XSendEvent(dpy, (Window)(unsigned int)hwnd, False, NoEventMask, &ev);
    XSync(dpy, False);
    XSetErrorHandler(old);
    return 1;
}
