/*
 * Adds dispose tracking and a lazily created event handler list to a NativeWindow. Dispose
 * releases the handle and drops the list once, and later calls do nothing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Valdavan.Shared
{
    internal class IxtaTiaNativeWindow : NativeWindow, IDisposable
    {
        #region Fields

        private bool isDisposed;

        private EventHandlerList events;

        #endregion

        #region Methods

        public void Dispose()
        {
            if (!IsDisposed)
            {
                ReleaseHandle();
                events = null;
                isDisposed = true;
            }
        }

        #endregion

        #region Constructors

        public IxtaTiaNativeWindow()
        {
        }

        #endregion

        #region Properties

        public bool IsDisposed {get {return isDisposed;}}
        #endregion

        #region Delegates

        /// <summary>
        /// Reading Events after Dispose creates a new, empty list.
        /// </summary>
        protected EventHandlerList Events {get {if (events == null) {events = new EventHandlerList();}return events;}}

        #endregion
    }
}
