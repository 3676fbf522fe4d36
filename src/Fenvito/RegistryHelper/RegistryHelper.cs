/*
 * Writes chosen values from three registry keys under the current user's hive to a .reg text file
 * in the application's startup folder. Regkopieren lists the value names for each key and hands
 * each list to its reader method. Each reader returns a bracketed section header followed by one
 * quoted name=value line per name. The three results are joined with a "\n" marker between
 * sections, and Speichern writes them under the file header, then reports success or the error in
 * a message box. The form itself shows nothing.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace Fenvito.RegistryHelper
{
	/// <summary>
	/// Only a host for the export: InitializeComponent sets just the size and title, adds no
	/// controls, and the work runs when Regkopieren is called.
	/// </summary>
	public class RegistryHelper : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // RegistryHelper
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Name = "RegistryHelper";
            this.Text = "Registry";
			this.ResumeLayout(false);			
		}
		
		public RegistryHelper()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// The sections appear in the file in the order of the AddRange calls below: the main key,
		/// then Mandant, then MySQL_Direct.
		/// </summary>
		public void Regkopieren()
		{
//			Registryteile holen
			ArrayList drin = new ArrayList();
			drin.Add("User");
			drin.Add("Path");
			drin.Add("Port");
			drin.Add("Password");
			drin.Add("Database");
			drin.Add("Interface");
			drin.Add("Server");
			
			ArrayList drin2 = new ArrayList();
			drin2.Add("Password");
			drin2.Add("Mandant");
			
			ArrayList drin3 = new ArrayList();
			drin3.Add("Option");
			drin3.Add("Compress");
			drin3.Add("Connection Timeout");
			drin3.Add("CR_Driver");

			ArrayList xx = new ArrayList();
			xx.AddRange(getRegistryeinträgeFenvito(drin));
			// Speichern turns this exact one-character entry into an empty line, so each section
			// after the first starts after a blank line.
			xx.Add("\n");
			xx.AddRange(getRegistryeinträgeMand(drin2));
			xx.Add("\n");
			xx.AddRange(getRegistryeinträgeMySqlDirect(drin3));

			Speichern(xx);
		}

		/// <summary>
		/// Returns the section header first, then one line per requested name, in list order; the
		/// Mandant and MySQL_Direct readers differ only in the subkey path.
		/// </summary>
		private ArrayList getRegistryeinträgeFenvito(ArrayList Schlüssel)
		{
			ArrayList Ergebnis = new ArrayList();
			
			string schlz;
			object standwertz;
			string regz;
			
			// Brackets around root plus subkey path form a .reg section line; the root part is the
			// string form of the RegUtils.RegistryRootKeys value.
			schlz =  "[" + RegUtils.RegistryRootKeys.HKEY_CURRENT_USER + "\\Software\\Valnefen\\Fenvito" + "]";
			Ergebnis.Add(schlz);

			for(int i = 0; i < Schlüssel.Count; i++)
			{
				schlz=Schlüssel[i].ToString();
				// An empty string is passed as the fallback value, and Convert.ToString turns a
				// null result into "", so Replace below never sees null.
				standwertz=new object();standwertz="";
				regz= Convert.ToString(RegUtils.ReadValue(RegUtils.RegistryRootKeys.HKEY_CURRENT_USER, 
					"Software\\Valnefen\\Fenvito", schlz, standwertz));
				// Backslashes are doubled before quotes are escaped; the other order would double
				// the backslash just added before each quote. Example: C:\a"b becomes C:\\a\"b.
				Ergebnis.Add("\""+schlz+"\"=\""+regz.Replace("\\", "\\\\").Replace("\"", "\\\"")+"\"");
			}
			return Ergebnis;
		}

		private ArrayList getRegistryeinträgeMand(ArrayList Schlüssel)
		{
			ArrayList Ergebnis = new ArrayList();
			
			string schlz;
			object standwertz;
			string regz;
			
			schlz =  "[" + RegUtils.RegistryRootKeys.HKEY_CURRENT_USER + "\\Software\\Valnefen\\Fenvito\\Mandant" + "]";
			Ergebnis.Add(schlz);

			for(int i = 0; i < Schlüssel.Count; i++)
			{
				schlz=Schlüssel[i].ToString();
				standwertz=new object();standwertz="";
				regz=  Convert.ToString(RegUtils.ReadValue(RegUtils.RegistryRootKeys.HKEY_CURRENT_USER, 
					"Software\\Valnefen\\Fenvito\\Mandant", schlz, standwertz));
				Ergebnis.Add("\""+schlz+"\"=\""+regz.Replace("\\", "\\\\").Replace("\"", "\\\"")+"\"");
			}
			return Ergebnis;
		}

		private ArrayList getRegistryeinträgeMySqlDirect(ArrayList Schlüssel)
		{
			ArrayList Ergebnis = new ArrayList();
			
			string schlz;
			object standwertz;
			string regz;
			
			schlz =  "[" + RegUtils.RegistryRootKeys.HKEY_CURRENT_USER + "\\Software\\Valnefen\\Fenvito\\MySQL_Direct" + "]";
			Ergebnis.Add(schlz);

			for(int i = 0; i < Schlüssel.Count; i++)
			{
				schlz=Schlüssel[i].ToString();
				standwertz=new object();standwertz="";
				regz=  Convert.ToString(RegUtils.ReadValue(RegUtils.RegistryRootKeys.HKEY_CURRENT_USER, 
					"Software\\Valnefen\\Fenvito\\MySQL_Direct", schlz, standwertz));
				Ergebnis.Add("\""+schlz+"\"=\""+regz.Replace("\\", "\\\\").Replace("\"", "\\\"")+"\"");
			}
			return Ergebnis;
		}

		private void Speichern(ArrayList Ergebnis)
        {
            // The file sits next to the executable under a fixed name, so each export replaces the
            // previous one.
            string reg = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Zephirregistry.reg");

            try
            {
                // The false argument overwrites rather than appends.
                using (StreamWriter SW = new StreamWriter(reg, false, Encoding.Default))
                {
                    // This header line must come first for the file to be taken as a registry
                    // import file.
                    SW.WriteLine("Windows Registry Editor Version 5.00");
                    SW.WriteLine();
                    for (int i = 0; i < Ergebnis.Count; i++)
                    {
                        // Only entries equal to the "\n" marker become blank lines; every other
                        // entry is written as it stands.
                        if (Ergebnis[i].ToString() == "\n")
                        {
                            SW.WriteLine();
                        }
                        else
                        {
                            SW.WriteLine(Ergebnis[i].ToString());
                        }

                    }
                    SW.Close();
                }
            }
            catch (Exception ex)
            {
				MessageBox.Show("Fehler beim Schreiben der Datei '" + reg + "': " + ex.Message,
					Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Error);
				// Returning here keeps the success message from showing after a failed write.
				return;
            }
			MessageBox.Show("Export erfolgreich beendet");
		}
	}
}
