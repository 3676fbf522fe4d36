// Stand-in for the forms module of the program (FormularModul.dll, not in this repository): the
// link label that screens load from it by name (ObjectSupport.ObjectLoader, FinanzamtFormular).
// It shows LabelText and opens the text of its text box as web address or e-mail address.
using System.Windows.Forms;
using WindowsControlLibrary;
using WindowsControlLibrary.Interfaces;

namespace FormularModul
{
    public class FenvitoLinkControl : LinkLabel, IFenvitoLinkControl
    {
        public string LabelText
        {
            get { return Text; }
            set { Text = value; }
        }

        public FenvitoTextBox TextBox { get; set; }

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            if (TextBox == null)
                return;
            if (TextBox.Text.Contains("@"))
                Toolkit.ExecuteEmail(TextBox.Text);
            else
                Toolkit.ExecuteLink(TextBox.Text);
        }
    }
}
