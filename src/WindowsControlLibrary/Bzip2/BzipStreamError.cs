/*
 * Turns an integer status code into the text of its symbolic name, using the return codes of the
 * bzip2 library. Codes 0 to 4 report success or progress, and -1 to -9 report errors. Any other
 * value gets a shared fallback text.
 */
namespace WindowsControlLibrary.Bzip2
{
    public static class BzipStreamError
    {
        /// <summary>
        /// Switches over the private constants below. For example, -4 returns "BZ_DATA_ERROR",
        /// while 7 or -10 match no case and reach the default branch.
        /// </summary>
        public static string GetErrorText(int ErrNo)
        {
            switch (ErrNo)
            {
                case BZ_OK: { return "BZ_OK"; }
                case BZ_RUN_OK: { return "BZ_RUN_OK"; }
                case BZ_FLUSH_OK: { return "BZ_FLUSH_OK"; }
                case BZ_FINISH_OK: { return "BZ_FINISH_OK"; }
                case BZ_STREAM_END: { return "BZ_STREAM_END"; }
                case BZ_SEQUENCE_ERROR: { return "BZ_SEQUENCE_ERROR"; }
                case BZ_PARAM_ERROR: { return "BZ_PARAM_ERROR"; }
                case BZ_MEM_ERROR: { return "BZ_MEM_ERROR"; }
                case BZ_DATA_ERROR: { return "BZ_DATA_ERROR"; }
                case BZ_DATA_ERROR_MAGIC: { return "BZ_DATA_ERROR_MAGIC"; }
                case BZ_IO_ERROR: { return "BZ_IO_ERROR"; }
                case BZ_UNEXPECTED_EOF: { return "BZ_UNEXPECTED_EOF"; }
                case BZ_OUTBUFF_FULL: { return "BZ_OUTBUFF_FULL"; }
                case BZ_CONFIG_ERROR: { return "BZ_CONFIG_ERROR"; }
                default: { return "BZ_UNKOWN_ERROR"; }
            }
        }

        #region Constants

        /// <summary>
        /// Case labels need compile-time constants, and each value must stay distinct, because
        /// duplicate case labels do not compile.
        /// </summary>
        private const int BZ_OK = 0;
        private const int BZ_RUN_OK = 1;
        private const int BZ_FLUSH_OK = 2;
        private const int BZ_FINISH_OK = 3;
        private const int BZ_STREAM_END = 4;
        /// <summary>
        /// Negative codes are the error statuses; zero and positive codes above are non-error
        /// results.
        /// </summary>
        private const int BZ_SEQUENCE_ERROR = -1;
        private const int BZ_PARAM_ERROR = -2;
        private const int BZ_MEM_ERROR = -3;
        private const int BZ_DATA_ERROR = -4;
        private const int BZ_DATA_ERROR_MAGIC = -5;
        private const int BZ_IO_ERROR = -6;
        private const int BZ_UNEXPECTED_EOF = -7;
        private const int BZ_OUTBUFF_FULL = -8;
        private const int BZ_CONFIG_ERROR = -9;

        #endregion
    }
}
