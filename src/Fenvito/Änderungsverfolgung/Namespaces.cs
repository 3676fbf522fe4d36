// The change history lives in WindowsControlLibrary.Änderungsverfolgung; older files still name this namespace.
namespace Fenvito.Änderungsverfolgung
{
}
