/*
 * Shows the help message of a protected control in a message box, but only for the outermost
 * protectable control in its parent chain, and only when the form is in edit mode or is not a base
 * form.
 */
namespace WindowsControlLibrary.Misc
{
   using System.Windows.Forms;

   using WindowsControlLibrary.Base;
   using WindowsControlLibrary.BaseControls;
   using WindowsControlLibrary.Globalization;
   using WindowsControlLibrary.Interfaces;


   /// <summary>
   /// Herlferklasse für ProtectedHelperMessage
   /// </summary>
   public sealed class FenvitoControlHelper
   {
      private FenvitoControlHelper() {}

      public static void ProtectedHelperMessage( IProtectableControl PC )
      {
         Control C = PC as Control;

         // If a parent is protectable, than return immediately. The protection message will be displayed
         // with the parent's protected helper message.
         for( Control p = C.Parent; p != null; p = p.Parent )
            if( p is IProtectableControl )
               return;

         IFenvitoBaseForm winForm = C.FindForm() as IFenvitoBaseForm;
         if( PC.Protected )
         {
            if( winForm == null  ||  winForm.IsEditiermodus)
            {
               IProtectedHelperMessageEnabled control = C as IProtectedHelperMessageEnabled;
               if( control.ProtectedHelperMessage != "" )
               {
                  // A form that is not a base form falls back to the application's main window as
                  // owner of the message box; an empty help message shows nothing.
                  IWin32Window owner = winForm != null ? (IWin32Window)winForm : FenvitoBaseForm4.MainWindow;
						MessageBox.Show( owner, control.ProtectedHelperMessage, Sprachtools.Translate( "Das Feld ist geschützt." ));
					}
            }
         }
      }
   }
}
