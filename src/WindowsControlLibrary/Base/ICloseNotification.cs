/*
 * Contract for objects raising CloseNotification, identified by a settable Guid.
 */
using System;

namespace WindowsControlLibrary.Base
{
    public interface ICloseNotification
    {
        event EventHandler<CloseNotificationEventArgs> CloseNotification;
        Guid CloseNotificationID { get; set; }
    }
}
