/*
 * Contract that starts a serial search with an object, a close-notification ID and a handler.
 */
using System;

namespace WindowsControlLibrary
{
    namespace Interface
    {
        public interface ISerienSuche
        {
            void SerialSuche(object leo, System.Guid CloseNotificationID, EventHandler<CloseNotificationEventArgs> CloseNotificationHandler);
        }
    }
}
