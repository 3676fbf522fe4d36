/*
 * Control contract that takes a participant ID and type and a project ID.
 */
namespace WindowsControlLibrary
{
    namespace Interface
    {
        public interface IKontaktControl
        {
            int TeilnehmerID { get; set; }
            TeilnehmerTyp TeilnehmerTyp { get; set; }
            int ProjektID { get; set; }
        }
    }
}
