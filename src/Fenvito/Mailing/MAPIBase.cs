/*
 * Defines the recipient roles that mail senders use to sort addresses.
 */
namespace Fenvito.Mailing
{
    public abstract class MAPIBase
    {
        protected MAPIBase() { }

        public enum RcpType
        {
            Originator = 0,
            TO = 1,
            CC = 2,
            BCC = 3
        }
    }
}
