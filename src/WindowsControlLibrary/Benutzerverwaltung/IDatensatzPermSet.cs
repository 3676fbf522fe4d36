/*
 * Exposes a read-only DatensatzPermSet through the PermSet property.
 */
namespace WindowsControlLibrary.Benutzerverwaltung
{
    public interface IDatensatzPermSet
    {
        DatensatzPermSet PermSet { get; }
    }
}
