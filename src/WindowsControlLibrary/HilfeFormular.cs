/*
 * Shows a PDF document in an embedded Acrobat ActiveX viewer that fills the area above a bottom
 * panel holding a close button. Every public constructor first chains to the parameterless one,
 * which builds the controls. It then picks a file path and loads the file if it exists; otherwise
 * it hides the viewer and shows a label with a load-failure text. The two typed constructors
 * record the chosen manual type so callers can read it back through HandBuchTyp or HandBuch.
 * setNamedDest then jumps within the loaded document.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
namespace WindowsControlLibrary
{
  public class HilfeFormular : System.Windows.Forms.Form
  {
    private System.ComponentModel.Container components = null;
    private AxAcroPDFLib.AxAcroPDF axAcroPDF1;
    private Label label1;
    private Button button1;
    private Panel panel1;
    private Panel panel2;
    /// <summary>
    /// Set only by the HandBuchTyp constructor; on any other path it keeps the enum's default
    /// value.
    /// </summary>
    private HandBuchTyp hbt;
    /// <summary>
    /// Stays null unless the form was built with a Base.Helper.HandBuchTyp.
    /// </summary>
    private Base.Helper.HandBuchTyp? handBuch;
    #region Constructor/Destructos
    protected override void Dispose(bool disposing)
    {
      if(disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    /// <summary>
    /// label1 is added to Controls before the docked panels, so it sits in front of them and
    /// becomes readable once the viewer is hidden. Because button1 has DialogResult OK, it also
    /// closes the form when the form is shown modally.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HilfeFormular));
      this.axAcroPDF1 = new AxAcroPDFLib.AxAcroPDF();
      this.label1 = new System.Windows.Forms.Label();
      this.button1 = new System.Windows.Forms.Button();
      this.panel1 = new System.Windows.Forms.Panel();
      this.panel2 = new System.Windows.Forms.Panel();
      ((System.ComponentModel.ISupportInitialize)(this.axAcroPDF1)).BeginInit();
      this.panel1.SuspendLayout();
      this.panel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // axAcroPDF1
      // 
      this.axAcroPDF1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.axAcroPDF1.Enabled = true;
      this.axAcroPDF1.Location = new System.Drawing.Point(0, 0);
      this.axAcroPDF1.Name = "axAcroPDF1";
      this.axAcroPDF1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axAcroPDF1.OcxState")));
      this.axAcroPDF1.Size = new System.Drawing.Size(409, 365);
      this.axAcroPDF1.TabIndex = 0;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(12, 9);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(218, 13);
      this.label1.TabIndex = 1;
      this.label1.Text = "Die PDF-Datei konnte nicht gelesen werden!";
      // 
      // button1
      // 
      this.button1.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.button1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      this.button1.Location = new System.Drawing.Point(166, 5);
      this.button1.Name = "button1";
      this.button1.Size = new System.Drawing.Size(75, 23);
      this.button1.TabIndex = 0;
      this.button1.Text = "Beenden";
      this.button1.UseVisualStyleBackColor = true;
      this.button1.Click += new System.EventHandler(this.button1_Click);
      // 
      // panel1
      // 
      this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel1.Controls.Add(this.button1);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel1.Location = new System.Drawing.Point(0, 365);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(409, 34);
      this.panel1.TabIndex = 0;
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.axAcroPDF1);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel2.Location = new System.Drawing.Point(0, 0);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(409, 365);
      this.panel2.TabIndex = 5;
      // 
      // HilfeFormular
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(409, 399);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.panel1);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.KeyPreview = true;
      this.Name = "HilfeFormular";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "HilfeFormular";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      ((System.ComponentModel.ISupportInitialize)(this.axAcroPDF1)).EndInit();
      this.panel1.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    public HilfeFormular()
    {
      InitializeComponent();
    }
    /// <summary>
    /// The file name comes from the enum value. For example, with StartupPath C:\App, FiBu gives
    /// C:\App\Handbuch_Rechnungswesen.pdf. Any value outside the four cases throws before a file is
    /// touched.
    /// </summary>
    public HilfeFormular(HandBuchTyp Hbt):this()
    {
      this.Location = new Point(16, 16);
      this.Size = new Size(800, 600);
      string PathName = Application.StartupPath + "\\";
      hbt = Hbt;
      switch(Hbt)
      {
        case HandBuchTyp.Admin:
          this.Text = Fenvito.Globalization.Sprachtools.Translate("FENVITO Avenue - Handbuch Administration");
          PathName += "Handbuch_Administration.pdf";
          break;
        case HandBuchTyp.FiBu:
          this.Text = Fenvito.Globalization.Sprachtools.Translate("FENVITO Avenue - Handbuch Rechnungswesen");
          PathName += "Handbuch_Rechnungswesen.pdf";
          break;
        case HandBuchTyp.PPS:
          this.Text = Fenvito.Globalization.Sprachtools.Translate("FENVITO Avenue - Handbuch Produktion");
          PathName += "Handbuch_Produktion.pdf";
          break;
        case HandBuchTyp.WaWi:
          this.Text = Fenvito.Globalization.Sprachtools.Translate("FENVITO Avenue - Handbuch Warenwirtschaft");
          PathName += "Handbuch_Warenwirtschaft.pdf";
          break;
        default:
          throw new ArgumentOutOfRangeException("Hbt");
      }
      System.Diagnostics.Trace.WriteLine("PATH " + PathName);
      // Only existence is checked here. The result of LoadFile is not consulted, so the label
      // stays hidden whenever the file exists.
      if(System.IO.File.Exists(PathName))
      {
        axAcroPDF1.LoadFile(PathName);
        this.label1.Visible = false;
      }
      else
      {
        this.axAcroPDF1.Hide();
        this.label1.Visible = true;
      }
    }
    /// <summary>
    /// The manual of the newer base forms (Base.Helper.HilfeToolkit), which open the one manual
    /// FENVITO_Avenue for every area.
    /// </summary>
    public HilfeFormular(Base.Helper.HandBuchTyp Hbt):this()
    {
      // FENVITO_Avenue is the only value accepted; any other value throws before location, size or
      // file are set.
      if(Hbt != Base.Helper.HandBuchTyp.FENVITO_Avenue)
        throw new ArgumentOutOfRangeException("Hbt");
      this.Location = new Point(16, 16);
      this.Size = new Size(800, 600);
      handBuch = Hbt;
      string PathName = Application.StartupPath + "\\Handbuch FENVITO Avenue.pdf";
      if(System.IO.File.Exists(PathName))
      {
        axAcroPDF1.LoadFile(PathName);
        this.label1.Visible = false;
      }
      else
      {
        this.axAcroPDF1.Hide();
        this.label1.Visible = true;
      }
    }
    /// <summary>
    /// Passes KeinHandbuch as false, so the title gets the translated "Handbuch " prefix.
    /// </summary>
    public HilfeFormular(string PathName, string HandbuchTitel):this(PathName, HandbuchTitel, false)
    {}
    public HilfeFormular(string PathName, string HandbuchTitel, bool KeinHandbuch):this()
    {
      if(PathName == null)
      {
        PathName = "";
      }
      string path;
      // A bare file name has an empty directory part. For example, Hilfe.pdf becomes
      // StartupPath\Hilfe.pdf, while D:\Docs\Hilfe.pdf and a relative sub\x.pdf are used as given.
      if(Path.GetDirectoryName(PathName) == "")
      {
        path = Application.StartupPath + "\\" + PathName;
      }
      else
      {
        path = PathName;
      }
      System.Diagnostics.Trace.WriteLine("PATH " + path);
      if(System.IO.File.Exists(path))
      {
        // For example, title Kasse with KeinHandbuch false yields "FENVITO Avenue - Handbuch
        // Kasse". A null title passes the template with no arguments.
        if(HandbuchTitel != null)
        {
          string type = (KeinHandbuch ? "" : Fenvito.Globalization.Sprachtools.Translate("Handbuch "));
          this.Text = Fenvito.Globalization.Sprachtools.Translate("FENVITO Avenue - {0}{1}", type, HandbuchTitel);
        }
        else
        {
          this.Text = Fenvito.Globalization.Sprachtools.Translate("FENVITO Avenue - {0}");
        }
        // Success requires both that the file exists and that LoadFile returns true. The early
        // return skips the error path below. The "Fit" view is applied only to files that are not
        // manuals.
        if(this.axAcroPDF1.LoadFile(path))
        {
          if(KeinHandbuch)
          {
            this.axAcroPDF1.setView("Fit");
          }
          this.label1.Visible = false;
          return;
        }
      }
      // Reached when the file is missing or cannot be loaded, yet the message reports "not found"
      // in both cases. The message box is shown from inside the constructor, before the form
      // itself appears.
      string message;
      if(KeinHandbuch)
      {
        message = Fenvito.Globalization.Sprachtools.Translate("Die Datei '{0}' konnte im Pfad '{1}' nicht gefunden werden.", HandbuchTitel, path);
      }
      else
      {
        message = Fenvito.Globalization.Sprachtools.Translate("Das Handbuch '{0}' konnte im Pfad '{1}' nicht gefunden werden.", HandbuchTitel, path);
      }
      MessageBox.Show(this, message, Fenvito.Globalization.Sprachtools.Translate("Fehler"), MessageBoxButtons.OK, MessageBoxIcon.Error);
      this.axAcroPDF1.Hide();
      this.label1.Visible = true;
    }
    #endregion
    /// <summary>
    /// Passes the jump-mark name straight to the viewer, which moves to that named destination in
    /// the loaded document.
    /// </summary>
    public void setNamedDest(string Sprungmarke)
    {
      this.axAcroPDF1.setNamedDest(Sprungmarke);
    }
    private void button1_Click(object sender, EventArgs e)
    {
      this.Close();
    }
    /// <summary>
    /// Returns hbt, which holds the enum default when the form was not opened with this type.
    /// </summary>
    public HandBuchTyp HandBuchTyp
    {
      get
      {
        return hbt;
      }
    }
    /// <summary>The manual type of the newer base forms, when the form was opened with one.</summary>
    public Base.Helper.HandBuchTyp? HandBuch
    {
      get
      {
        return handBuch;
      }
    }

  }
}
