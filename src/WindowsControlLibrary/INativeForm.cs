/*
 * Contract that exposes the Windows Forms Form behind an object.
 */
using System.Windows.Forms;

namespace WindowsControlLibrary
{
    public interface INativeForm
    {
        Form NativeForm { get; }
    }
}
