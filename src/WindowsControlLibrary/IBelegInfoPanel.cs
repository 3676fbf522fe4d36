/*
 * Panel contract that fills itself with the documents of one project ID.
 */
using System.Windows.Forms;
using Fenvito.Globalization;

namespace WindowsControlLibrary
{
    namespace Interface
    {
        public interface IBelegInfoPanel
        {
            void FillProjektBelege(int projektID);
        }
    }
}
