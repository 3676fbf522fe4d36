/*
 * Contact kinds Personal (0) and Marketing (1), used by IKontaktControl.
 */
namespace WindowsControlLibrary.Interfaces
{
    public enum KontaktArt
    {
        Personal,
        Marketing       
    }
}
