// Part of the SDK and plug-in stand-ins: the real SDKs call the game back on Unity's main thread
// on a later frame; the stand-ins post their callbacks to the main thread's SynchronizationContext,
// which the engine stand-in's player loop runs once a frame.
using System;
using System.Threading;

static class MainThread
{
    public static void Post(Action callback)
    {
        SynchronizationContext.Current.Post(delegate { callback(); }, null);
    }
}
