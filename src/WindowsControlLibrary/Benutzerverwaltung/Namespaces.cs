// Namespaces that files of the user administration import but take no type from.
namespace WindowsControlLibrary.Delegaten { }
namespace Fenvito.Thread { }
namespace Fenvito.BusinessLogic { }
namespace WindowsControlLibrary.Benutzerverwaltung.Modul { }
namespace Benutzerverwaltung.Rechtestruktur { }
namespace Fenvito.Personen { }
