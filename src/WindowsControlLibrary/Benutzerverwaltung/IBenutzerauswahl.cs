/*
 * Disposable dialog contract with a settable selected User, shown through ShowDialog(owner).
 */
using System;
using System.Windows.Forms;

namespace WindowsControlLibrary.Benutzerverwaltung
{
    public interface IBenutzerauswahl : IDisposable
    {
        User AusgewählterUser { get; set; }

        DialogResult ShowDialog(IWin32Window owner);
    }
}
