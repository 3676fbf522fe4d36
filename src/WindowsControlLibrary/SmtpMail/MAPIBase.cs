namespace WindowsControlLibrary.SmtpMail
{
    public abstract class MAPIBase
    {
        /// <summary>
        /// Name of the pipe on which the 64-bit Simple MAPI proxy (MapiNpProxyServer_x64.exe) listens.
        /// </summary>
        public const string NamedpipeProxy = "FenvitoMapiNpProxy";

        protected MAPIBase()
        {

        }

        /// <summary>
        /// Receiver type
        /// </summary>
        public enum RcpType
        {
            /// <summary>
            /// The values are set explicitly, so reordering the members keeps the numbers
            /// unchanged.
            /// </summary>
            Originator = 0,
            TO = 1,
            CC = 2,
            BCC = 3,
            // The names under which the mail classes and the named-pipe client use the same values.
            MAPI_ORIG = Originator,
            MAPI_TO = TO,
            MAPI_CC = CC,
            MAPI_BCC = BCC,
            RcpOriginator = Originator,
            RcpTo = TO,
            RcpCC = CC,
            RcpBcc = BCC
        }
    }
}
