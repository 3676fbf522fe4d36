namespace WindowsControlLibrary.SmtpMail
{
    public abstract class MAPIBase
    {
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
            BCC = 3
        }
    }
}
