/*
 * Each Token takes the next number from a process-wide counter under a lock, so tokens are
 * numbered consecutively from 1.
 */
namespace WindowsControlLibrary.Base.Helper
{
    public class Token
    {
        static object thisLock = new object();

        static int globaleNr = 0;
        int _nr;

        public Token()
        {
            lock (thisLock)
            {
                _nr = ++globaleNr;
            }
        }

        public int Nr { get { return _nr; } }

        public override string ToString()
        {
            return _nr.ToString();
        }
    }
}
