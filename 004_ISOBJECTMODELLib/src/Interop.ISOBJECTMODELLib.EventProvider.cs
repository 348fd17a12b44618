/*
 * Bridges a COM connection point to .NET event handlers. The constructor keeps the given object as
 * a connection-point container, and the first add_ call looks up one connection point by a fixed
 * interface id. Each added handler gets its own sink helper, advised separately, and the helper's
 * cookie and single delegate are kept in one shared list. The remove_ methods unadvise the first
 * helper holding an equal delegate and release the connection point once the list empties, so a
 * later add_ starts over. Dispose, or the finalizer, unadvises whatever is left, and every method
 * locks on the instance.
 */
namespace ISOBJECTMODELLib
{
    internal sealed partial class _IModelEvents_EventProvider : _IModelEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Set only by the constructor, and kept so the connection point can be looked up again
        /// after it has been released.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Holds sink helpers for all three events together. It is non-null exactly when
        /// m_ConnectionPoint is non-null: Init sets both, and each release path clears both.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called from the add_ methods, under the lock, whenever no connection point is held. It
        /// creates a fresh empty list, because each release path sets the list to null.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCPOut = null;
            System.Guid riid = new System.Guid(new byte[] {
                        73,
                        165,
                        47,
                        74,
                        180,
                        109,
                        211,
                        17,
                        189,
                        104,
                        0,
                        16,
                        90,
                        49,
                        133,
                        195});
            // The id is passed by ref because the interop signature of FindConnectionPoint
            // declares it that way.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out pCPOut);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pCPOut));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public void add_Notify(_IModelEvents_NotifyEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                // One helper per subscription, with only one delegate field set. The other
                // delegate fields stay null, and the remove_ methods rely on that to skip helpers
                // that belong to other events.
                _IModelEvents_SinkHelper sinkHelper = new _IModelEvents_SinkHelper();
                int pdwCookie = 0;
                // Advise hands back the cookie that Unadvise needs later. If Advise throws, the
                // helper is never added to the list, and the finally block still releases the
                // lock.
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_NotifyDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Does nothing when nothing is subscribed, because the list is then null, and does nothing
        /// when no helper matches the handler.
        /// </summary>
        public void remove_Notify(_IModelEvents_NotifyEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if ((this.m_aEventSinkHelpers != null))
                {
                    // The count is read before removal. This works because the loop breaks right
                    // after RemoveAt, so the shifted indexes are never visited.
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i = (i + 1))
                    {
                        _IModelEvents_SinkHelper sinkHelper = ((_IModelEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Delegate Equals matches the same target and method, so if a handler was
                        // added twice, each call removes only the first copy.
                        if (((sinkHelper.m_NotifyDelegate != null)
                                    && sinkHelper.m_NotifyDelegate.Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // A count of 1 means the removed helper was the last one for any
                            // event. Example: with one Notify and one BulkUpdate helper, removing
                            // Notify sees a count of 2 and keeps the connection point. Removing
                            // BulkUpdate afterwards sees a count of 1 and releases it.
                            if ((count == 1))
                            {
                                // Releasing here means the next add_ call runs Init again and
                                // finds a new connection point.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Works the same way as add_Notify, but stores the handler in the NotifyValue delegate
        /// field.
        /// </summary>
        public void add_NotifyValue(_IModelEvents_NotifyValueEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IModelEvents_SinkHelper sinkHelper = new _IModelEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_NotifyValueDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Works the same way as remove_Notify, but matches only on the NotifyValue delegate field.
        /// </summary>
        public void remove_NotifyValue(_IModelEvents_NotifyValueEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if ((this.m_aEventSinkHelpers != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i = (i + 1))
                    {
                        _IModelEvents_SinkHelper sinkHelper = ((_IModelEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((sinkHelper.m_NotifyValueDelegate != null)
                                    && sinkHelper.m_NotifyValueDelegate.Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Works the same way as add_Notify, but stores the handler in the BulkUpdate delegate
        /// field.
        /// </summary>
        public void add_BulkUpdate(_IModelEvents_BulkUpdateEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IModelEvents_SinkHelper sinkHelper = new _IModelEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
                sinkHelper.m_dwCookie = pdwCookie;
                sinkHelper.m_BulkUpdateDelegate = handler;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Works the same way as remove_Notify, but matches only on the BulkUpdate delegate field.
        /// </summary>
        public void remove_BulkUpdate(_IModelEvents_BulkUpdateEventHandler handler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if ((this.m_aEventSinkHelpers != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < count); i = (i + 1))
                    {
                        _IModelEvents_SinkHelper sinkHelper = ((_IModelEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((sinkHelper.m_BulkUpdateDelegate != null)
                                    && sinkHelper.m_BulkUpdateDelegate.Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((count == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if the object does not implement
        /// IConnectionPointContainer. No COM call is made until the first add_.
        /// </summary>
        public _IModelEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }

        /// <summary>
        /// Covers subscriptions that were never removed and an instance that was never disposed.
        /// </summary>
        ~_IModelEvents_EventProvider()
        {
            this.Dispose();
        }

        /// <summary>
        /// Detaches every sink still advised and releases the connection point; failures are
        /// dropped, as this also runs from the finalizer.
        /// </summary>
        public void Dispose()
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                // Skipped when nothing was ever subscribed or every helper was already removed.
                // Either way, the connection point is already null.
                if ((this.m_ConnectionPoint != null))
                {
                    foreach (_IModelEvents_SinkHelper sinkHelper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
            // Reached even when an exception was swallowed above, so the finalizer never runs
            // after an explicit Dispose.
            System.GC.SuppressFinalize(this);
        }
    }
}
