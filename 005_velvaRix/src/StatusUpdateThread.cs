/*
 * Polls a Status object in a loop until bStop is set: each pass stamps m_LastUpdate, requests the
 * complete bus status unless paused, and then waits; at the end it sets m_bThreadFinished for the
 * owner.
 */
using System;
using System.Threading;

namespace velvaRix
{
    public class StatusUpdateThread
    {
        public Status parent;
        public bool bStop;

        public void ThreadProc()
        {
            while (bStop == false)
            {
                parent.m_LastUpdate = DateTime.Now;
                if (parent.m_bPause == false)
                    parent.GetCompleteBusStatus();

                TimeSpan span = DateTime.Now - parent.m_LastUpdate;
                // Waits in 250 ms steps until m_dwUpdateRate ms have passed since the stamp and a
                // status has arrived; bStop ends the wait early.
                while (span.TotalMilliseconds < parent.m_dwUpdateRate || parent.m_bStatusReceived == false)
                {
                    if (bStop == true)
                        break;
                    Thread.Sleep(250);
                    span = DateTime.Now - parent.m_LastUpdate;
                }
            }
            // tell parent "i'm finished"
            parent.m_bThreadFinished = true;
        }
    }
}
