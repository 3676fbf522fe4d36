using System.ComponentModel;
using System.Windows.Forms;

namespace WindowsControlLibrary.BaseControls
{
    /// <summary>
    /// TabPage-Control
    /// </summary>
    public class FenvitoTabPage : System.Windows.Forms.TabPage
    {
        /// <summary>
        /// Stays null unless designer code creates it. Dispose checks for this before disposing it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public FenvitoTabPage()
        {
            InitializeComponent();
        }


        #region Vom Komponenten-Designer generierter Code
        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion
    }

}
