using DatabaseLibrary;
using FenvitoBase;
using System.Windows.Forms;

namespace UpdateLibrary
{
    /// <summary>
    /// Event delegate signatures for the update library.
    /// </summary>
    public delegate void ParserEventHandler(object sender, ParserEventArgs e);
    public delegate void TabStructChangedEventHandler(object sender, TabStructChangedEventArgs e);
}

// Imported above; no type of the fragment lives in it.
namespace FenvitoBase { }
