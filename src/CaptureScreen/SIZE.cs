/*
 * Plain value pair of two public integer fields, cx and cy.
 */
using System.Windows.Forms;

namespace CaptureScreen
{
    public struct SIZE
    {
        public int cx;
        public int cy;
    }
}
