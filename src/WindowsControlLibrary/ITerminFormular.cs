using System.Windows.Forms;

namespace WindowsControlLibrary
{
    /// <summary>
    /// Lets a form edit and delete appointments.
    /// </summary>
    public interface ITerminFormular
    {
        /// <summary>
        /// Methode zum Bearbeiten eines Termins.
        /// </summary>
        void TerminBearbeiten();
        
        /// <summary>
        /// Methode zum Löschen eines Termins.
        /// </summary>
        /// <param name="id">die ID des zu löschenden Termins</param>
        void ITerminLöschen(int id);
    }
}
