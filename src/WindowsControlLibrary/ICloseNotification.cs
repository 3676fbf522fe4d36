using System;

namespace WindowsControlLibrary
{
    /// <summary>
    /// Subscribers match a notification by CloseNotificationID.
    /// </summary>
    public interface ICloseNotification
    {
        // declare the event that will notify the subscribers that the 
        // underlying object has sent a notification

        event EventHandler<CloseNotificationEventArgs> CloseNotification;
        Guid CloseNotificationID { get; set; }
    }
}
