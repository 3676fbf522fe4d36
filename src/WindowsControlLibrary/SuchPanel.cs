/*
 * Base search panel: derived panels override SucheBeginnen, its variants, ActiveListView and
 * SuchfeldFokussieren, which throw here. Input handlers send events to OnBenutzereingabe: text
 * boxes restart a delay timer so the search runs after a pause in typing, and other controls
 * search at once when automatic search is on. The panel finds its list views in tab order,
 * registers each with the form and moves focus and selection between them. OnErweitern switches
 * the panel between its first visible width and nearly the form's width. Custom columns are read
 * from the customized table's schema, added as list headers and filled per row.
 */
namespace WindowsControlLibrary
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;

	using WindowsControlLibrary.Benutzerverwaltung;
	using DatabaseLibrary;
	using DatabaseLibrary.Base;
	using DatabaseLibrary.Enums;
	using Fenvito.Globalization;
	using CallaTia;
	using WindowsControlLibrary.Customizing;
	using Fenvito.Rechte;
	using System.Windows.Forms;
	using Fenvito.Dal;
	using Fenvito.Dal.Schema;

	/// <summary>
	/// The designer setup sets ProtectedSperre to true and connects the timer tick. The timer's
	/// Interval is set only in OnBenutzereingabe.
	/// </summary>
	public class SuchPanel : FenvitoUserControl
	{
		#region DeclarationOfVariables
		/// <summary>
		/// Gates SucheBeginnenBeiAutoSuche, which both the timer tick and immediate non-text input
		/// go through.
		/// </summary>
		protected bool automatischeSuche = true;
		/// <summary>
		/// Gates the three SucheBeginnenBeimStart variants.
		/// </summary>
		protected bool sucheBeimStart = true;
		/// <summary>
		/// Number of custom columns from the last schema read that changed the query. Zero or less
		/// makes RefreshCustomColumns return early and FillCustomColumns add nothing.
		/// </summary>
		int customColumsCount;
		/// <summary>
		/// Headers currently added to fenvitoListView for custom columns, in the same order as
		/// customColumnsTypes and the select fragment, so index i matches across all three.
		/// </summary>
		ArrayList customColumnHeaders;
		FenvitoListView fenvitoListView;
		/// <summary>
		/// Raw "Type" strings from SHOW COLUMNS, compared in lower case with "date", "time" and
		/// "tinyint(1)" to choose a display format.
		/// </summary>
		ArrayList customColumnsTypes = new ArrayList();
		/// <summary>
		/// Select fragment such as ", a.field1 , a.field2 ". It starts with a comma, so it can be
		/// appended after fixed columns, or cut with Substring(1) to form its own SELECT list.
		/// </summary>
		string customColumsQuery = "";
		string tableNameShortcut;
		/// <summary>
		/// While true, OnBenutzereingabe ignores every input event, so values filled in by code
		/// trigger no search.
		/// </summary>
		protected bool isLoading;
		/// <summary>
		/// Written by the User setter only. The User getter does not read it.
		/// </summary>
		protected Benutzerverwaltung.User user;
		protected DB_Connection dbConn;
		private bool extended;
		private int defaultWidth;
		/// <summary>
		/// Makes OnVisibleChanged record defaultWidth only once. Later hide and show cycles keep
		/// the first width.
		/// </summary>
		private bool visibleChangedCalled;
		public bool NoAutoFocus;
		#endregion

		/// <summary>
		/// Delay timer for text input. Its Tick is wired to suchTimer_Tick in InitializeComponent.
		/// </summary>
		protected System.Windows.Forms.Timer suchTimer;
		private System.ComponentModel.IContainer components;

		#region Eigenschaften

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Extended
		{
			get
			{
				return extended;
			}

			set
			{
				extended = value;
			}
		}
		
		/// <summary>
		/// The getter returns the static current user. The setter only fills user and dbConn, and
		/// null clears dbConn.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Benutzerverwaltung.User User
		{
			get
			{
				return User.Current;
			}
			set
			{
				user = value;
				if (value != null)
					dbConn = value.Datenbankverbindung;
				else
					dbConn = null;
			}
		}

		public virtual bool SucheBeimStart
		{
			get
			{
				return sucheBeimStart;
			}
			set
			{
				sucheBeimStart = value;
			}
		}

		/// <summary>
		/// Indicates wether an automatic search is performed after input from the user has been received
		/// </summary>
		public virtual bool AutomatischeSuche
		{
			get
			{
				return automatischeSuche;
			}
			set
			{
				automatischeSuche = value;
			}
		}

		#endregion

		/// <summary>
		/// Konstruktor
		/// </summary>
		public SuchPanel()
		{

			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();

		}

		/// <summary>
		/// Moves focus to the next list view in tab order. Example with lists A and B: if A is
		/// focused, B is selected. If B is focused, the loop ends without a next list, so the
		/// search field gets focus. If no list is focused, the first list is selected.
		/// </summary>
		public virtual void Listenwechsel() 
		{
			if ( DesignMode ) return;

			bool foundFocus = false;
			// Stays true only when the focused list is the last one, which sends focus back to the
			// search field.
			bool wichSetSelected = true;
			foreach(ListView lv in ListViews)
			{
				if(foundFocus)
				{
					EnsureListViewSelected(lv);
					wichSetSelected = false;
					break;
				}
				else if (lv.Focused) 
				{
					foundFocus = true;
				} 
			}
			if(!foundFocus) 
			{
				// A parent named "ArtikelFormular" starts at the second list, so that form needs
				// at least two lists here.
				if(Parent.Name != "ArtikelFormular") 
					EnsureListViewSelected((ListView)ListViews[0]);
				else
					EnsureListViewSelected((ListView)ListViews[1]);  // bei zwei SuchPanels
			}
			else if(wichSetSelected) SuchfeldFokussieren();
		}

		/// <summary>
		/// Returns null in the designer. Otherwise a derived panel must override it, and
		/// InsertNewItem depends on it.
		/// </summary>
		public virtual FenvitoListView ActiveListView
		{
			get
			{
				if ( DesignMode ) return null;
				throw new System.NotImplementedException();
			}
		}

        /// <summary>
        /// First brings the nearest TabPage ancestor to the front of its TabControl. If the list
        /// has items and none is selected, it selects the focused item, or the first item when none
        /// is focused. It then gives the list focus.
        /// </summary>
        public void EnsureListViewSelected(ListView lv)
        {
            Control parent = lv.Parent;
            while (parent != null)
            {
                if (parent as TabPage != null)
                {
                    TabPage tabPage = (TabPage)parent;
                    ((TabControl)tabPage.Parent).SelectedTab = tabPage;
                    break;
                }

                parent = parent.Parent;
            }
           

            // Virtual lists report their size through ItemCount rather than Items, so selection
            // goes through SetFocusSelection, by item or by index 0.
            if ( lv as FenvitoVirtualListView != null )
            {
                FenvitoVirtualListView zlv = lv as FenvitoVirtualListView;
                if ( ( zlv.ItemCount != 0 ) && ( zlv.SelectedItems.Count == 0 ) )
                {
                    ListViewItem c = zlv.FocusedItem;
                    if (c != null)
                        zlv.SetFocusSelection(c, true);
                    else
                        zlv.SetFocusSelection(0, true);
                }
            }
            else if ( ( lv.Items.Count != 0 ) && ( lv.SelectedItems.Count == 0 ) )
            {
                if ( lv.FocusedItem != null )
                {
                    lv.FocusedItem.Selected = true;
                    lv.FocusedItem.Focused = true;
                }
                else
                {
                    lv.Items[ 0 ].Selected = true;
                    lv.Items[ 0 ].Focused = true;
                }
            }
            lv.Focus();
        }

		/// <summary>
		/// Depth-first, with children sorted by TabIndex, so the result follows tab order. Every
		/// list found is registered with the form, which must be a FenvitoBaseForm or the cast
		/// throws.
		/// </summary>
		private void FindListViews(Control parent, IList list)
		{
			if ( parent as ListView != null )
			{
				list.Add(parent);
				// The panel also serves the newer base forms (FenvitoBaseForm4).
				Form frm = FindForm();
				// Only a FenvitoBaseForm or an IFenvitoBaseForm gets the registration. With any
				// other form, or none, the list is still collected.
				if (frm is FenvitoBaseForm)
					((FenvitoBaseForm)frm).RegisterListView((ListView)parent);
				else if (frm is Interfaces.IFenvitoBaseForm)
					((Interfaces.IFenvitoBaseForm)frm).RegisterListView((ListView)parent);
			}

			// ControlCollection cannot be sorted in place, so the children are copied to an array
			// and sorted by TabIndex. Array.Sort is not stable, so controls with equal TabIndex
			// come out in no set order.
			Control[] arr = new Control[parent.Controls.Count];
			parent.Controls.CopyTo(arr, 0);
			Array.Sort(arr, new ControlComparer());

			foreach(Control control in arr)
				FindListViews(control, list);
		}

		class ControlComparer : IComparer 
		{
			public int Compare(object x, object y)
			{
				// TabIndex cannot be negative, so the difference cannot overflow. Math.Sign
				// reduces it to -1, 0 or 1.
				return Math.Sign(((Control)x).TabIndex-((Control)y).TabIndex);
			}
		}

		/// <summary>
		/// Each read walks the whole control tree again and registers every list with the form
		/// again. Cache the result when it is needed more than once.
		/// </summary>
		public IList ListViews
		{
			get
			{
				IList lv = new ArrayList();
				FindListViews(this,lv);
				return lv;
			}
		}

		/// <summary>
		/// Toggles the search panel between its recorded width and almost the full form width. This
		/// only works when the parent is directly a FenvitoBaseForm. Expanding also requires read
		/// permission.
		/// </summary>
		public void OnErweitern( Button buErweitern)
		{
			if ( DesignMode ) return;

			// Clears any images so the button shows only translated text. A height of 23 is kept,
			// and any other height becomes 21.
			buErweitern.Image = null;
			buErweitern.ImageList = null;
			buErweitern.BackgroundImage= null;
			buErweitern.TextAlign = ContentAlignment.MiddleCenter;
			if (buErweitern.Height != 23)
				buErweitern.Height = 21;
			toolTip.SetToolTip(buErweitern, Sprachtools.Translate("Blendet die erweiterte Suche ein oder aus - Shift  F3"));
			FenvitoBaseForm frm = Parent as FenvitoBaseForm;

			if (frm == null) return;

			// Collapse: restores the recorded width and anchors left only, so the panel no longer
			// stretches with the form. It re-enables the form's own expand button and shows the
			// form's tab control or panel again.
			if (extended)
			{
				this.Width = defaultWidth;
				this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
				if(buErweitern != null)
					buErweitern.Text = Sprachtools.Translate("Erweitern");
				frm.buErweitern.Enabled = true;
				if (frm.TabControlOderPanel != null) frm.TabControlOderPanel.Visible = true;
				frm.UpdateButtonLocation();
				extended = false;
			}
			else if(frm.PermSet.Query_Read)
			{
				// Expand: the width becomes the form width minus 10, and the panel is anchored on
				// all four sides so it follows resizing.
				this.Width = FindForm().Width-10;
				this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
				if(buErweitern != null)
					buErweitern.Text = Sprachtools.Translate("Verringern");
				// Expands the form through its own button first, then disables that button so the
				// form cannot collapse while the panel is wide. Erweitern is called if the click
				// did not expand it.
				if(!frm.Extended) frm.buErweitern.PerformClick();
				frm.buErweitern.Enabled = false;
				if (frm.TabControlOderPanel != null) frm.TabControlOderPanel.Visible = false;
				if(!frm.Extended) frm.Erweitern();
				frm.UpdateButtonLocation();
				extended = true;
			}
		}

		/// <summary>
		/// Only clears the flag and changes no width. After this call, the next OnErweitern takes
		/// the expand branch.
		/// </summary>
		public virtual void Erweitern() { extended = false;}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged (e);

			if (!visibleChangedCalled)
			{
				visibleChangedCalled = true;
				// Records the width on the first visible change and marks the panel as expanded.
				// The next OnErweitern therefore takes the collapse branch and restores this
				// width.
				defaultWidth = this.Width;
				extended = true;
			}
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Only Tab is handled here. The base call still runs afterwards, so focus moves on as
			// usual.
			if (keyData == Keys.Tab)
			{
				Control ctrl = this.ActiveControl;
				
				if (ctrl as ListView != null)
				{
					ListView lv = (ListView)ctrl;
					// When a list is left with Tab and nothing is selected, its first item is
					// selected and focused.
					if ((lv.Items.Count != 0) && (lv.SelectedItems.Count == 0))
					{
						lv.Items[0].Selected = true;
						lv.Items[0].Focused = true;
					}
				}
				else if (ctrl as TextBox != null)
				{
					// A plain TextBox always searches on Tab. An ITextBox searches only when
					// SucheNachÄnderung is set. The pending timer is cancelled first so the search
					// does not run twice. SucheBeginnen is called directly, so AutomatischeSuche
					// is not checked.
					if (!(ctrl is ITextBox) || ((ITextBox)ctrl).SucheNachÄnderung)
					{
						suchTimer.Stop();
						SucheBeginnen();
					}
				}

			}
			return base.ProcessDialogKey(keyData);
		}

		/// <summary>
		/// Reload, the Tab key and the start and automatic variants all end here, so every concrete
		/// panel must override it.
		/// </summary>
		public virtual  void SucheBeginnen()
		{
			throw new System.NotImplementedException(Sprachtools.Translate("Sie müssen diese methode in abgeleiteten klassen überschreiben."));
		}

	    public virtual void SucheBeginnenMitFremdleistungsartikeln()
	    {
	        throw new System.NotImplementedException(Sprachtools.Translate("Sie müssen diese methode in abgeleiteten klassen überschreiben."));
	    }

	    public virtual void SucheBeginnenMitFremdleistungsarbeitsgängen()
		{
			throw new System.NotImplementedException(Sprachtools.Translate("Sie müssen diese methode in abgeleiteten klassen überschreiben."));
		}

		public virtual void SucheBeginnenBeimStart()
		{
			if (sucheBeimStart) SucheBeginnen();
		}
		public virtual void SucheBeginnenBeimStartMitFremdleistungsarbeitsgängen()
		{
            if (sucheBeimStart) SucheBeginnenMitFremdleistungsarbeitsgängen();
		}
		public virtual void SucheBeginnenBeimStartMitFremdleistungsartikeln()
		{
			if (sucheBeimStart) SucheBeginnenMitFremdleistungsartikeln();
		}

		public virtual void SucheBeginnenBeiAutoSuche()
		{
			if (automatischeSuche) SucheBeginnen();
		}

		public virtual void SuchfeldFokussieren()
		{
			if ( DesignMode ) return;
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// Zero shows the "none found" text, and 5 shows "Datensätze:  5". The back color is reset
		/// to the system control color.
		/// </summary>
		protected void DisplayResultStatus(Control lbSearchresult, int count)
		{
			if (count == 0)
				lbSearchresult.Text = Sprachtools.Translate("Keine Datensätze gefunden.");
			else
				lbSearchresult.Text = Sprachtools.Translate("Datensätze") + ":  " + count;
			lbSearchresult.BackColor = SystemColors.Control;
		}

		/// <summary>
		/// Delay example with an interval of 500 ms: three letters typed 200 ms apart restart the
		/// timer each time, so one search runs 500 ms after the last letter. The interval comes
		/// from the current user's configuration, and the Timer throws if it is less than 1.
		/// </summary>
		protected void OnBenutzereingabe(object sender, EventArgs e)
		{	
			if (isLoading) return;
			if (suchTimer.Enabled) suchTimer.Stop();
			if (sender is TextBox)
			{
				suchTimer.Interval = Benutzerverwaltung.User.Current.Konfig.SuchIntervall;
				suchTimer.Start();
			}
			else
			{
				SucheBeginnenBeiAutoSuche();
			}
		}

		private void suchTimer_Tick(object sender, System.EventArgs e)
		{
			// Stopping first makes each pause in typing produce only one search.
			suchTimer.Stop();
			SucheBeginnenBeiAutoSuche();
		}

		public void StopTimer()
		{
			suchTimer.Stop();
		}

		public virtual ListViewItem InsertNewItem(IDatensatz datensatz )
		{
			return ActiveListView.InsertNewItem( datensatz.ID );
		}


		#region CustomColumns
		/// <summary>
		/// Each read queries the schema again and may rebuild the list's custom headers.
		/// </summary>
		protected string CustomColumns
		{
			get
			{
				RefreshCustomColumnQuery();
				return(customColumsQuery);
			}
		}
		protected virtual void InitializeCustomColumns(  FenvitoListView zlv)
		{
			InitializeCustomColumns( zlv, null );
		}
		/// <summary>
		/// Must run before any refresh, which uses fenvitoListView and customColumnHeaders. A null
		/// shortcut leaves field names unqualified.
		/// </summary>
		protected virtual void InitializeCustomColumns(FenvitoListView zlv, string tableNameShortcut)
		{
			customColumnHeaders = new ArrayList();
			fenvitoListView = zlv;
			this.tableNameShortcut = tableNameShortcut;
		}

		/// <summary>
		/// Also used by RefreshCustomColumns to rebuild the whole list when updating a single row
		/// fails.
		/// </summary>
		public void Reload()
		{
			SucheBeginnen();
		}

		/// <summary>
		/// Needs a Customize licence. For every column of the form's customized table whose name
		/// starts with the custom prefix (ignoring case), it appends ", alias.field " and the
		/// column type. It also creates a header 100 pixels wide whose text is the name without the
		/// prefix. The list and the stored state change only when the new fragment differs from the
		/// old one.
		/// </summary>
		private void RefreshCustomColumnQuery()
		{
			if (CallaTia.Lizenzen.GetLicenseCount(LizenzTyp.Extension_Customize) == 0 )
				return;
			IBaseForm frm = ((IBaseForm)FindForm());
			string tab = ((IBaseForm)FindForm()).Customizing.EntityParameter.Tabelle.TableName;
			using (DataReaderEx colNames =  User.Current.Datenbankverbindung.getResultReaderEx( "SHOW COLUMNS FROM " + tab ) )
			{
				string newCustomColumsQuery="";
				ArrayList newCustomColumnsTypes = new ArrayList();
				int count = 0;
				ArrayList newCustomColumnHeaders = new ArrayList();

				while(colNames.Read())
				{
					string fieldName = colNames.GetString("Field");
					if(fieldName.StartsWith(Customizing.Base.CustomColumnPrefix, StringComparison.OrdinalIgnoreCase))
					{
						newCustomColumsQuery += ", " + (tableNameShortcut!=null?tableNameShortcut+".":"") + fieldName + " ";
						newCustomColumnsTypes.Add(colNames.GetString("Type"));
						count++;

						ColumnHeader colHeader = new ColumnHeader();
						colHeader.Text = fieldName.Substring(Customizing.Base.CustomColumnPrefix.Length);
						colHeader.Width = 100;
						newCustomColumnHeaders.Add(colHeader);
					}
				}
			
				// When the fragment is unchanged, the existing headers, types and count stay in
				// place, so repeated reads do not rebuild the columns.
				if(customColumsQuery != newCustomColumsQuery)
				{
					foreach(ColumnHeader colHeader in customColumnHeaders)
					{
						fenvitoListView.Columns.Remove(colHeader as ColumnHeader);
					}
					foreach(ColumnHeader newColHeader in newCustomColumnHeaders)
					{
					
						fenvitoListView.Columns.Add(newColHeader as ColumnHeader);
					}
					customColumsQuery = newCustomColumsQuery;
					customColumsCount = count;
					customColumnHeaders = newCustomColumnHeaders;
					customColumnsTypes = newCustomColumnsTypes;
				}
			}
		}

		public virtual void RefreshCustomColumns()
		{
			RefreshCustomColumns(null);
		}

		/// <summary>
		/// Updates the custom sub items of one row from the database. The id comes from the item's
		/// Tag, which must hold a boxed int, or from the form's current Record. With neither, it
		/// throws. The stored fragment is used as it is, without reading the schema again.
		/// </summary>
		public virtual void RefreshCustomColumns(ListViewItem listViewItem)
		{
			if (Lizenzen.GetLicenseCount(LizenzTyp.Extension_Customize) == 0 )
				return;

			IBaseForm frab = ((IBaseForm)FindForm());

			if(customColumsCount <= 0 ) return;

			int id;

			if(listViewItem != null)
				id = (int)listViewItem.Tag;
			else
			{
				if ( ((IBaseForm)FindForm()).Record != null )
					id = ((IBaseForm)FindForm()).Record.ID;
				else
					throw new NullReferenceException(Sprachtools.Translate("SuchPanel.RefreshCustomColumns() wurde aufgerufen ohne dass ein aktuelles Objekt zur Verfügung stand.\r\nFür diesen Fall muss dieser Funktion das aktuelle ListViewItem übergeben werden."));
			}

			// Example: table T with alias a and id 42 gives "SELECT a.f1 , a.f2  FROM T a WHERE
			// pk=42 GROUP BY pk".
			string table = ((IBaseForm)FindForm()).Customizing.EntityParameter.Tabelle.TableName + (tableNameShortcut!=null?(" " + tableNameShortcut):"");

			string pkField = ((IBaseForm)FindForm()).Customizing.EntityParameter.Tabelle.PrimaryKey.ColumnName;

			try
			{
	            User.Datenbankverbindung.EnableExceptions();
				using(DataReaderEx reader = Benutzerverwaltung.User.Current.Datenbankverbindung.getResultReaderEx( 
					" SELECT " + customColumsQuery.Substring(1) + " FROM " + table + " WHERE " + pkField + "=" + id.ToString() + " GROUP BY " + pkField))
				{
					if(listViewItem == null) 
					{
						// Finds the row by id when none was passed. If there is no such row, the
						// later SubItems access throws, and the catch reloads the list.
						listViewItem = fenvitoListView.FindByTag(id);
					}
					// Only the first row is read, and GROUP BY on the key leaves one row per id.
					reader.Read();
	                
				
					for(int i = 0; i < reader.FieldCount; i++)
					{
						// Field i is written into the sub item at customColumnHeaders[i].Index.
						// Dates get the short date format, times become HH:MM, and tinyint(1)
						// values read as sbyte become ja or nein. Everything else uses ToString.
						// Unlike FillCustomColumns, these texts pass through
						// Sprachtools.Translate.
						if(customColumnsTypes[i].ToString().ToLower() == "date" &&
						   reader[i].GetType() == typeof(DateTime))
							listViewItem.SubItems[((ColumnHeader)customColumnHeaders[i]).Index].Text = ((DateTime)reader[i]).ToShortDateString();
						else if(customColumnsTypes[i].ToString().ToLower() == "time" &&
								reader[i].GetType() == typeof(DateTime))
						{
							string hour = ((DateTime)reader[i]).Hour.ToString("00");
							string minute = ((DateTime)reader[i]).Minute.ToString("00");
							listViewItem.SubItems[((ColumnHeader)customColumnHeaders[i]).Index].Text = Sprachtools.Translate("{0}:{1}", hour, minute); 
						}
						else if(customColumnsTypes[i].ToString().ToLower() == "tinyint(1)" &&
								 reader[i].GetType() == typeof(sbyte))
						{
							if((sbyte)reader[i] == 1)
							{
								listViewItem.SubItems[((ColumnHeader)customColumnHeaders[i]).Index].Text = Sprachtools.Translate("ja");
							}
							else
							{
								listViewItem.SubItems[((ColumnHeader)customColumnHeaders[i]).Index].Text = Sprachtools.Translate("nein"); 
							}
                            
						}
						else
						{
							listViewItem.SubItems[((ColumnHeader)customColumnHeaders[i]).Index].Text = reader[i].ToString();
						}
					}
				}
			}
			catch
			{
				// Any exception in the block, including a failed query, gives up on the single row
				// and runs the whole search again.
				Reload();
			}
		}
		/// <summary>
		/// Appends customColumsCount sub items read from source starting at position. Example: with
		/// fixed fields 0 to 3 and two custom columns, position 4 appends source[4] and source[5].
		/// Null becomes an empty string. The values line up with the custom headers only if the
		/// item already has a sub item for each earlier column.
		/// </summary>
		protected void FillCustomColumns( ListViewItem destination, IList source, int position)
		{
			for(int i = 0; i < customColumsCount; i++)
			{
				if( source[position] != null )
				{
					if(customColumnsTypes[i].ToString().ToLower() == "date" &&
						source[position].GetType() == typeof(DateTime))
						destination.SubItems.Add(((DateTime)source[position]).ToShortDateString());
					else if(customColumnsTypes[i].ToString().ToLower() == "time" &&
							source[position].GetType() == typeof(DateTime))
					{
						string hour = ((DateTime)source[position]).Hour.ToString("00");
						string minute = ((DateTime)source[position]).Minute.ToString("00");
						destination.SubItems.Add(hour + ":" + minute);
					}
					else if(customColumnsTypes[i].ToString().ToLower() == "tinyint(1)" &&
							source[position].GetType() == typeof(sbyte))
					{
						if((sbyte)source[position] == 1)
						{
							destination.SubItems.Add("ja");
						}
						else
						{
							destination.SubItems.Add("nein");
						}
                            
					}
					else
					{
						destination.SubItems.Add(source[position].ToString());
					}
				}
				else
				{
					destination.SubItems.Add("");
				}
				position++;
			}
		}

		#endregion

		#region Vom Komponenten-Designer generierter Code

		/// <summary> 
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.suchTimer = new System.Windows.Forms.Timer(this.components);
			// 
			// suchTimer
			// 
			this.suchTimer.Tick += new System.EventHandler(this.suchTimer_Tick);
			// 
			// SuchPanel
			// 
			this.Name = "SuchPanel";
			this.ProtectedSperre = true;
			this.Size = new System.Drawing.Size(304, 368);

		}
		#endregion


		#endregion
	}
}
