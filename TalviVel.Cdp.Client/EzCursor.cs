using System;
using System.Windows.Forms;

namespace TalviVel.Cdp.Client
{
    /// <summary>
    /// An IDisposable utility class that sets the mouse cursor on creation
    /// and restores the prior cursor on Dispose, at the end of the using scope.
    /// </summary>
    public class EzCursor : IDisposable
    {
        private Cursor saved;

        public EzCursor(Cursor newCursor)
        {
            // The current cursor is saved before replacing it, so nested instances restore cursors
            // in reverse order.
            saved = Cursor.Current;
            Cursor.Current = newCursor;
        }

        public void Dispose()
        {
            Cursor.Current = saved;
        }
    } 

    /// <summary>
    /// An IDisposable utility class that sets mouse cursor to wait on creation.
    /// Restore to normal prior to exiting the using scope.
    /// </summary>
    public class WaitCursor : EzCursor
    {
        /// <summary>
        /// Use in a using block; the earlier cursor returns on Dispose.
        /// </summary>
        public WaitCursor() : base(Cursors.WaitCursor)
        {
        }
    }
}
