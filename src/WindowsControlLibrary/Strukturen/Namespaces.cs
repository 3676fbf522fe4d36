// Namespaces that files of units, categories and structures import but take no type from.
namespace LogWrapper { }
namespace WindowsControlLibrary.Würfel { }
namespace WindowsControlLibrary.Validating { }
