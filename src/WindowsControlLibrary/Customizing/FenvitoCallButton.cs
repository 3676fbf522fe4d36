/*
 * Button that dials the number formed from two linked text controls through the loaded telephony
 * plugin. When a user is logged in, the constructor hides it unless Telephony.Load has already
 * found a plugin, and OnLayout resizes the linked number control to end beside the button, or to
 * reach over the button's area when no plugin exists. Image, Text and ImageAlign are hidden from
 * the designer and not serialized, leaving the icon set in InitializeComponent.
 */
namespace WindowsControlLibrary.Customizing
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Text.RegularExpressions;

    using WindowsControlLibrary.BaseControls;
    using WindowsControlLibrary.Benutzerverwaltung;

    /// <summary>
    /// Wählhilfe
    /// </summary>
    [System.ComponentModel.DesignerCategory("Form")]
    public class FenvitoCallButton : FenvitoButton
    {
        /// <summary>
        /// Both are assigned from outside and must be set before a click, since OnClick reads their
        /// Text without null checks; only nachwahlControl is resized by layout.
        /// </summary>
        private Control vorwahlControl;
        private Control nachwahlControl;

        public FenvitoCallButton()
        {
            this.InitializeComponent();
            this.ProtectedSperre = true;

            // Without a logged-in user, as in the designer, the button stays visible.
            if (User.Current != null)
                this.Visible = Telephony.TelephonyInstance != null;
        }

        public Control VorwahlControl
        {
            get { return vorwahlControl; }
            set { vorwahlControl = value; }
        }

        public Control NachwahlControl
        {
            get { return nachwahlControl; }
            set { nachwahlControl = value; }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);

            if (nachwahlControl != null)
            {
                // E.g. button Left 200, Right 224 and number control Left 100: with a plugin the
                // control gets width 95, ending 5 pixels before the button; without one it gets
                // 124 and ends at the button's right edge.
                if (Telephony.TelephonyInstance == null)
                    nachwahlControl.Width = Bounds.Right - nachwahlControl.Bounds.Left;
                else
                    nachwahlControl.Width = Bounds.Left - nachwahlControl.Bounds.Left - 5;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            // All non-digits are removed from both parts; a leading "+" in the area code marks an
            // international number, otherwise one leading trunk zero is dropped, e.g. "030 / 12-34"
            // and "5678" give "(3012)345678".
            String vorwahl = Regex.Replace(VorwahlControl.Text, @"[^0-9]", "");
            Boolean international = VorwahlControl.Text.TrimStart().StartsWith("+");
            if (!international && vorwahl.StartsWith("0"))
                vorwahl = vorwahl.Substring(1);
            String rufnummer = String.Format("{0}({1}){2}", international ? "+" : "", vorwahl, Regex.Replace(NachwahlControl.Text, @"[^0-9]", ""));

            // Numbers without a leading "+" get "+49" in front, e.g. "+49(3012)345678".
            if (!rufnummer.StartsWith("+"))
                rufnummer = "+49" + rufnummer;

            // TelephonyInstance is not checked here; a click presupposes the plugin, as the button
            // is hidden without it when a user is logged in.
            Telephony.TelephonyInstance.DialNumber(rufnummer);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Image Image
        {
            get { return base.Image; }
            set { base.Image = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override String Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ContentAlignment ImageAlign
        {
            get { return base.ImageAlign; }
            set { base.ImageAlign = value; }
        }

        /// <summary>
        /// Gibt an, ob das Steuerelement für die Sperre geschützt ist.
        /// </summary>
        [DefaultValue(true)]
        public Boolean ProtectedSperre
        {
            get { return base.ProtectedSperre; }
            set { base.ProtectedSperre = value; }
        }

        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FenvitoCallButton));
            this.SuspendLayout();
            // 
            // FenvitoCallButton
            // 
            this.Image = ((Image)(resources.GetObject("$this.Image")));
            this.ImageAlign = ContentAlignment.MiddleRight;
            this.Size = new Size(24, 23);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
