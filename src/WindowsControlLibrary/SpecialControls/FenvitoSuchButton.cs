/*
 * A search button that can also be clicked by a shortcut key pressed inside another control,
 * called the companion. SetCompanion hangs one KeyDown handler on the companion and on every child
 * control it holds at that moment. That handler calls PerformClick when the button is not
 * Protected and the pressed keys equal the key set for FenvitoKeyActions.Suchen. The picture comes
 * from SuchImage, and Image, Text and ImageAlign are hidden from the designer.
 */
using System.ComponentModel;
using System.Drawing;

using WindowsControlLibrary.Misc;
using WindowsControlLibrary.Properties;
using WindowsControlLibrary.Globalization;

using System.Windows.Forms;
using WindowsControlLibrary.BaseControls;
using DatabaseLibrary.Base.BaseObject.Interfaces;
using DatabaseLibrary.Base;

namespace WindowsControlLibrary.SpecialControls
{
    /// <summary>
    /// Such-Button, der per Tastenkürzel aus einem Begleit-Control ausgelöst werden kann
    /// </summary>
    [DesignerCategory("Component")]
    public class FenvitoSuchButton : BaseControls.FenvitoButton
    {
        /// <summary>
        /// The companion is stored only to refuse a second one; the key handlers live on the
        /// companion's controls themselves.
        /// </summary>
        private Control companion = null;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public FenvitoSuchButton()
            :base()
        {
            InitializeComponent();
            // SuchImage is read once here, so a later change of VisualStyle.UseVisualStyles does
            // not swap the picture of an existing button.
            base.Image = SuchImage;
            this.Size = new Size(19, 21);
        }

        /// <summary>
        /// Sucheventsubject für Instantsuche einrichten
        /// </summary>
        public void SetCompanion( Control value )
        {
            // Once a non-null companion is stored, any further call throws. After
            // SetCompanion(null), companion stays null, so a later call is still accepted.
            if ( companion!=null)
                throw new FenvitoIllegalOperationException( Sprachtools.Translate("mehrere companions noch nicht zulässig. bitte implementieren"));

            if (value!=null)
                AddHandler( value );

            companion = value;

        }

        /// <summary>
        /// The recursion reaches nested children of any depth, but only those present at this call;
        /// controls added to the companion afterwards get no handler.
        /// </summary>
        private void AddHandler( Control c )
        {
            c.KeyDown+=new KeyEventHandler(value_KeyDown);
            foreach (Control cc in c.Controls)
                AddHandler( cc );
        }

        /// <summary>
        /// SuchImage
        /// </summary>
        public static Image SuchImage
        {
            get 
            {
                // The getter checks the flag on every read, returning Search2 when visual styles
                // are on and Search3 otherwise.
                if (VisualStyle.UseVisualStyles)
                    return Resources.Search2;
                else
                    return Resources.Search3;
            }
        }

        /// <summary>
        /// Protected-Property verborgen
        /// </summary>
        [Browsable( false ),
        DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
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

        private void value_KeyDown( object sender, KeyEventArgs e )
        {
            // KeyData holds the key together with its modifier flags, so a press with an extra
            // modifier does not match and causes no click.
            if (!Protected && (e.KeyData == FenvitoTastenBelegung.GetKey(FenvitoKeyActions.Suchen)))
                    this.PerformClick();
        }

        /// <summary>
        /// Bereinigung aller verwendeten Resourcen
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            ImageAlign = ContentAlignment.MiddleRight;
            this.Size = new Size(19, 21);

            this.ResumeLayout(false);
        }
    }
}
