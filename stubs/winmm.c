/*
 * Stand-in for Windows' Winmm.dll multimedia timer on Linux.
 *
 * System.Timers.MultimediaTimer (src/Galritro/Tools/MmTimer.cs) P/Invokes timeSetEvent and
 * timeKillEvent from "Winmm.dll"; the build compiles this file into libWinmm.so beside
 * Galritro.exe, where Mono finds it. Only those two calls are here.
 *
 * timeSetEvent starts a thread that calls the callback every uDelay ms (TIME_PERIODIC) or once,
 * and returns the timer's id. timeKillEvent stops it; it may be called from inside the callback,
 * so it only marks the timer stopped and never waits for its thread.
 */
#include <pthread.h>
#include <stdlib.h>
#include <time.h>

#define TIME_PERIODIC 1
#define TIMERR_NOERROR 0
#define MMSYSERR_INVALPARAM 11
#define MAX_TIMERS 64

typedef void (*TimeCallback)(unsigned int id, unsigned int msg, size_t user, size_t dw1, size_t dw2);

struct timer {
    unsigned int id;
    unsigned int delay;
    int periodic;
    volatile int stopped;
    TimeCallback callback;
    size_t user;
};

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static struct timer *timers[MAX_TIMERS];
static unsigned int last_id;

static void release(struct timer *t)
{
    pthread_mutex_lock(&lock);
    for (int i = 0; i < MAX_TIMERS; i++)
        if (timers[i] == t)
            timers[i] = NULL;
    pthread_mutex_unlock(&lock);
    free(t);
}

static void *run(void *arg)
{
    struct timer *t = arg;
    struct timespec next;
    clock_gettime(CLOCK_MONOTONIC, &next);
    do {
        next.tv_nsec += (long)(t->delay % 1000) * 1000000L;
        next.tv_sec += t->delay / 1000 + next.tv_nsec / 1000000000L;
        next.tv_nsec %= 1000000000L;
        while (clock_nanosleep(CLOCK_MONOTONIC, TIMER_ABSTIME, &next, NULL) != 0)
            ;
        if (t->stopped)
            break;
        t->callback(t->id, 0, t->user, 0, 0);
    } while (t->periodic && !t->stopped);
    release(t);
    return NULL;
}

unsigned int timeSetEvent(unsigned int uDelay, unsigned int uResolution, TimeCallback lpTimeProc,
                          size_t dwUser, unsigned int fuEvent)
{
    (void)uResolution;
    struct timer *t = calloc(1, sizeof *t);
    pthread_t thread;
    unsigned int id = 0;
    int slot = -1;

    if (t == NULL || lpTimeProc == NULL) {
        free(t);
        return 0;
    }
    t->delay = uDelay;
    t->periodic = (fuEvent & TIME_PERIODIC) != 0;
    t->callback = lpTimeProc;
    t->user = dwUser;

    pthread_mutex_lock(&lock);
    for (int i = 0; i < MAX_TIMERS && slot < 0; i++)
        if (timers[i] == NULL)
            slot = i;
    if (slot >= 0) {
        if (++last_id == 0)
            ++last_id;
        t->id = id = last_id;
        timers[slot] = t;
    }
    pthread_mutex_unlock(&lock);

    if (slot < 0 || pthread_create(&thread, NULL, run, t) != 0) {
        if (slot >= 0)
            release(t);
        else
            free(t);
        return 0;
    }
    pthread_detach(thread);
    return id;
}

unsigned int timeKillEvent(unsigned int uTimerID)
{
    unsigned int result = MMSYSERR_INVALPARAM;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < MAX_TIMERS; i++)
        if (timers[i] != NULL && timers[i]->id == uTimerID && !timers[i]->stopped) {
            timers[i]->stopped = 1;
            result = TIMERR_NOERROR;
        }
    pthread_mutex_unlock(&lock);
    return result;
}
