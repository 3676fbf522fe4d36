// Namespaces that the schema files import but take no type from.
namespace Fenvito.Dal.Context { }
namespace Fenvito.Dal.Deprecated { }
