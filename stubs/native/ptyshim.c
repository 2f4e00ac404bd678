/* LD_PRELOAD shim for Mono on Linux, not a stand-in: it gives two calls the meaning that VFD_Soft
 * relies on. Every other call goes to the C library unchanged.
 *
 * 1. System.IO.Ports on a pseudo-terminal (the socat pair that stands in for a serial cable).
 * Linux answers the modem-line ioctls TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC on a pty with ENOTTY,
 * which Mono 6.8 turns into an IOException in SerialPort.Open and in DtrEnable/RtsEnable.
 * This shim lets those four succeed on a pty, keeping the DTR/RTS lines in memory.
 *
 * 2. The Windows meaning of FIONREAD (Socket.Available) on a datagram socket. Windows answers
 * with all the bytes queued on the socket, Linux with the size of the next datagram only. The
 * Scope's Ethernet path (Scope.Monitor.cs, DoMonitor_Network_Step1) reads only when Available is more
 * than one 160-byte datagram, so under Linux it never read the drive's stream. For FIONREAD on a
 * socket of type SOCK_DGRAM the shim moves the datagrams waiting in the kernel (MSG_DONTWAIT, up
 * to the socket's SO_RCVBUF) into a queue of its own for that descriptor and answers the total of
 * their sizes. recvfrom (the call Mono's Socket.Receive and ReceiveFrom make) on that descriptor
 * takes from this queue first, one datagram per call, as the kernel would: at most the caller's
 * buffer, the rest of the datagram dropped (the full size returned with MSG_TRUNC in the flags),
 * MSG_PEEK leaving it queued, the sender's address given back. close drops the queue. Guarded by
 * one mutex.
 *
 * Build: gcc -shared -fPIC -o ptyshim.so ptyshim.c -ldl; run: LD_PRELOAD=/path/ptyshim.so mono … */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <limits.h>
#include <pthread.h>
#include <stdarg.h>
#include <stdlib.h>
#include <string.h>
#include <sys/ioctl.h>
#include <sys/socket.h>
#include <unistd.h>

#define NEXT(name) static __typeof__(name) *next_##name; \
    if (!next_##name) next_##name = (__typeof__(name) *)dlsym(RTLD_NEXT, #name)

static int modem_lines = TIOCM_DSR | TIOCM_CTS | TIOCM_CAR;

struct datagram {
    struct datagram *next;
    size_t size;
    socklen_t address_size;
    struct sockaddr_storage address;
    unsigned char data[];
};

/* The datagrams taken out of one descriptor's kernel queue, oldest first. */
struct queue {
    struct queue *next;
    int fd;
    int bytes;
    struct datagram *head, *tail;
};

static struct queue *queues;
static pthread_mutex_t queues_lock = PTHREAD_MUTEX_INITIALIZER;

static int is_datagram_socket(int fd)
{
    int type, saved = errno;
    socklen_t size = sizeof type;
    int result = getsockopt(fd, SOL_SOCKET, SO_TYPE, &type, &size) == 0 && type == SOCK_DGRAM;
    errno = saved;
    return result;
}

static struct queue **find_queue(int fd)
{
    struct queue **q = &queues;
    while (*q && (*q)->fd != fd)
        q = &(*q)->next;
    return q;
}

/* Moves what the kernel holds for fd into its queue; answers the bytes queued. */
static int queue_waiting(int fd)
{
    NEXT(recvfrom);
    static unsigned char buffer[65536];
    int saved = errno, limit;
    socklen_t size = sizeof limit;
    if (getsockopt(fd, SOL_SOCKET, SO_RCVBUF, &limit, &size) != 0)
        limit = INT_MAX;
    pthread_mutex_lock(&queues_lock);
    struct queue **found = find_queue(fd), *q = *found;
    if (!q && (q = calloc(1, sizeof *q)))
        q->fd = fd;
    while (q && q->bytes < limit) {
        struct sockaddr_storage address;
        socklen_t address_size = sizeof address;
        ssize_t n = next_recvfrom(fd, buffer, sizeof buffer, MSG_DONTWAIT, (struct sockaddr *)&address, &address_size);
        if (n < 0)
            break;
        struct datagram *d = malloc(sizeof *d + n);
        if (!d)
            break;
        d->next = NULL;
        d->size = n;
        d->address_size = address_size;
        d->address = address;
        memcpy(d->data, buffer, n);
        if (q->tail)
            q->tail->next = d;
        else
            q->head = d;
        q->tail = d;
        q->bytes += n;
    }
    int bytes = q ? q->bytes : 0;
    if (q && !*found) {
        if (q->head)
            *found = q;
        else
            free(q);
    }
    pthread_mutex_unlock(&queues_lock);
    errno = saved;
    return bytes;
}

/* The next datagram of fd's queue into buf, as the kernel gives one; -2 when fd has none queued. */
static ssize_t take_queued(int fd, void *buf, size_t len, int flags, struct sockaddr *from, socklen_t *from_size)
{
    if (!__atomic_load_n(&queues, __ATOMIC_ACQUIRE))   /* no queue at all: the usual case, without the lock */
        return -2;
    pthread_mutex_lock(&queues_lock);
    struct queue **found = find_queue(fd), *q = *found;
    if (!q) {
        pthread_mutex_unlock(&queues_lock);
        return -2;
    }
    struct datagram *d = q->head;
    size_t copied = d->size < len ? d->size : len;
    memcpy(buf, d->data, copied);
    if (from && from_size) {
        memcpy(from, &d->address, *from_size < d->address_size ? *from_size : d->address_size);
        *from_size = d->address_size;
    }
    ssize_t result = flags & MSG_TRUNC ? (ssize_t)d->size : (ssize_t)copied;
    if (!(flags & MSG_PEEK)) {
        q->bytes -= d->size;
        if (!(q->head = d->next)) {
            *found = q->next;
            free(q);
        }
        free(d);
    }
    pthread_mutex_unlock(&queues_lock);
    return result;
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*next_ioctl)(int, unsigned long, void *);
    va_list args;
    va_start(args, request);
    void *arg = va_arg(args, void *);
    va_end(args);
    if (!next_ioctl)
        next_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    if (request == FIONREAD && is_datagram_socket(fd)) {
        *(int *)arg = queue_waiting(fd);
        return 0;
    }
    int result = next_ioctl(fd, request, arg);
    if (result == -1 && (errno == ENOTTY || errno == EINVAL)) {
        switch (request) {
        case TIOCMGET: *(int *)arg = modem_lines; return 0;
        case TIOCMSET: modem_lines = *(int *)arg; return 0;
        case TIOCMBIS: modem_lines |= *(int *)arg; return 0;
        case TIOCMBIC: modem_lines &= ~*(int *)arg; return 0;
        }
    }
    return result;
}

ssize_t recvfrom(int fd, void *buf, size_t len, int flags, struct sockaddr *from, socklen_t *from_size)
{
    NEXT(recvfrom);
    ssize_t result = take_queued(fd, buf, len, flags, from, from_size);
    return result != -2 ? result : next_recvfrom(fd, buf, len, flags, from, from_size);
}

int close(int fd)
{
    NEXT(close);
    if (__atomic_load_n(&queues, __ATOMIC_ACQUIRE)) {
        pthread_mutex_lock(&queues_lock);
        struct queue **found = find_queue(fd), *q = *found;
        if (q) {
            *found = q->next;
            while (q->head) {
                struct datagram *d = q->head;
                q->head = d->next;
                free(d);
            }
            free(q);
        }
        pthread_mutex_unlock(&queues_lock);
    }
    return next_close(fd);
}
