// Namespaces that the bank and currency files import but take no type from.
namespace Wissensspeicher.Datenbank { }
namespace ErrorHandling { }
namespace WindowsControlLibrary.ToolClasses { }
