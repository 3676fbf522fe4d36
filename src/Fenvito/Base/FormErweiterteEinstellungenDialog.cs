/*
 * Shows a search-settings dialog with two checkboxes, both checked by default, and exposes each as
 * a bool property that reads and writes the checkbox directly. The constructor moves the OK button
 * to the cancel button's position and hides cancel, so only one confirm button remains.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Benutzerverwaltung;
using WindowsControlLibrary.Benutzerverwaltung;

using Fenvito.Globalization;
using WindowsControlLibrary;

namespace Fenvito.Base
{
	/// <summary>
	/// Dialog für erweiterte Sucheinstellungen.
	/// </summary>
	public class FormErweiterteEinstellungenDialog : FenvitoDialog
	{
		private System.ComponentModel.IContainer components;
		protected GroupBox groupBox;
		protected CheckBox cbSucheBeimStart;
		protected CheckBox cbAutomatischeSuche;

		#region Konstruktoren
		public FormErweiterteEinstellungenDialog()
		{
			InitializeComponent();
			
			// The new Point copies the cancel button's coordinates, so OK sits exactly where
			// cancel was drawn.
			OkButton.Location = new Point(AbbrechenButton.Location.X, AbbrechenButton.Location.Y);
			AbbrechenButton.Visible = false;
		}
		#endregion
		
		#region Attribute
		/// <summary>
		/// No separate field is kept; the value always mirrors the checkbox, so it is true until a
		/// caller or the user clears it.
		/// </summary>
		public bool SucheBeimStart {
			get { return cbSucheBeimStart.Checked; }
			set { cbSucheBeimStart.Checked = value; }
	}

		public bool AutomatischeSuche {
			get { return cbAutomatischeSuche.Checked; }
			set { cbAutomatischeSuche.Checked = value; }
		}
		
		#endregion

		#region Methoden

		/// <summary>
		/// Free the loading resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose releases the designer components; a finalizer call
			// (disposing false) skips the managed objects.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			} 
			base.Dispose( disposing );
		}
		#endregion

		#region Windows-Komponenten-Generierer
		
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt dieser Methode sollte nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormErweiterteEinstellungenDialog));
			this.groupBox = new System.Windows.Forms.GroupBox();
			this.cbSucheBeimStart = new System.Windows.Forms.CheckBox();
			this.cbAutomatischeSuche = new System.Windows.Forms.CheckBox();
			this.groupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox
			// 
			this.groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox.Controls.Add(this.cbSucheBeimStart);
			this.groupBox.Controls.Add(this.cbAutomatischeSuche);
			this.groupBox.Location = new System.Drawing.Point(2, 0);
			this.groupBox.Name = "groupBox";
			this.groupBox.Size = new System.Drawing.Size(223, 75);
			this.groupBox.TabIndex = 1001;
			this.groupBox.TabStop = false;
			// 
			// cbSucheBeimStart
			// 
			this.cbSucheBeimStart.AutoSize = true;
			this.cbSucheBeimStart.Checked = true;
			this.cbSucheBeimStart.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbSucheBeimStart.Location = new System.Drawing.Point(12, 44);
			this.cbSucheBeimStart.Name = "cbSucheBeimStart";
			this.cbSucheBeimStart.Size = new System.Drawing.Size(120, 19);
			this.cbSucheBeimStart.TabIndex = 13;
			this.cbSucheBeimStart.Text = "Suche beim Start";
			this.toolTip.SetToolTip(this.cbSucheBeimStart, "sucht beim Öffnen des Fensters nach Datensätzen");
			this.cbSucheBeimStart.UseVisualStyleBackColor = true;
			// 
			// cbAutomatischeSuche
			// 
			this.cbAutomatischeSuche.AutoSize = true;
			this.cbAutomatischeSuche.Checked = true;
			this.cbAutomatischeSuche.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbAutomatischeSuche.Location = new System.Drawing.Point(12, 20);
			this.cbAutomatischeSuche.Name = "cbAutomatischeSuche";
			this.cbAutomatischeSuche.Size = new System.Drawing.Size(139, 19);
			this.cbAutomatischeSuche.TabIndex = 12;
			this.cbAutomatischeSuche.Text = "automatische Suche";
			this.toolTip.SetToolTip(this.cbAutomatischeSuche, "automatische Suche bei Eingabe eines Suchbegriffs");
			this.cbAutomatischeSuche.UseVisualStyleBackColor = true;
			// 
			// FormErweiterteEinstellungenDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(226, 115);
			this.Controls.Add(this.groupBox);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormErweiterteEinstellungenDialog";
			this.Text = "Erweiterte Sucheinstellungen";
			this.Controls.SetChildIndex(this.groupBox, 0);
			this.groupBox.ResumeLayout(false);
			this.groupBox.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
