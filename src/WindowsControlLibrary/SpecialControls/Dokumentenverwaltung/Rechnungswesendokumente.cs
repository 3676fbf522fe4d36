/*
 * A DocControlDialog that only passes its user, license type and role to the base and sets its own
 * size, name and image list from this form's resources.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.DatenbankZugriff;
using CallaTia;

namespace WindowsControlLibrary.SpecialControls.Dokumentenverwaltung
{
    public class Rechnungswesendokumente : DocControlDialog
    {
        private System.ComponentModel.IContainer components;

        public Rechnungswesendokumente(User User,LizenzTyp Lizenztyp,string Rolle) : base(User, Lizenztyp, Rolle)
        {
            InitializeComponent();

            User aktiver_User = User.Current;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// docControl1 and imageList are inherited, and only their size and image stream are set
        /// here; the image stream is loaded from this form's resource file.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Rechnungswesendokumente));
            this.SuspendLayout();
            // 
            // docControl1
            // 
            this.docControl1.Size = new System.Drawing.Size(724, 329);

            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            this.imageList.Images.SetKeyName(3, "");
            this.imageList.Images.SetKeyName(4, "");
            this.imageList.Images.SetKeyName(5, "");
            this.imageList.Images.SetKeyName(6, "");
            this.imageList.Images.SetKeyName(7, "");
            this.imageList.Images.SetKeyName(8, "");
            this.imageList.Images.SetKeyName(9, "");
            this.imageList.Images.SetKeyName(10, "");
            this.imageList.Images.SetKeyName(11, "");
            this.imageList.Images.SetKeyName(12, "");
            this.imageList.Images.SetKeyName(13, "");
            this.imageList.Images.SetKeyName(14, "");
            this.imageList.Images.SetKeyName(15, "");
            this.imageList.Images.SetKeyName(16, "");
            this.imageList.Images.SetKeyName(17, "");
            this.imageList.Images.SetKeyName(18, "");
            this.imageList.Images.SetKeyName(19, "");
            this.imageList.Images.SetKeyName(20, "");
            // 
            // Rechnungswesendokumente
            // 
            this.ClientSize = new System.Drawing.Size(730, 399);
            this.Name = "Rechnungswesendokumente";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
