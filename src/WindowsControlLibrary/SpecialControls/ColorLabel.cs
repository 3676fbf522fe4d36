/*
 * A label whose background color is the value the user edits. A left click, the Return key or the
 * context menu's single item opens a color dialog, and confirming it copies the chosen color into
 * BackColor and raises ContentChanged. Init runs from the constructor after InitializeComponent
 * and builds the dialog, tooltip and menu that the click handlers rely on. The Protected flag
 * blocks each of these editing paths and also switches the tooltip off or on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WindowsControlLibrary.BaseControls;

namespace WindowsControlLibrary.SpecialControls
{
    public class ColorLabel : WindowsControlLibrary.BaseControls.FenvitoLabel, WindowsControlLibrary.BaseControls.IFenvitoControl, 
    IProtectableControl, IContentchangeableControl, 
    IValidatableControl, IProtectableSperre
    {
        private ColorDialog colordialog;
        private System.Windows.Forms.ContextMenu contextMenu;
        private System.Windows.Forms.MenuItem miSelectColor;
		private ToolTip toolTip;

        /// <summary>
        /// Backing field for Protected; while it is true, clicks, the menu item and Return all
        /// leave the color unchanged.
        /// </summary>
        private bool protect;
        /// <summary>
        /// Only stored and returned by ProtectedSperre; nothing else in this class reads it.
        /// </summary>
        private bool protectableSperre;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Raised after the user confirms a color in the dialog, with this control as sender;
        /// assigning BackColor from code does not raise it.
        /// </summary>
        public event System.EventHandler ContentChanged;

        public ColorLabel()
        {
            this.InitializeComponent();
            Init();
        }//ColorLabel

        public bool Protected
        {
            get { return protect; }
            // The tooltip is set only in this setter, so it appears once Protected has been
            // assigned false.
            set 
            {
                protect = value;

                // tooltip only makes sense when protect is false
                if (value)
                    toolTip.RemoveAll();
                else
                    toolTip.SetToolTip(this, WindowsControlLibrary.Globalization.Sprachtools.Translate("Öffnet die Farbauswahl"));
            }
        }

        public bool ProtectedSperre
        {
            get { return protectableSperre; }
            set { protectableSperre = value; }
        }

        private void Init()
        {
            this.colordialog = new ColorDialog();
            this.toolTip = new ToolTip();
            this.contextMenu = new ContextMenu();
            this.MouseClick += new MouseEventHandler(ColorLabel_MouseClick);

            this.miSelectColor = new MenuItem();
            miSelectColor.Text = WindowsControlLibrary.Globalization.Sprachtools.Translate("Farbe auswählen");
            miSelectColor.Click += new System.EventHandler(this.miSelectColor_Click);
            this.contextMenu.MenuItems.Add(miSelectColor);
        }//Init

        /// <summary>
        /// Runs the control's Validating handlers with a fresh CancelEventArgs and reports true
        /// unless a handler set Cancel.
        /// </summary>
        public bool ValidateAndAcceptChanges(){
            CancelEventArgs e = new CancelEventArgs();
            this.OnValidating(e);
            return (!e.Cancel);
        }//ValidateAndAcceptChanges

        /// <summary>
        /// Protected is checked here and again in LeftClick and RightClick, so each of those paths
        /// stays blocked even when it is reached without this handler.
        /// </summary>
        private void ColorLabel_MouseClick(object sender, MouseEventArgs e)
        {
            if (Protected)
                return;
            if (e.Button == MouseButtons.Left)
                LeftClick(this);
            else if (e.Button == MouseButtons.Right)
                RightClick(this, e);
        }//ColorLabel_MouseClick

        private void LeftClick(object sender)
        {
            if (Protected)
                return;
            // Passing this as owner makes the dialog modal to the window holding the label; Cancel
            // leaves BackColor unchanged and raises no event.
            if (this.colordialog.ShowDialog(this) == DialogResult.OK)
            {
                this.BackColor = this.colordialog.Color;
                if (!Protected && this.ContentChanged != null)
                {
                    this.ContentChanged(sender, new System.EventArgs());
                }//if
            }//if
        }//LeftClick

        private void miSelectColor_Click(object sender, System.EventArgs e)
        {
            if (Protected)
                return;
            LeftClick(this);
        }//miSelectColor_Click

        /// <summary>
        /// Up and Down hand the control to Toolkit.Prev or Toolkit.Next, Shift+Enter goes to
        /// Toolkit.Prev, and Return opens the color dialog when the control is enabled. Each
        /// handled key returns true so it is not processed further; all other keys go to the base.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Up:
                    Toolkit.Prev(this);
                    break;
                case Keys.Down:
                    Toolkit.Next(this);
                    break;
                case Keys.Return:
                    if (Enabled)
                        LeftClick(this);
                    break;
                case Keys.Enter | Keys.Shift:
                    Toolkit.Prev(this);
                    break;
                default:
                    return base.ProcessCmdKey(ref msg, keyData);
            }
            return true;
        }//ProcessCmdKey

        private void RightClick(object sender, MouseEventArgs e)
        {
            if (Protected)
                return;
            // The menu opens at the click position, which MouseEventArgs gives in this control's
            // coordinates.
            this.contextMenu.Show(this, e.Location);
        }//RightClick

        #region Dispose & InitializeComponent
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        #endregion
    }//ColorLabel
}//Namespace
