/*
 * Modal dialog contract that exposes the selected User as a settable property.
 */
using WindowsControlLibrary.Benutzerverwaltung;
namespace Benutzerverwaltung
{
    public interface IBenutzerauswahl
    {
        User AusgewählterUser { get; set; }
        System.Windows.Forms.DialogResult ShowDialog();
    }
}
