/*
 * An info button that always opens with one fixed picture from the class's own resources, placed
 * middle-right on a 24 by 23 pixel face. The constructor runs InitializeComponent first, which
 * loads the picture under the key "$this.Image", and only then switches ProtectedSperre on. Image,
 * Text and ImageAlign are hidden from the property grid and from designer serialization, so a
 * form's designer neither shows nor writes them. ProtectedSperre stays visible in the designer,
 * with a default of true.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsControlLibrary.SpecialControls
{
    /// <summary>
    /// Info-Button mit festem Bild aus den Ressourcen
    /// </summary>
    [DesignerCategory("Form")]
    public class FenvitoInfoButton : BaseControls.FenvitoButton
    {
        /// <summary>
        /// No code in this class assigns this field, so it stays null and Dispose only reaches the
        /// base disposal.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public FenvitoInfoButton()
            : base()
        {
            InitializeComponent();
            // This runs after InitializeComponent and matches DefaultValue(true) below, so the
            // designer writes no value for a newly placed button.
            ProtectedSperre = true;
        }

        /// <summary>
        /// Protected-Property verborgen
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Image Image
        {
            get { return base.Image; }
            set { base.Image = value; }
        }

        /// <summary>
        /// Protected-Property verborgen
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        /// <summary>
        /// Protected-Property verborgen
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ContentAlignment ImageAlign
        {
            get { return base.ImageAlign; }
            set { base.ImageAlign = value; }
        }

        /// <summary>
        /// Protected-Property erneut verfügbar gemacht
        /// </summary>
        [DefaultValue(true)]
        public new bool ProtectedSperre
        {
            get { return base.ProtectedSperre; }
            set { base.ProtectedSperre = value; }
        }

        /// <summary>
        /// Bereinigung aller verwendeten Resourcen
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Because components is null here, this branch is skipped and only base.Dispose runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The resource manager is keyed to this type, so the picture comes from this class's
        /// resource set and not from the shared Resources class.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FenvitoInfoButton));
            this.SuspendLayout();

            Image = (Image)resources.GetObject("$this.Image");
            ImageAlign = ContentAlignment.MiddleRight;
            this.Size = new Size(24, 23);

            this.ResumeLayout(false);
        }

    }
}
