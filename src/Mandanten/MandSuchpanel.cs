/*
 * Provides a search panel that lists Mandanten records from a dedicated Mandanten database and
 * filters them by a search term and a chosen field. InitDB opens the connection, prompting again
 * on failure, and then selects the first search mode, which triggers the first search. Every edit
 * of the search box or change of mode reruns SucheBeginnen. That method builds a WHERE clause,
 * loads matching rows through MandantList.Generate into zdtMandanten, and rebuilds the list view
 * from them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DatabaseLibrary;
using WindowsControlLibrary;
using Benutzerverwaltung;
using CallaTia;

namespace Mandanten
{
	public class MandSuchpanel : SuchPanel
	{
		/// <summary>
		/// Opened by InitDB and closed before each reconnect and in Dispose; while null,
		/// SucheBeginnen does nothing.
		/// </summary>
		internal DB_Connection dbMandanten;
		/// <summary>
		/// Holds the rows of the latest search; each list item's Tag keeps its cursor position in
		/// this table.
		/// </summary>
		internal FenvitoDataTable zdtMandanten;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox1;
		private WindowsControlLibrary.FenvitoLabel label1;
		private WindowsControlLibrary.FenvitoLabel label2;
		private System.Windows.Forms.GroupBox groupBox2;
		internal WindowsControlLibrary.FenvitoListView lvMandanten;
		private System.Windows.Forms.ColumnHeader chName;
		private System.Windows.Forms.ColumnHeader chDatenbank;
		private System.Windows.Forms.ColumnHeader chServer;
		private System.Windows.Forms.ColumnHeader chID;
		private System.Windows.Forms.TextBox tbSuche;
		private System.Windows.Forms.ComboBox cbArt;
		private System.Windows.Forms.ColumnHeader chSperre;

		public MandSuchpanel() : base()
		{
			InitializeComponent();
		}
		public void Init()
		{
			if (User.Current != null)
			{
				// The five types line up with the five columns ID, Name, Datenbank, Server and
				// Sperre, with only the ID column typed INT.
				this.lvMandanten.SetColumnTypes(new FenvitoColumnTypes[] {FenvitoColumnTypes.INT,
					 															FenvitoColumnTypes.STRING,
																				FenvitoColumnTypes.STRING,
																				FenvitoColumnTypes.STRING, 
																				FenvitoColumnTypes.STRING});
				this.lvMandanten.Load_CustomSortColumn(User.Current.Datenbankverbindung);
			}
		}
		public void InitDB(Benutzerverwaltung.User user)
		{
			Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Valnefen\\Fenvito");
			String login = user.EncryptedLogin;
			String pw = user.EncryptedPassword;
			String server = key.GetValue("Server", "127.0.0.1").ToString();
			UInt32 port = Convert.ToUInt32(key.GetValue("Port", "0"));
			key.Close();
			do
			{
				try
				{
					if (this.dbMandanten != null)
					{
						this.dbMandanten.Close();
					}
					this.dbMandanten = new DB_Connection("Mandanten", server, port, login, pw);
				}
				catch (Exception e)
				{
					if (this.dbMandanten != null)
					{
						this.dbMandanten.Close();
					}
					ConnectionErrorDialog ced = new ConnectionErrorDialog(e, "zur Mandanten-Datenbank", server, port, "root", "", "mandanten");
					if (ced.ShowDialog() == DialogResult.Cancel)
					{
						break;
					}
					server = ced.Server;
					port = UInt32.Parse(ced.Port);
					login = ced.Login;
					pw = ced.Password;
				}
			}
			while (this.dbMandanten == null);
			// Moving from no selection to index 0 raises SelectedIndexChanged, which runs the
			// first search over all fields.
			this.cbArt.SelectedIndex = 0;
		}

		public override void SuchfeldFokussieren()
		{
			this.tbSuche.Focus();
		}

		/// <summary>
		/// Removes backslashes and doubles single quotes, so O'Brien becomes O''Brien; null passes
		/// through unchanged.
		/// </summary>
		private static String EscapeSql(String value)
		{
			if (value == null)
			{
				return value;
			}
			return value.Replace("\\", "").Replace("'", "''");
		}

		public override void SucheBeginnen()
		{
			if (this.dbMandanten == null)
			{
				return;
			}
			String strWhere = "";
			String txt = this.tbSuche.Text;
			// Maps user wildcards to SQL LIKE ones; the default text "*" becomes "%" and then
			// "%%", matching every row.
			txt = txt.Replace("*", "%");
			txt = txt.Replace("?", "_");
			txt = EscapeSql(txt);
			switch (this.cbArt.Text)
			{
				case "Alle Felder": 
					strWhere = "(aName LIKE '" + txt + "%' OR aDbName LIKE '" + txt + "%')";
					break;
				case "Name":
					strWhere = "aName LIKE '" + txt + "%'";
					break;
				case "Datenbank":
					strWhere = "aDbName LIKE '" + txt + "%'";
					break;
				case "Server":
					strWhere = "aHostname_IP LIKE '" + txt + "%'";
					break;
			}
			// Users without MndRead only see the entry whose database, host, port and interface
			// match their current Mandant connection.
			if (!User.Rechte.Permission(Access.MndRead))
			{
				Mandant mnd = User.Mandant;
				DB_Connection dbconn = mnd.DBConn;
				strWhere += " AND aDbName LIKE '" + EscapeSql(mnd.Datenbank) + "' AND aHostname_IP LIKE '" + EscapeSql(dbconn.Server) + "' AND Port=" + dbconn.Port + " AND eInterface LIKE '" + EscapeSql(dbconn.getIFace) + "'";
			}
			// Only rows with a Sperre value of zero or more are listed.
			strWhere += " AND bSperre >= 0";
			this.zdtMandanten = MandantList.Generate(false, strWhere);
			this.zdtMandanten.First();

			lvMandanten.Items.Clear();
			while (!zdtMandanten.EOF)
			{
				int iID = zdtMandanten.GetInt32("MandID");
				ListViewItem lbItem = new ListViewItem(iID.ToString());
				lbItem.SubItems.Add(zdtMandanten.GetString("aName"));
				lbItem.SubItems.Add(zdtMandanten.GetString("aDbName"));
				int iPort;
				iPort = zdtMandanten.GetInt32("Port");
				String iFace = zdtMandanten.GetString("eInterface").ToUpper();
				// mit ':' nach dem Hostname soll default-port ausgeschlossen werden. Außerdem erlauben MySQL und PostgreSQL einen Port in der Datenbanktabelle, aber nicht in der Verbindung.
				if (iPort == 0 || ((iPort == 3306 && iFace.IndexOf("MYSQL") != -1) || (iPort == 5432 && iFace.IndexOf("POSTGRE") != -1)))
				{
					lbItem.SubItems.Add(zdtMandanten.GetString("aHostname_IP"));
				}
				else
				{
					lbItem.SubItems.Add(zdtMandanten.GetString("aHostname_IP") + ":" + iPort.ToString());
				}
				lbItem.SubItems.Add(zdtMandanten.GetString("bSperre"));
				lbItem.Tag = zdtMandanten.Cursor;
				lvMandanten.Items.Add(lbItem);
				zdtMandanten.Next();
			}
		}
		public override FenvitoListView ActiveListView
		{
			get
			{
				return this.lvMandanten;
			}
		}
		/// <summary>
		/// Reruns the search on every keystroke.
		/// </summary>
		private void textBox1_TextChanged(object sender, EventArgs e)
		{
			SucheBeginnen();
		}
		private void cbArt_SelectedIndexChanged(object sender, EventArgs e)
		{
			SucheBeginnen();
		}
		#region Code generated by Windows Designer
		/// <summary>
		/// The connection is closed whether or not disposing is true.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (this.dbMandanten != null)
			{
				this.dbMandanten.Close();
			}
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tbSuche = new System.Windows.Forms.TextBox();
			this.cbArt = new System.Windows.Forms.ComboBox();
			this.label2 = new WindowsControlLibrary.FenvitoLabel();
			this.label1 = new WindowsControlLibrary.FenvitoLabel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lvMandanten = new WindowsControlLibrary.FenvitoListView();
			this.chID = new System.Windows.Forms.ColumnHeader();
			this.chName = new System.Windows.Forms.ColumnHeader();
			this.chDatenbank = new System.Windows.Forms.ColumnHeader();
			this.chServer = new System.Windows.Forms.ColumnHeader();
			this.chSperre = new System.Windows.Forms.ColumnHeader();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.tbSuche);
			this.groupBox1.Controls.Add(this.cbArt);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(394, 80);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = " Suche";
			// 
			// tbSuche
			// 
			this.tbSuche.Location = new System.Drawing.Point(88, 24);
			this.tbSuche.Name = "tbSuche";
			this.tbSuche.Size = new System.Drawing.Size(168, 21);
			this.tbSuche.TabIndex = 1;
			this.tbSuche.Text = "*";
			this.tbSuche.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			// 
			// cbArt
			// 
			this.cbArt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbArt.Items.AddRange(new object[] {
				"Alle Felder",
				"Name",
				"Datenbank",
				"Server"});
			this.cbArt.Location = new System.Drawing.Point(264, 24);
			this.cbArt.Name = "cbArt";
			this.cbArt.Size = new System.Drawing.Size(121, 23);
			this.cbArt.TabIndex = 3;
			this.cbArt.SelectedIndexChanged += new System.EventHandler(this.cbArt_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 21);
			this.label2.TabIndex = 2;
			this.label2.Text = "Suchbegriffe";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 50);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(376, 21);
			this.label1.TabIndex = 0;
			this.label1.Text = "-";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.lvMandanten);
			this.groupBox2.Location = new System.Drawing.Point(0, 80);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(394, 520);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = " Mandanten";
			// 
			// lvMandanten
			// 
			this.lvMandanten.AllowColumnReorder = true;
			this.lvMandanten.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lvMandanten.BackColor = System.Drawing.SystemColors.Window;
			this.lvMandanten.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.chID,
				this.chName,
				this.chDatenbank,
				this.chServer,
				this.chSperre});
			this.lvMandanten.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lvMandanten.FullRowSelect = true;
			this.lvMandanten.GridLines = true;
			this.lvMandanten.HideSelection = false;
			this.lvMandanten.Location = new System.Drawing.Point(8, 20);
			this.lvMandanten.Name = "lvMandanten";
			this.lvMandanten.Protected = false;
			this.lvMandanten.Size = new System.Drawing.Size(378, 492);
			this.lvMandanten.TabIndex = 0;
			this.lvMandanten.UseCompatibleStateImageBehavior = false;
			this.lvMandanten.View = System.Windows.Forms.View.Details;
			// 
			// chID
			// 
			this.chID.Text = "ID";
			this.chID.Width = 25;
			// 
			// chName
			// 
			this.chName.Text = "Name";
			this.chName.Width = 100;
			// 
			// chDatenbank
			// 
			this.chDatenbank.Text = "Datenbank";
			this.chDatenbank.Width = 100;
			// 
			// chServer
			// 
			this.chServer.Text = "Server";
			this.chServer.Width = 100;
			// 
			// chSperre
			// 
			this.chSperre.Text = "Sperre";
			// 
			// MandSuchpanel
			// 
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Name = "MandSuchpanel";
			this.Size = new System.Drawing.Size(394, 600);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
