/*
 * Hands out a cached mail sender whose kind comes from the current user's external e-mail client
 * setting, read again on every access to Instance. Each kind is created on first request, kept in
 * its own static field and reused after that. The finalizer logs off each cached sender that
 * exists.
 */
namespace Fenvito.Mailing
{
    public sealed class MAPIFactory
    {
        /// <summary>
        /// One cached sender per client kind, created by Creator on first request and returned
        /// again on later requests for that kind.
        /// </summary>
        private static I_MAPI simpleMAPI;
        private static I_MAPI outlookMAPI;
        private static I_MAPI exchangeMAPI;

        /// <summary>
        /// Static-constructor Autoinitialization if neccessary
        /// </summary>
        static MAPIFactory()
        {            
        }
        
        /// <summary>
        /// On unload free instances.
        /// </summary>
        ~MAPIFactory()
        {            
            if (simpleMAPI != null)
            {
                simpleMAPI.Logoff();
            }

            if (outlookMAPI != null)
            {
                outlookMAPI.Logoff();
            }

            if (exchangeMAPI != null)
            {
                exchangeMAPI.Logoff();
            }
        }
        
        /// <summary>
        /// Controlls the creationand availeabity of the mapi-instances.
        /// </summary>
        private static I_MAPI Creator()
        {
            // Example: setting 4 yields the SmtpExchange sender, 3 the Outlook one, and any other
            // value except 0 the simple one. Changing the setting switches senders without
            // discarding those already created.
            switch (Benutzerverwaltung.User.Current.ExternerEMailClient)
            {
                case 0: // Kein E-Mail-Client
                    // No client is configured, so callers of Instance must handle null.
                    return null;
                case 3: // Outlook
                    if (outlookMAPI == null)
                    {
                        outlookMAPI = new OutlookMAPI();
                    }
                    return outlookMAPI;
                case 4: // Exchange
                    if (exchangeMAPI == null)
                    {
                        exchangeMAPI = new SmtpExchange();
                    }
                    return exchangeMAPI;
                default: // Simple MAPI
                    if (simpleMAPI == null)
                    {
                        simpleMAPI = new SimpleMAPI();
                    }
                    return simpleMAPI;
            }
        }

        public static I_MAPI Instance
        {
            get { return Creator(); }
        }
    }
}
