/*
 * Lets the user choose which profile categories to import and returns the choice as a ProfilKats
 * flag set. Each of the seven check boxes carries one category in its Tag. Toggling a box adds or
 * clears that flag in the public ProfilKats field, and OK is enabled only while some flag remains
 * set. Pressing OK rebuilds the field from the check states and closes with DialogResult.OK;
 * Abbrechen closes with Cancel through CancelButton.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using static WindowsControlLibrary.FenvitoEinrichtung.Profile;

namespace WindowsControlLibrary.FenvitoEinrichtung
{
	public class ProfilImportAuswahlDlg : Form
	{
		/// <summary>
		/// Starts as All; the designer also starts every box checked, and callers read this field
		/// after the dialog closes.
		/// </summary>
		public ProfilKats ProfilKats = ProfilKats.All;

		private IContainer components;

		private CheckBox checkBox1;

		private CheckBox checkBox2;

		private CheckBox checkBox3;

		private CheckBox checkBox4;

		private CheckBox checkBox5;

		private CheckBox checkBox6;

		private GroupBox groupBox1;

		private Button buOK;

		private Button buCancel;

		private Button button2;

		private Button button1;

		private CheckBox checkBox7;

		public ProfilImportAuswahlDlg()
		{
			InitializeComponent();
			if (User.Current != null)
			{
				Sprachtools.ControlÜbersetzen(this);
			}
			// The designer sets Tag to strings; these enum values replace them because
			// checkBox_CheckedChanged casts Tag directly to ProfilKats.
			checkBox1.Tag = ProfilKats.Farbtabelle;
			checkBox2.Tag = ProfilKats.ListviewcolumnIndices;
			checkBox3.Tag = ProfilKats.ListViewColumnSort;
			checkBox4.Tag = ProfilKats.TabcontrolOrder;
			checkBox5.Tag = ProfilKats.UserEinstellungen;
			checkBox6.Tag = ProfilKats.UserWindows;
			checkBox7.Tag = ProfilKats.Signatur;
		}

		private void buOK_Click(object sender, EventArgs e)
		{
			// Rebuilt from None so the result depends only on the current check states, e.g. boxes
			// 1 and 3 checked give Farbtabelle | ListViewColumnSort.
			ProfilKats = ProfilKats.None;
			if (checkBox1.Checked)
			{
				ProfilKats |= ProfilKats.Farbtabelle;
			}
			if (checkBox2.Checked)
			{
				ProfilKats |= ProfilKats.ListviewcolumnIndices;
			}
			if (checkBox3.Checked)
			{
				ProfilKats |= ProfilKats.ListViewColumnSort;
			}
			if (checkBox4.Checked)
			{
				ProfilKats |= ProfilKats.TabcontrolOrder;
			}
			if (checkBox5.Checked)
			{
				ProfilKats |= ProfilKats.UserEinstellungen;
			}
			if (checkBox6.Checked)
			{
				ProfilKats |= ProfilKats.UserWindows;
			}
			if (checkBox7.Checked)
			{
				ProfilKats |= ProfilKats.Signatur;
			}
			// With no box checked the dialog stays open and returns nothing.
			if (ProfilKats != 0)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void button1_Click(object sender, EventArgs e)
		{
			checkBox1.Checked = true;
			checkBox2.Checked = true;
			checkBox3.Checked = true;
			checkBox4.Checked = true;
			checkBox5.Checked = true;
			checkBox6.Checked = true;
			checkBox7.Checked = true;
		}

		private void button2_Click(object sender, EventArgs e)
		{
			checkBox1.Checked = false;
			checkBox2.Checked = false;
			checkBox3.Checked = false;
			checkBox4.Checked = false;
			checkBox5.Checked = false;
			checkBox6.Checked = false;
			checkBox7.Checked = false;
		}

		private void checkBox_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox checkBox = sender as CheckBox;
			ProfilKats profilKats = (ProfilKats)checkBox.Tag;
			// OR followed by XOR clears the bit when the box is unchecked: setting it first makes
			// the XOR turn it off even if it was already clear.
			ProfilKats |= profilKats;
			if (!checkBox.Checked)
			{
				ProfilKats ^= profilKats;
			}
			buOK.Enabled = ProfilKats != ProfilKats.None;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(WindowsControlLibrary.FenvitoEinrichtung.ProfilImportAuswahlDlg));
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.checkBox3 = new System.Windows.Forms.CheckBox();
			this.checkBox4 = new System.Windows.Forms.CheckBox();
			this.checkBox5 = new System.Windows.Forms.CheckBox();
			this.checkBox6 = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkBox7 = new System.Windows.Forms.CheckBox();
			this.button2 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.buOK = new System.Windows.Forms.Button();
			this.buCancel = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			base.SuspendLayout();
			this.checkBox1.AutoSize = true;
			this.checkBox1.Checked = true;
			this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox1.Location = new System.Drawing.Point(32, 30);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(65, 19);
			this.checkBox1.TabIndex = 0;
			this.checkBox1.Tag = "1";
			this.checkBox1.Text = "Farben";
			this.checkBox1.UseVisualStyleBackColor = true;
			this.checkBox1.CheckStateChanged += new System.EventHandler(checkBox_CheckedChanged);
			this.checkBox2.AutoSize = true;
			this.checkBox2.Checked = true;
			this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox2.Location = new System.Drawing.Point(32, 56);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size(187, 19);
			this.checkBox2.TabIndex = 1;
			this.checkBox2.Tag = "2";
			this.checkBox2.Text = "Spaltenanordnung von Listen";
			this.checkBox2.UseVisualStyleBackColor = true;
			this.checkBox2.CheckStateChanged += new System.EventHandler(checkBox_CheckedChanged);
			this.checkBox3.AutoSize = true;
			this.checkBox3.Checked = true;
			this.checkBox3.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox3.Location = new System.Drawing.Point(32, 83);
			this.checkBox3.Name = "checkBox3";
			this.checkBox3.Size = new System.Drawing.Size(183, 19);
			this.checkBox3.TabIndex = 2;
			this.checkBox3.Tag = "4";
			this.checkBox3.Text = "Spaltensortierung von Listen";
			this.checkBox3.UseVisualStyleBackColor = true;
			this.checkBox3.CheckStateChanged += new System.EventHandler(checkBox_CheckedChanged);
			this.checkBox4.AutoSize = true;
			this.checkBox4.Checked = true;
			this.checkBox4.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox4.Location = new System.Drawing.Point(32, 110);
			this.checkBox4.Name = "checkBox4";
			this.checkBox4.Size = new System.Drawing.Size(166, 19);
			this.checkBox4.TabIndex = 3;
			this.checkBox4.Tag = "8";
			this.checkBox4.Text = "Karteikartenanordnungen";
			this.checkBox4.UseVisualStyleBackColor = true;
			this.checkBox4.CheckStateChanged += new System.EventHandler(checkBox_CheckedChanged);
			this.checkBox5.AutoSize = true;
			this.checkBox5.Checked = true;
			this.checkBox5.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox5.Location = new System.Drawing.Point(32, 136);
			this.checkBox5.Name = "checkBox5";
			this.checkBox5.Size = new System.Drawing.Size(222, 19);
			this.checkBox5.TabIndex = 4;
			this.checkBox5.Tag = "16";
			this.checkBox5.Text = "Auswahloptionen / Kontrollkästchen";
			this.checkBox5.UseVisualStyleBackColor = true;
			this.checkBox5.CheckStateChanged += new System.EventHandler(checkBox_CheckedChanged);
			this.checkBox6.AutoSize = true;
			this.checkBox6.Checked = true;
			this.checkBox6.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox6.Location = new System.Drawing.Point(32, 163);
			this.checkBox6.Name = "checkBox6";
			this.checkBox6.Size = new System.Drawing.Size(217, 19);
			this.checkBox6.TabIndex = 5;
			this.checkBox6.Tag = "32";
			this.checkBox6.Text = "Fensterpositionen / Fenstergrößen";
			this.checkBox6.UseVisualStyleBackColor = true;
			this.checkBox6.CheckStateChanged += new System.EventHandler(checkBox_CheckedChanged);
			this.groupBox1.Controls.Add(this.checkBox7);
			this.groupBox1.Controls.Add(this.button2);
			this.groupBox1.Controls.Add(this.button1);
			this.groupBox1.Controls.Add(this.checkBox1);
			this.groupBox1.Controls.Add(this.checkBox6);
			this.groupBox1.Controls.Add(this.checkBox2);
			this.groupBox1.Controls.Add(this.checkBox5);
			this.groupBox1.Controls.Add(this.checkBox3);
			this.groupBox1.Controls.Add(this.checkBox4);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(331, 258);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = " Auswahl";
			this.checkBox7.AutoSize = true;
			this.checkBox7.Checked = true;
			this.checkBox7.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox7.Location = new System.Drawing.Point(32, 190);
			this.checkBox7.Name = "checkBox7";
			this.checkBox7.Size = new System.Drawing.Size(209, 19);
			this.checkBox7.TabIndex = 8;
			this.checkBox7.Tag = "32";
			this.checkBox7.Text = "Allgemeiner Text / E-Mail-Signatur";
			this.checkBox7.UseVisualStyleBackColor = true;
			this.button2.Location = new System.Drawing.Point(162, 217);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(122, 27);
			this.button2.TabIndex = 7;
			this.button2.Text = "Alle abwählen";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(button2_Click);
			this.button1.Location = new System.Drawing.Point(32, 217);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(122, 27);
			this.button1.TabIndex = 6;
			this.button1.Text = "Alle auswählen";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(button1_Click);
			this.buOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.buOK.Location = new System.Drawing.Point(140, 271);
			this.buOK.Name = "buOK";
			this.buOK.Size = new System.Drawing.Size(86, 25);
			this.buOK.TabIndex = 7;
			this.buOK.Text = "OK";
			this.buOK.UseVisualStyleBackColor = true;
			this.buOK.Click += new System.EventHandler(buOK_Click);
			this.buCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.buCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buCancel.Location = new System.Drawing.Point(234, 271);
			this.buCancel.Name = "buCancel";
			this.buCancel.Size = new System.Drawing.Size(86, 25);
			this.buCancel.TabIndex = 8;
			this.buCancel.Text = "Abbrechen";
			this.buCancel.UseVisualStyleBackColor = true;
			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.CancelButton = this.buCancel;
			base.ClientSize = new System.Drawing.Size(331, 309);
			base.Controls.Add(this.buCancel);
			base.Controls.Add(this.buOK);
			base.Controls.Add(this.groupBox1);
			base.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			base.Name = "ProfilImportAuswahlDlg";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Optionen";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
