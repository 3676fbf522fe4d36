/*
 * Stores each user's column order, widths, visibility and sort choice for a DataGridView in
 * database tables, under a name built for the grid, and puts them back when the grid is shown.
 * DataGridViewColumnsSetzen runs once the grid becomes visible on a form. It resolves the name
 * through DataGridViewName, brings stored rows into line with the current columns through
 * Load_DataGridViewDataTable, applies them through SpaltenreihenfolgeSetzen and can then restore
 * the stored sort. After loading, width, display-index and header-click overrides set the flags
 * spalteverändert and sortierungverändert, and OnHandleDestroyed passes changed state to
 * SaveDataGridViewColumns. A header context menu offers sorting and column editing, and WndProc
 * raises IsScrolled on scroll messages and turns a notify double-click into OnDoubleClick.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DatabaseLibrary;
using WindowsControlLibrary.Misc;
using WindowsControlLibrary.BaseControls.ListViewControl;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Base;
using System.Security.Cryptography;
using WindowsControlLibrary.Interop;
using System.Reflection;
using WindowsControlLibrary.Interfaces;
using System.Security.Principal;
using System.IO;
using System.Linq;

namespace WindowsControlLibrary.BaseControls {
	[DesignerCategory("Form")]
	public class FenvitoDataGridView : DataGridView, IGlobalization {

		#region Public Propertys

		/// <summary>
		/// Filled by SetColumnTypes with one entry per column, keyed by the column object rather
		/// than its index.
		/// </summary>
		internal Dictionary<DataGridViewColumn, FenvitoColumnTypes> types = null;
		/// <summary>
		/// Shown by OnMouseDown only on a right-click over a column header; separate from
		/// contextMenu, which InitializeComponent assigns as the control's own ContextMenu.
		/// </summary>
		protected ContextMenu columnContextMenu;
		/// <summary>
		/// Client point where the header menu was opened; the sort menu handlers hit-test it later
		/// to find out which column was meant.
		/// </summary>
		private Point contextMenuPos;
		/// <summary>
		/// Together with dbConn, set in Init only when a user is logged in; every database method
		/// dereferences both.
		/// </summary>
		private User user;
		private DB_Connection dbConn;
		private MenuItem separatorSortFit;
		private MenuItem sortAsc;
		private MenuItem sortDesc;
		protected bool isProtected;
		/// <summary>
		/// Set by sorting through a header click or the menu, and cleared by
		/// SaveDataGridViewColumns once the sort row is written.
		/// </summary>
		protected bool sortierungverändert;
		/// <summary>
		/// Set by width, order or editor changes after loading, and cleared by
		/// SaveDataGridViewColumns once the column rows are written.
		/// </summary>
		protected bool spalteverändert;
		/// <summary>
		/// Set at the end of DataGridViewColumnsSetzen, which also returns early on it; the change
		/// overrides check it so that applying the stored layout does not count as a user change.
		/// </summary>
		public bool userSettingsLoaded;
		/// <summary>
		/// Gates both the automatic load in OnVisibleChanged and the automatic save in
		/// OnHandleDestroyed.
		/// </summary>
		private bool autoSaveUserSettings = true;
		/// <summary>
		/// Cached widths by physical column index; ShowColumn restores a column's width from here,
		/// and SpaltenreihenfolgeSetzen replaces the whole array.
		/// </summary>
		private int[] Spaltenbreiten;
		public int aktuellesortierspalte;
		public bool SortierreihenfolgeAusDB = true;
		protected bool sortOnHeaderClick = true;
		protected sbyte aktuellesortierrichtung = 1;

		#endregion Public Propertys

		#region Konstanten

		/// <summary>
		/// Added to a column's width when an arrow prefix is put on its header and subtracted when
		/// the prefix is removed, so the header text keeps its room.
		/// </summary>
		public const int SortIconWidth = 15;
		/// <summary>
		/// Header prefixes for ascending (c1) and descending (c2); both are two characters long,
		/// which SetSortedColumnImage relies on when it strips them with Remove(0, 2).
		/// </summary>
		public const string c1 = "▲ ";
		public const string c2 = "▼ ";

		/// <summary>
		/// Window message numbers checked in WndProc after the base grid has handled each message.
		/// </summary>
		private const int WM_HSCROLL = 0x0114;
		private const int WM_VSCROLL = 0x0115;
		private const int WM_MOUSEWHEEL = 0x020A;
		private const int OCM_NOTIFY = 0x204E;
		private const int NM_DBLCLK = -3;

		#endregion Konstanten

		#region Eigene Events

		/// <summary>
		/// Raised at the end of every header click, whether or not the click sorted.
		/// </summary>
		public event EventHandler HeaderClicked;

		/// <summary>
		/// Raised before stored settings are read; UserSettingsLoaded follows on every path that
		/// finishes loading, including the fallback to default widths.
		/// </summary>
		public event EventHandler UserSettingsLoading;
		public event EventHandler UserSettingsLoaded;
		/// <summary>
		/// Raised first in SaveDataGridViewColumns, before anything is read from the grid, so
		/// handlers can still adjust columns.
		/// </summary>
		public event EventHandler BeforeSaveUserSettings;

		#endregion Eigene Events

		#region Euvat

		public delegate void ScrollEventHandler(object sender, ScrollEventArgs e);

		/// <summary>
		/// Raised from WndProc for vertical, horizontal and mouse-wheel scroll messages.
		/// </summary>
		public event ScrollEventHandler IsScrolled;

		#endregion

		#region Constructors / Destructors

		/// <summary>
		/// Without a logged-in user it returns before Init, so columnContextMenu, user and dbConn
		/// stay null; OnMouseDown checks the menu for null, and the load and save paths check
		/// User.Current.
		/// </summary>
		public FenvitoDataGridView()
			: base() {
			// Dieser Aufruf ist für den Designer erforderlich.
			InitializeComponent();
			if (User.Current == null) { return; }
			Init(true);
			columnContextMenu.Popup += new EventHandler(contextMenu_Popup);
		}

		/// <summary>
		/// Unlike the default constructor, this one runs Init without checking for a user and does
		/// not attach the Popup handler.
		/// </summary>
		[Obsolete("bitte den standardconstructor nehmen und die headerstyle property verwenden")]
		public FenvitoDataGridView(bool Sortable)
			: base() {
			Init(Sortable);
		}

		#endregion

		#region Methoden

		/// <summary>
		/// Loads the stored layout once per instance. A name shorter than four characters makes it
		/// return without setting userSettingsLoaded, so the next visibility change tries again.
		/// </summary>
		public void DataGridViewColumnsSetzen() {
			if (userSettingsLoaded) { return; }

			if (datagridViewName == null || datagridViewName.Length < 4) {
				datagridViewName = DataGridViewName(this);
				if (datagridViewName == null || datagridViewName.Length < 4) {
					return;
				}
			}

			Trace.WriteLine("SetdatagridViewColumns", "ZDGV");
			if (UserSettingsLoading != null) {
				UserSettingsLoading(this, EventArgs.Empty);
			}

			// All three arrays are indexed by physical column index and are filled in that order
			// from rows sorted by PhysicalIndex.
			int[] indices = new int[Columns.Count];
			int[] spaltenbreiten = new int[Columns.Count];
			bool[] spaltensichtbarkeiten = new bool[Columns.Count];

			FenvitoDataTable dataG_T = null;
			// Finds an id only when this user already has at least one column row for the grid;
			// otherwise null leads to the default-width branch.
			string datagridViewID = dbConn.gettext("SELECT dg.datagridViewID FROM datagridviews dg join datagridviewcolumnindices c on dg.datagridViewID = c.datagridViewID WHERE dg.aName='" + DataGridViewName(this) + "' AND c.UserID=" + user.ID.ToString() + " LIMIT 1");
			// Load_DataGridViewDataTable returns null once the name is in user.DataGridViews_HT,
			// so later grids with the same name in the session read the rows directly in the else
			// branch.
			if (datagridViewID != null) {
				dataG_T = Load_DataGridViewDataTable(datagridViewID);
			}

			int virtuelleSpalte = 0;
			int FreierIndex = 0;
			// The reconciled table is used only when it has exactly one row per column; any other
			// count falls through to reading the rows directly.
			if (dataG_T != null && dataG_T.RowCount == Columns.Count) {
				// Sorting by PhysicalIndex makes the counter i equal the physical column index of
				// the current row.
				dataG_T.Sort(delegate (Object x, Object y) { return (Int32)(x) - (Int32)(y); }, dataG_T.GetOrdinal("PhysicalIndex"));
				int i = 0;
				int widthIdx = dataG_T.GetOrdinal("Width");
				int visIdx = dataG_T.GetOrdinal("bVisible");
				int vindizIdx = dataG_T.GetOrdinal("VirtualIndex");
				dataG_T.First();
				while (!dataG_T.EOF) {
					virtuelleSpalte = dataG_T.GetInt32(vindizIdx);
					// A stored display index at or beyond the column count is replaced by a free
					// slot: the query takes the smallest kind of "used index + 1" that is unused
					// and in range. With 4 columns and stored indices 0,1,4,3, the candidates 1
					// (used), 2 (free), 4 and 5 (out of range) leave 2. An empty result converts
					// to 0.
					if (virtuelleSpalte >= dataG_T.RowCount) {
						FreierIndex = Convert.ToInt32(dbConn.getSingleColumn("SELECT virtualindex + 1 AS FreierIndex FROM datagridviewcolumnindices WHERE datagridViewID=" + datagridViewID + " AND UserID=" + user.ID.ToString() + " AND !(virtualindex + 1 IN (SELECT virtualindex FROM datagridviewcolumnindices WHERE datagridViewID=" + datagridViewID + " AND UserID=" + user.ID.ToString() + ")) AND virtualindex + 1 < " + dataG_T.RowCount.ToString() + " GROUP BY virtualindex").Cast<object>().FirstOrDefault());
						virtuelleSpalte = FreierIndex;
						dataG_T[vindizIdx] = virtuelleSpalte;
						// Rewrites only stored rows whose virtual index equals the row count
						// exactly, so the database matches the value just put in the table.
						dbConn.nonquery("UPDATE datagridviewcolumnindices SET virtualindex = " + FreierIndex.ToString() + " WHERE virtualindex = " + dataG_T.RowCount.ToString() + " AND UserID=" + user.ID.ToString() + " AND datagridViewID=" + datagridViewID);
					}

					spaltensichtbarkeiten[i] = dataG_T.GetBoolean(visIdx);
					indices[i] = virtuelleSpalte;
					spaltenbreiten[i] = dataG_T.GetInt32(widthIdx);

					dataG_T.Next();
					++i;
				}
			}
			else {
				// No rows for this user yet: the current widths become the cached defaults and no
				// stored layout is applied.
				if (datagridViewID == null) {
					StandardspaltenSetzen();
					userSettingsLoaded = true;
					if (UserSettingsLoaded != null) {
						UserSettingsLoaded(this, EventArgs.Empty);
					}
					return;
				}

				// Reader fallback, also ordered by PhysicalIndex. Running out of rows before every
				// column has one falls back to the defaults in the same way as having no rows.
				using (DataReaderEx reader = dbConn.getResultReaderEx("SELECT bVisible,VirtualIndex,Width FROM datagridviewcolumnindices WHERE datagridViewID=" + datagridViewID + " AND UserID=" + user.ID.ToString() + " ORDER BY PhysicalIndex")) {
					for (int columnIndex = 0; columnIndex < Columns.Count; ++columnIndex) {

						if (!reader.Read()) {
							StandardspaltenSetzen();
							userSettingsLoaded = true;
							if (UserSettingsLoaded != null) {
								UserSettingsLoaded(this, EventArgs.Empty);
							}
							return;
						}

						virtuelleSpalte = reader.GetInt32("VirtualIndex");
						if (virtuelleSpalte >= reader.Rows) {
							FreierIndex = Convert.ToInt32(dbConn.getSingleColumn("SELECT virtualindex + 1 AS FreierIndex FROM datagridviewcolumnindices WHERE datagridViewID=" + datagridViewID + " AND UserID=" + user.ID.ToString() + " AND !(virtualindex + 1 IN (SELECT virtualindex FROM datagridviewcolumnindices WHERE datagridViewID=" + datagridViewID + " AND UserID=" + user.ID.ToString() + ")) AND virtualindex + 1 < " + reader.Rows.ToString() + " GROUP BY virtualindex").Cast<object>().FirstOrDefault());
							virtuelleSpalte = FreierIndex;
							dbConn.nonquery("UPDATE datagridviewcolumnindices SET virtualindex = " + FreierIndex.ToString() + " WHERE virtualindex = " + reader.Rows.ToString() + " AND UserID=" + user.ID.ToString() + " AND datagridViewID=" + datagridViewID);
						}
						spaltensichtbarkeiten[columnIndex] = reader.GetBoolean("bVisible");
						indices[columnIndex] = virtuelleSpalte;
						spaltenbreiten[columnIndex] = reader.GetInt32("Width");
					}
				}
			}

			// Display indices are assigned before visibility and widths; see
			// SpaltenreihenfolgeSetzen.
			SpaltenreihenfolgeSetzen(spaltenbreiten, indices, spaltensichtbarkeiten);

			// sortierung aus DB lesen machen wir aber nur wenn wir SortierreihenfolgeAusDB auf true haben
			if (SortierreihenfolgeAusDB && this.GetType().Equals(typeof(FenvitoDataGridView))) {

				using (DataReaderEx reader = dbConn.getResultReaderEx("SELECT s.SortColumnIdx,s.bAsc FROM datagridviews dg join datagridviewcolumnsort s on dg.datagridViewID = s.datagridViewID WHERE dg.aName='" + DataGridViewName(this) + "' AND s.UserID=" + user.ID.ToString())) {
					if (reader.Read()) {
						// With no sort row the fields keep their current values, by default column
						// 0 ascending.
						aktuellesortierspalte = reader.GetInt32(0);
						aktuellesortierrichtung = reader.GetSByte(1);
					}
				}

				// SortBy draws the arrow again itself; this is harmless, because
				// SetSortedColumnImage strips any existing prefix before adding one.
				SetSortedColumnImage(aktuellesortierspalte, aktuellesortierrichtung);
				SortBy(aktuellesortierspalte, aktuellesortierrichtung);
			}

			// Set only after the layout is applied, so the width and display-index events fired
			// while applying it leave spalteverändert unchanged.
			userSettingsLoaded = true;
			if (UserSettingsLoaded != null) {
				UserSettingsLoaded(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Cache for DataGridViewName; a value shorter than four characters is treated as not yet
		/// computed.
		/// </summary>
		private string datagridViewName = null;
		private IContainer components;
		public ContextMenu contextMenu;

		/// <summary>
		/// Builds a key of at most 100 characters. The suffix n is "." plus the control name, or
		/// "$" plus the type's full name when the name is empty. The prefix is the containing
		/// form's type name; without a form it is built from the call stack and the chain of parent
		/// controls.
		/// </summary>
		private string DataGridViewName(FenvitoDataGridView LV) {
			if (datagridViewName == null || datagridViewName.Length < 4) {
				string Fullname = "";
				string n = LV.Name == "" ? "$" + LV.GetType().FullName : "." + LV.Name;
				try {
					var frm = LV.FindForm();
					if (frm != null) {
						Fullname = frm.GetType().FullName;
					}
					else {   //keine Form für das LV gefunden
						string classStack = "";
						string containerStack = "";
						var st = new StackTrace();
						bool isInFenvitoForm = false;
						// Only constructor frames are checked; the first one whose declaring type,
						// or a type it derives from, is ZeBaFo, ZeBaFo2 or SyWiFoFo stops the
						// search.
						foreach (var frame in st.GetFrames()) {
							classStack = "";
							var method = frame.GetMethod();
							if (method.IsConstructor) {
								var ReflectedTyp = method.DeclaringType;
								while (ReflectedTyp != null) {
									if (ReflectedTyp.Equals(ZeBaFo) || ReflectedTyp.Equals(ZeBaFo2) || ReflectedTyp.Equals(SyWiFoFo)) {
										isInFenvitoForm = true;
										break;
									}

									var BaseTyp = ReflectedTyp.BaseType;
									if (BaseTyp != null) {
										if (BaseTyp.Equals(ZeBaFo) || ReflectedTyp.Equals(ZeBaFo2) || BaseTyp.Equals(SyWiFoFo)) {
											classStack = method.ReflectedType.FullName + ":" + classStack;
											isInFenvitoForm = true;
											break;
										}
									}
									// Class names are added in front, so classStack reads from
									// base type to derived type, each ending with a colon.
									classStack = ReflectedTyp.Name + ":" + classStack;

									ReflectedTyp = BaseTyp;
								}
							}
							if (isInFenvitoForm) {
								containerStack = "";
								// Parent names are added in front as well, giving outermost
								// container first and the direct parent last.
								var parent = LV.Parent;
								while (parent != null) {
									containerStack = parent.Name + ":" + containerStack;
									parent = parent.Parent;
								};

								Fullname = classStack + containerStack.TrimEnd(':');
								break;
							}
						}
					}
				}
				catch {
					// Any exception leaves Fullname as far as it was built, and the name is still
					// computed from that.
					Trace.WriteLine("Kein Form für '" + n + " / " + LV.GetType()?.ToString() + "' gefunden!", "ZDGV$");
				}

				// For long names, a Base64 RIPEMD-160 digest of the prefix (20 bytes, so 28
				// characters) is put in front after "=". Truncation then keeps a part that depends
				// on the whole prefix: with n ".grid1" the prefix is cut to 94 characters, the 29
				// hash characters plus the first 65 of the original.
				if ((Fullname + n).Length > 100) {
					try {
						MemoryStream memStream = new MemoryStream();
						BinaryWriter writer = new BinaryWriter(memStream, System.Text.Encoding.Default);
						writer.Write(Fullname);
						writer.Flush();
						// ripemd160 is a single static instance shared by all grids and is reset
						// before each hash.
						ripemd160.Initialize(); Fullname = "=" + System.Convert.ToBase64String(ripemd160.ComputeHash(memStream.ToArray())) + Fullname;
						writer.Close();
					}
					catch {
					}
				}
				int MaxAllowedChars = 100 - n.Length;
				if (Fullname.Length > MaxAllowedChars) {
					Fullname = Fullname.Substring(0, MaxAllowedChars);
				}
				datagridViewName = Fullname + n;
			}
			return datagridViewName;
		}
		/// <summary>
		/// Maps field names to columns by reflecting this type's fields of exactly type
		/// DataGridViewColumn that belong to Columns. If only some columns are found, it starts
		/// over with the base type's fields whose declared type derives directly from
		/// DataGridViewColumn. A reflection error is traced and returns whatever was collected.
		/// </summary>
		private Dictionary<string, DataGridViewColumn> ExtractColumnNames() {
			Dictionary<string, DataGridViewColumn> retDict = new Dictionary<string, DataGridViewColumn>();
			try {
				DataGridViewColumn curCol;
				foreach (FieldInfo f in this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)) {
					if (f.FieldType.Equals(typDataGridViewColumn)) {
						curCol = (DataGridViewColumn)f.GetValue(this);
						if (Columns.IndexOf(curCol) > -1) {
							retDict.Add(f.Name, curCol);
						}
					}
				}
				if (retDict.Count > 0 &&
					retDict.Count < Columns.Count)  //Besondere Felder bei Benutzer-FenvitoDataGridView´s 
				{
					retDict.Clear();
					foreach (FieldInfo f in this.GetType().BaseType.GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)) {
						if (f.FieldType != null && f.FieldType.BaseType != null && f.FieldType.BaseType.Equals(typDataGridViewColumn)) {
							curCol = (DataGridViewColumn)f.GetValue(this);
							if (Columns.IndexOf(curCol) > -1) {
								retDict.Add(f.Name, curCol);
							}
						}
					}
				}
			}
			catch (Exception ex) {
				Trace.WriteLine(ex.Message, "FenvitoDataGridView.ExtractColumnNames");
			}
			return retDict;
		}
		/// <summary>
		/// Walks up the parent controls to the first one that has a field with this grid's Name
		/// holding this grid, and takes that container's column fields as names. With no parent,
		/// the first GetType call throws and the catch returns an empty dictionary.
		/// </summary>
		private Dictionary<string, DataGridViewColumn> ExtractColumnNamesEx() {
			Dictionary<string, DataGridViewColumn> retDict = new Dictionary<string, DataGridViewColumn>();
			try {
				var par = this.Parent;
				FieldInfo t;
				DataGridViewColumn curCol;
				Type DGVColType = typeof(DataGridViewColumn);
				do {
					t = par.GetType().GetField(this.Name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
					if (t != null &&
						t.GetValue(par).Equals(this)) {
						foreach (FieldInfo f in par.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)) {
							if (f.FieldType != null && f.FieldType.BaseType != null && f.FieldType.BaseType.Equals(DGVColType)) {
								curCol = (DataGridViewColumn)f.GetValue(par);
								if (Columns.IndexOf(curCol) > -1) {
									retDict.Add(f.Name, curCol);
								}
							}
						}
					}
					if (retDict.Count > 0) {
						break;
					}
					par = par.Parent;
				} while (par != null);
			}
			catch (Exception ex) {
				Trace.WriteLine(ex.Message, "FenvitoDataGridView.ExtractColumnNames2");
			}
			return retDict;
		}
		public void HideColumn(DataGridViewColumn CD) {
			HideColumn(CD, false);
		}
		/// <summary>
		/// Unless Silent is set, the stored layout is loaded first, so loading it later cannot
		/// override the hide with the stored visibility.
		/// </summary>
		public void HideColumn(DataGridViewColumn CD, bool Silent) {
			if (!Silent) {
				if (!userSettingsLoaded) {
					DataGridViewColumnsSetzen();
				}
			}
			var ii = CD.Index;
			Columns[ii].Visible = false;
			Spaltensichtbarkeitlesen()[ii] = false;
		}
		/// <summary>
		/// The point is mapped to a column index by the grid's own hit test, which respects
		/// display order, row headers and scrolling. A point on no column returns -1.
		/// </summary>
		private int Hittest(Point P) {
			return HitTest(P.X, P.Y).ColumnIndex;
		}
		/// <summary>
		/// Builds the header menu in this order: ascending, descending, separator, column editor,
		/// auto-fit. contextMenu_Popup makes the first three visible again each time the menu
		/// opens.
		/// </summary>
		private void Init(bool Sortable) {
			columnContextMenu = new ContextMenu();
			sortAsc = new MenuItem(Sprachtools.Translate("Aufsteigend sortieren"), new EventHandler(SortierungAufsteigend));
			sortDesc = new MenuItem(Sprachtools.Translate("Absteigend sortieren"), new EventHandler(SortierungAbsteigend));
			separatorSortFit = new MenuItem("-");

			columnContextMenu.MenuItems.Add(sortAsc);
			columnContextMenu.MenuItems.Add(sortDesc);
			columnContextMenu.MenuItems.Add(separatorSortFit);
			columnContextMenu.MenuItems.Add(Sprachtools.Translate("Spalten anpassen.."), new EventHandler(Spalten_Anpassen));
			columnContextMenu.MenuItems.Add(Sprachtools.Translate("Spalten automatisch anpassen"), new EventHandler(Spalten_AutoAnpassen));

			if (User.Current != null) {
				user = User.Current;
				dbConn = user.Datenbankverbindung;
			}

			this.DefaultCellStyle.SelectionBackColor = FenvitoColors.Scrollfarbe;
		}
		/// <summary>
		/// Hides the base Update with `new`, so only calls made through this type reapply the
		/// selection color.
		/// </summary>
		public new void Update()                                  // bei Scrollbalken sonst neue Scrollbar
		{
			this.DefaultCellStyle.SelectionBackColor = FenvitoColors.Scrollfarbe;
			base.Update();
		}
		/// <summary>
		/// Translates the current header texts in place, so a second call passes already translated
		/// text to TranslateVar.
		/// </summary>
		public void InitializeTranslate() {
			foreach (DataGridViewColumn column in Columns) {
				column.HeaderText = Sprachtools.TranslateVar(column.HeaderText);
			}
		}
		/// <summary>
		/// Runs once per grid name per user session. It finds or creates the datagridviews row and
		/// matches the stored column rows to the current columns by field name, or by physical
		/// index when the counts agree. New columns get free display indices, and all rows are
		/// rewritten. It returns null if the name was already handled, no id or column names exist,
		/// or an error occurred.
		/// </summary>
		private FenvitoDataTable Load_DataGridViewDataTable(string SdatagridViewID) {
			FenvitoDataTable out_dataG_T = null;
			if (!user.DataGridViews_HT.ContainsKey(DataGridViewName(this))) {
				try {
					int DataGridViewID;
					if (string.IsNullOrEmpty(SdatagridViewID)) {
						using (DataReaderEx myReader = dbConn.getResultReaderEx("SELECT datagridViewID FROM datagridviews WHERE aName='" + DataGridViewName(this) + "'")) {
							if (myReader.Read()) {
								SdatagridViewID = myReader.GetString("datagridViewID");
							}
						}
					}
					if (string.IsNullOrEmpty(SdatagridViewID)) {
						// An insert that fails as a duplicate means the row already exists, so the
						// catch reads back its id instead.
						dbConn.EnableExceptions();
						try {
							DataGridViewID = dbConn.InsertValues_ID("datagridviews", new Parameter("aName", DataGridViewName(this)));
							SdatagridViewID = DataGridViewID.ToString();
						}
						catch (DatabaseLibrary.Base.FenvitoDuplicateEntryException) {
							SdatagridViewID = dbConn.gettext("SELECT datagridViewID FROM datagridviews WHERE aName='" + DataGridViewName(this) + "'");
							DataGridViewID = Convert.ToInt32(SdatagridViewID);
						}
					}
					else {
						DataGridViewID = Convert.ToInt32(SdatagridViewID);
					}

					if (string.IsNullOrEmpty(SdatagridViewID)) {
						return null;
					}

					Dictionary<string, DataGridViewColumn> columnsET = this.ExtractColumnNames();
					if (columnsET.Count == 0) {
						columnsET = this.ExtractColumnNamesEx();
					}
					if (columnsET.Count == 0) {
						Trace.WriteLine("<KEINE Spaltennamen!!!>");
					}
					// The name is added to DataGridViews_HT only inside this branch, so a grid
					// without named column fields is reconciled again on every call.
					if (columnsET.Count > 0) //Im Fall das wir einen gültigen Spaltennamen haben
					{
						// Adds two working columns, NewColumn and oldVIndex, and uses
						// datagridViewID and PhysicalIndex as the key columns.
						FenvitoDataTable dataG_T = new FenvitoDataTable(dbConn, "datagridviewcolumnindices", "SELECT * FROM datagridviewcolumnindices WHERE datagridViewID=" + SdatagridViewID + " AND UserID=" + User.Current.ID.ToString(),
							new ColumnDescriptor[] { new ColumnDescriptor("NewColumn", "int"), new ColumnDescriptor("oldVIndex", "int") },
							new string[] { "datagridViewID", "PhysicalIndex" });
						int idIndexIdx = dataG_T.GetOrdinal("datagridViewID");
						int idxIDx = dataG_T.GetOrdinal("UserID");
						int pindexIdx = dataG_T.GetOrdinal("PhysicalIndex");
						int VindexIdx = dataG_T.GetOrdinal("VirtualIndex");
						int wIdx = dataG_T.GetOrdinal("Width");
						int visIdx = dataG_T.GetOrdinal("bVisible");
						int nameIdx = dataG_T.GetOrdinal("aName");

						int colcount;
						colcount = dataG_T.RowCount;

						// Matching by PhysicalIndex is allowed only when the stored row count
						// equals the column count; otherwise only name matches count.
						bool isLoaded = colcount == Columns.Count;

						out_dataG_T = dataG_T.CreateTemplate(dbConn);

						int NewColumn = 0;
						for (int j = 0, end2 = columnsET.Count; j < end2; ++j) {
							var mycol = columnsET[columnsET.Keys.ElementAt(j)];
							out_dataG_T.AddRow();
							out_dataG_T[idIndexIdx] = DataGridViewID;           // datagridviewid
							out_dataG_T[pindexIdx] = mycol.Index;    // PhysicalIndex
							out_dataG_T[nameIdx] = columnsET.Keys.ElementAt(j);  // aName
							out_dataG_T[idxIDx] = User.Current.ID;     // UserID
							// Matched columns copy their stored display index, visibility and
							// width. NewColumn counts only the rows whose stored name and physical
							// index both match.
							if (dataG_T.LocateEx("aName", columnsET.Keys.ElementAt(j))
								||
								isLoaded && dataG_T.Locate("PhysicalIndex", mycol.Index.ToString())
								) {
								if (dataG_T.GetString(nameIdx) == columnsET.Keys.ElementAt(j) && dataG_T.GetInt32(pindexIdx) == mycol.Index) {
									NewColumn += 1;
								}

								out_dataG_T["NewColumn"] = 0;
								out_dataG_T[VindexIdx] = dataG_T.GetInt32(VindexIdx);   // VirtualIndex
								out_dataG_T["oldVIndex"] = -1;
								out_dataG_T[visIdx] = dataG_T.GetInt32(visIdx);      // bVisible
								out_dataG_T[wIdx] = dataG_T.GetInt32(wIdx);        // Width
							}
							else {
								out_dataG_T["NewColumn"] = 1;
								out_dataG_T[VindexIdx] = -1;                                          // VirtualIndex
								out_dataG_T["oldVIndex"] = mycol.Index;                               // oldVIndex
								out_dataG_T[visIdx] = mycol.Visible;                                   // bVisible
								out_dataG_T[wIdx] = ((DataGridViewColumn)mycol).Width;                // Width
							}
						}
						// If every column matched on both name and index, nothing is written.
						if (NewColumn != Columns.Count) {
							// Sorted by oldVIndex ascending, so the -1 entries come first and the
							// scan below skips them.
							out_dataG_T.Sort(delegate (Object x, Object y) { return (Int32)(x) - (Int32)(y); }, out_dataG_T.GetOrdinal("oldVIndex"));
							// Each free display slot goes to the first unplaced column whose
							// oldVIndex is at or below it. With stored slots 0,1,2 and a new
							// column at index 1, slot 3 is free and 1 ≤ 3, so the new column gets
							// 3.
							for (int i1 = 0; i1 < Columns.Count; ++i1) {
								if (!out_dataG_T.Locate("VirtualIndex", i1.ToString())) {
									out_dataG_T.First();
									while (!out_dataG_T.EOF) {
										int virtIndex = out_dataG_T.GetInt32("oldVIndex");
										if (virtIndex != -1 && virtIndex <= i1) {
											out_dataG_T[VindexIdx] = i1;
											out_dataG_T["oldVIndex"] = -1;
											break;
										}
										out_dataG_T.Next();
									}
								}
							}
							// Any column still at -1 takes a remaining free slot; the second
							// Locate leaves the cursor on that row, which the assignment then
							// writes to.
							for (int i1 = 0; i1 < Columns.Count; ++i1) {
								if (!out_dataG_T.Locate("VirtualIndex", i1.ToString()) && out_dataG_T.Locate("VirtualIndex", "-1")) {
									out_dataG_T[VindexIdx] = i1;
									out_dataG_T["oldVIndex"] = -1;
								}
							}

							// Deleting and reinserting inside one transaction means a failure
							// rolls back to the previous rows.
							dbConn.BeginTransaction();
							dbConn.DeleteMultipleRows("datagridviewcolumnindices", "datagridViewID=" + SdatagridViewID + " AND UserID=" + User.Current.ID.ToString());
							out_dataG_T.Update();
							dbConn.Commit();
						}
						// Only the key matters; the null value is never read here.
						user.DataGridViews_HT.Add(DataGridViewName(this), null);
					}
				}
				catch (Exception ex) {
					Trace.WriteLine(ex.Message, "ZephirdatagridView.SetdatagridViewColumns");
					// Any failure rolls back and returns null, and the name stays out of
					// DataGridViews_HT, so a later call tries again.
					dbConn.Rollback();
					out_dataG_T = null;
				}
			}
			return out_dataG_T;
		}
		/// <summary>
		/// Marks the layout as changed so it is saved when the handle is destroyed.
		/// </summary>
		protected virtual void OnHeaderEndDrag() {
			spalteverändert = true;
		}
		/// <summary>
		/// macht temporäre DataGridViewColumns dauerhaft (speichert Benutzerkonfiguration)
		/// </summary>
		public void SaveDataGridViewColumns() {
			if (BeforeSaveUserSettings != null)
				BeforeSaveUserSettings(this, EventArgs.Empty);
			if (!user.DataGridViews_HT.ContainsKey(DataGridViewName(this))) {
				Load_DataGridViewDataTable(null);
			}

			int DataGridViewID = 0;
			// Looked up by name again because the reconciliation above may have just created the
			// row.
			var datagridViewID = dbConn.gettext("SELECT datagridViewID FROM datagridViews WHERE aName='" + DataGridViewName(this) + "' LIMIT 1");
			if (datagridViewID == null) {
				// insert datagridview
				DataGridViewID = dbConn.InsertValues_ID("datagridviews", new Parameter("aName", DataGridViewName(this)));
				datagridViewID = DataGridViewID.ToString();
			}
			else {
				DataGridViewID = Convert.ToInt32(datagridViewID);
			}

			if (sortierungverändert) {
				// wenn der datansatz noch gar nicht existiert (alten datensatz löschen und neu anlegen.
				if (dbConn.gettext("SELECT COUNT(*) FROM datagridviewcolumnsort WHERE datagridViewID=" + datagridViewID + " AND UserID=" + user.ID.ToString()) == "0")
					dbConn.InsertValues("datagridviewcolumnsort",
						new Parameter("datagridViewID", DataGridViewID), new Parameter("UserID", user.ID),
						new Parameter("SortColumnIdx", aktuellesortierspalte),new Parameter("bAsc", aktuellesortierrichtung));
				else {
					dbConn.UpdateValues("datagridviewcolumnsort", "datagridViewID=" + DataGridViewID.ToString() + " AND UserID=" + user.ID.ToString(),
						new Parameter("SortColumnIdx", aktuellesortierspalte), new Parameter("bAsc", aktuellesortierrichtung));
				}
				sortierungverändert = false;
			}

			if (spalteverändert) {
				// datagridViewID is reused here to hold the row count as text.
				datagridViewID = dbConn.gettext("SELECT COUNT(*) FROM datagridviewcolumnindices WHERE datagridViewID=" + datagridViewID + " AND UserID=" + user.ID.ToString());
				if (datagridViewID == "0") {
					// First save for this user: one row per physical column, with an empty aName.
					for (int i = 0; i < Columns.Count; ++i) {
						dbConn.InsertValues("datagridviewcolumnindices",
							new Parameter("datagridViewID", DataGridViewID),
							new Parameter("UserID", user.ID),
							new Parameter("PhysicalIndex", i),
							new Parameter("VirtualIndex", SpaltenreihenfolgeLesen()[i]),
							new Parameter("Width", SpaltenbreiteLesen()[i]),
							new Parameter("bVisible", Spaltensichtbarkeitlesen()[i]),
							new Parameter("aName", "")
							);
					}
				}
				else {
					// Updates by PhysicalIndex and then inserts rows for columns beyond the stored
					// count. With 5 stored rows and 7 columns, indices 5 and 6 match nothing in
					// the update and are inserted afterwards.
					for (int k = 0; k < Columns.Count; ++k) {
						dbConn.UpdateValues("datagridviewcolumnindices", "datagridViewID=" + DataGridViewID.ToString() + " AND UserID=" + user.ID.ToString() + " AND PhysicalIndex=" + k.ToString(),
							new Parameter("Width", SpaltenbreiteLesen()[k]),
							new Parameter("VirtualIndex", SpaltenreihenfolgeLesen()[k]),
							new Parameter("bVisible", Spaltensichtbarkeitlesen()[k]));
					}

					int alteSpaltenZahl = Convert.ToInt32(datagridViewID);
					if (alteSpaltenZahl < Columns.Count) {
						for (int i = alteSpaltenZahl; i < Columns.Count; ++i) {
							dbConn.InsertValues("datagridviewcolumnindices",
								new Parameter("datagridViewID", DataGridViewID),
								new Parameter("UserID", user.ID),
								new Parameter("PhysicalIndex", i),
								new Parameter("Width", SpaltenbreiteLesen()[i]),
								new Parameter("VirtualIndex", SpaltenreihenfolgeLesen()[i]),
								new Parameter("bVisible", Spaltensichtbarkeitlesen()[i]),
								new Parameter("aName", "")
								);
						}
					}
				}
				spalteverändert = false;
			}
		}

		/// <summary>
		/// Throws ArgumentException unless there is exactly one type per column, and replaces any
		/// earlier mapping.
		/// </summary>
		public virtual void SetColumnTypes(FenvitoColumnTypes[] TypeArray) {
			int ColCount = Columns.Count;
			if (TypeArray.Length != ColCount) {
				throw new ArgumentException(
					Sprachtools.Translate("The count of types must be equal to the column count."));
			}
			types = new Dictionary<DataGridViewColumn, FenvitoColumnTypes>(ColCount);
			for (int i = 0; i < ColCount; ++i) {
				types.Add(Columns[i], TypeArray[i]);
			}
		}
		/// <summary>
		/// Column -1 removes all arrows; other out-of-range values are traced and ignored. Example:
		/// a 100-pixel header "Name" sorted with direction 1 becomes "▲ Name" at 115; sorting it
		/// with direction 0 strips that back to 100 and then sets "▼ Name" at 115.
		/// </summary>
		protected void SetSortedColumnImage(int Column, sbyte Direction) {
			if (Column < -1 || Column >= Columns.Count) {
				Trace.WriteLine("FAIL: " + Column.ToString() + " / " + Columns.Count.ToString(), "ZLV");
				return;
			}
			string Header;
			bool update;
			int width;
			for (var i = 0; i < Columns.Count; ++i) {
				update = false;
				Header = Columns[i].HeaderText;
				width = Columns[i].Width;
				if (Header.StartsWith(c1)
					|| Header.StartsWith(c2)) {
					Header = Header.Remove(0, 2);
					width -= SortIconWidth;
					update = true;
				}

				if (i == Column && Column >= 0 && Direction > -1) {
					Header = Direction == 1 ? c1 + Header : c2 + Header;
					width += SortIconWidth;
					update = true;
				}
				if (update) {
					Columns[i].HeaderText = Header;
					// Only positive widths are written back.
					if (width > 0)
						Columns[i].Width = width;
				}
			}
		}
		public void ShowColumn(DataGridViewColumn CD) {
			ShowColumn(CD, false);
		}
		/// <summary>
		/// Acts only on a hidden column and restores the width cached in Spaltenbreiten; unless
		/// Silent is set, the stored layout is loaded first.
		/// </summary>
		public void ShowColumn(DataGridViewColumn CD, bool Silent) {
			if (!Silent) {
				if (!userSettingsLoaded) {
					DataGridViewColumnsSetzen();
				}
			}
			int ii = CD.Index;
			if (!Spaltensichtbarkeitlesen()[ii]) {
				Columns[ii].Width = SpaltenbreiteLesen()[ii];
				Columns[ii].Visible = true;
				Spaltensichtbarkeitlesen()[ii] = true;
			}
		}
		public virtual void SortBy() {
			SortBy(aktuellesortierspalte, aktuellesortierrichtung);
		}
		/// <summary>
		/// The bool overloads map true to 1 and false to 0.
		/// </summary>
		public virtual void SortBy(DataGridViewColumn CH, bool Ascend) {
			SortBy(CH.Index, Ascend ? (sbyte)1 : (sbyte)0);
		}
		public virtual void SortBy(DataGridViewColumn CH, sbyte Direction) {
			SortBy(CH.Index, Direction);
		}
		public virtual void SortBy(int Column, bool Ascend) {
			SortBy(Column, Ascend ? (sbyte)1 : (sbyte)0);
		}
		/// <summary>
		/// Column -1 only clears the arrows. Any direction other than 1, including -1, sorts
		/// descending; it differs from 0 only in showing no arrow.
		/// </summary>
		public virtual void SortBy(int Column, sbyte Direction) {
			if (Column < -1 || Column >= Columns.Count) {
				Trace.WriteLine("FAIL: " + Column.ToString() + " / " + Columns.Count.ToString(), "ZLV");
				return;
			}


			SetSortedColumnImage(Column, Direction);
			if (Column == -1) { return; }

			Sort(Columns[Column], Direction == 1 ? ListSortDirection.Ascending : ListSortDirection.Descending);
		}
		/// <summary>
		/// A menu position that is not over a column gives -1 from Hittest, which clears the arrows
		/// without sorting.
		/// </summary>
		private void SortierungAbsteigend(object sender, EventArgs e) {
			int I = Hittest(contextMenuPos);
			aktuellesortierrichtung = 0;
			aktuellesortierspalte = I;
			sortierungverändert = true;
			SortBy(I, 0);
		}
		private void SortierungAufsteigend(object sender, EventArgs e) {
			int I = Hittest(contextMenuPos);
			aktuellesortierrichtung = 1;
			aktuellesortierspalte = I;
			sortierungverändert = true;
			SortBy(I, 1);
		}
		/// <summary>
		/// Widths are refreshed first because the editor supplies only the order and visibility,
		/// and SpaltenreihenfolgeSetzen applies the cached widths.
		/// </summary>
		private void Spalten_Anpassen(object sender, EventArgs e) {
			SpaltenbreiteLesen();

			using (FenvitoDataGridViewColumnEditor CE = new FenvitoDataGridViewColumnEditor(this)) {
				if (CE.ShowDialog(this) == DialogResult.OK) {
					SpaltenreihenfolgeSetzen(Spaltenbreiten, CE.Spaltensortierungen, CE.Spaltensichtbarkeiten);
					spalteverändert = true;
				}
			}
		}
		/// <summary>
		/// Also marks the layout as changed for saving.
		/// </summary>
		private void Spalten_AutoAnpassen(object sender, EventArgs e) {
			AutoResizeColumns();
			spalteverändert = true;
		}
		/// <summary>
		/// Returns the cached array itself rather than a copy; a column whose width reads 0 keeps
		/// its earlier entry.
		/// </summary>
		public int[] SpaltenbreiteLesen() {
			// die breite der spalten lesen wir jetzt immer neu aus da diese beliebig änderbar ist und wir nicht bei jedem änderungsevent aktualisieren
			if (Spaltenbreiten == null || Spaltenbreiten.Length != Columns.Count) {
				Spaltenbreiten = new int[Columns.Count];
			}
			for (int i = 0; i < Columns.Count; ++i) {
				if (Columns[i].Width != 0)
					Spaltenbreiten[i] = Columns[i].Width;
			}
			return Spaltenbreiten;
		}
		/// <summary>
		/// Matches the grid name with LIKE and passes both names as parameters; true when this user
		/// has a column row of that name.
		/// </summary>
		public bool Spaltendatensatzexistiert(string Datagridviewname, string Spaltenname) {
			return dbConn.gettext("SELECT dg.datagridViewID  FROM datagridviews dg join datagridviewcolumnindices c on dg.datagridViewID = c.datagridViewID WHERE dg.aName like @Datagridviewname AND c.aName = @Spaltenname AND c.UserID= " + user.ID.ToString() + " LIMIT 1",
				new Parameter("Datagridviewname", Datagridviewname), new Parameter("Spaltenname", Spaltenname)) != null;
		}
		/// <summary>
		/// A new array on each call: element i is the display position of physical column i.
		/// </summary>
		public int[] SpaltenreihenfolgeLesen() {
			int[] tmp = new int[Columns.Count];
			for (int i = 0; i < Columns.Count; ++i) {
				tmp[i] = Columns[i].DisplayIndex;
			}
			return tmp;
		}
		/// <summary>
		/// Keeps the passed array as the width cache and raises entries below 3 to 3 in place.
		/// Hidden columns keep the width they already have.
		/// </summary>
		private void SpaltenreihenfolgeSetzen(int[] Spaltenbreiten, int[] Spaltenreihenfolge, bool[] Spaltensichtbarkeiten) {
			this.Spaltenbreiten = Spaltenbreiten;
			for (int i = 0; i < Columns.Count; i++) {
				Columns[i].DisplayIndex = Spaltenreihenfolge[i];
			}

			for (int i = 0; i < Columns.Count; i++) {
				if (Spaltensichtbarkeiten[i]) {
					if (Spaltenbreiten[i] < 3) {
						Spaltenbreiten[i] = 3;
					}
					Columns[i].Width = Spaltenbreiten[i];
					Columns[i].Visible = true;
				}
				else {
					Columns[i].Visible = false;
				}
			}

			this.Refresh();
		}
		/// <summary>
		/// Returns a new snapshot of the visibility on each call.
		/// </summary>
		public bool[] Spaltensichtbarkeitlesen() {
			bool[] tmp = new bool[Columns.Count];
			for (int i = 0; i < Columns.Count; ++i) {
				tmp[i] = Columns[i].Visible;
			}
			return tmp;
		}
		/// <summary>
		/// Captures the current widths as the cache when no stored layout exists.
		/// </summary>
		private void StandardspaltenSetzen() {
			// da sind wir warscheinlich das erste mal im Datagridview. Dann erstmal Standartspaltenbreiten herstellen	
			Spaltenbreiten = new int[Columns.Count];
			for (int i = 0; i < Spaltenbreiten.Length; i++) {
				Spaltenbreiten[i] = Columns[i].Width;
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// If the base setter throws InvalidOperationException, it is traced and the property falls
		/// back to false.
		/// </summary>
		public override bool AllowDrop {
			get {
				return base.AllowDrop;
			}
			set {
				try {
					base.AllowDrop = value;
				}
				catch (InvalidOperationException ioEx) {
					Trace.WriteLine(ioEx.Message, "ZephirdatagridView.AllowDrop");
					base.AllowDrop = false;
				}
			}
		}

		/// <summary>
		/// Redeclared only to give the designer a default of false; get and set pass straight
		/// through to the base.
		/// </summary>
		[DefaultValue(false)]
		public new bool MultiSelect {
			get {
				return base.MultiSelect;
			}
			set {
				base.MultiSelect = value;
			}
		}

		/// <summary>
		/// Changes only the colors and the flag; the grid's editability is not touched here.
		/// </summary>
		public virtual bool Protected {
			get {
				return isProtected;
			}
			set {
				if (value) {
					this.BackColor = FenvitoColors.ProtectedBackColor;
					this.ForeColor = FenvitoColors.ProtectedFontColor;
				}
				else {
					this.BackColor = FenvitoColors.DefaultBackColor;
					this.ForeColor = FenvitoColors.DefaultFontColor;
				}
				isProtected = value;
			}
		}
		/// <summary>
		/// When false, a header click only moves the arrow and leaves the row order unchanged.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(true), DefaultValue(true)]
		public bool SortOnHeaderClick {
			get {
				return sortOnHeaderClick;
			}
			set {
				sortOnHeaderClick = value;
			}
		}

		#endregion

		#region Private Handling

		/// <summary>
		/// Types compared in DataGridViewName's stack walk and in ExtractColumnNames.
		/// </summary>
		private static Type SyWiFoFo = typeof(Form);
		private static Type typDataGridViewColumn = typeof(DataGridViewColumn);
		private static Type ZeBaFo = typeof(FenvitoBaseForm4);
		private static Type ZeBaFo2 = typeof(FenvitoBaseForm2);

		private static RIPEMD160Managed ripemd160 = new RIPEMD160Managed();

		#endregion

		#region EventHandling
		/// <summary>
		/// Nested type: inside this class it is used instead of the Windows Forms ScrollEventArgs.
		/// </summary>
		public class ScrollEventArgs : EventArgs {
			public bool scrolled;

			public ScrollEventArgs() {
				this.scrolled = false;
			}
			public ScrollEventArgs(bool ISscrolled) {
				this.scrolled = ISscrolled;
			}
		}

		private void contextMenu_Popup(object sender, EventArgs e) {
			sortAsc.Visible = true;
			sortDesc.Visible = true;
			separatorSortFit.Visible = true;
		}

		protected override void OnClick(EventArgs e) {
			base.OnClick(e);
		}

		protected override void OnColumnDisplayIndexChanged(DataGridViewColumnEventArgs e) {
			base.OnColumnDisplayIndexChanged(e);
			if (userSettingsLoaded) {
				spalteverändert = true;
			}
		}

		/// <summary>
		/// Clicking the same header cycles the direction 1 → 0 → -1 → 1; a different column starts
		/// at 1. A third click on one column therefore sorts descending with no arrow.
		/// </summary>
		protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e) {
			base.OnColumnHeaderMouseClick(e);

			aktuellesortierrichtung = aktuellesortierspalte == e.ColumnIndex && aktuellesortierrichtung != -1 ? --aktuellesortierrichtung : (sbyte)1; // 1 = aufsteigend, 0 = absteigend, -1 = ohne Sortiersymbol
			aktuellesortierspalte = e.ColumnIndex;

			if (sortOnHeaderClick) {
				sortierungverändert = true;
				SortBy(e.ColumnIndex, aktuellesortierrichtung);
			}
			else {
				SetSortedColumnImage(aktuellesortierspalte, aktuellesortierrichtung);
			}
			if (HeaderClicked != null)
				HeaderClicked(this, new EventArgs());
		}

		protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e) {
			base.OnColumnWidthChanged(e);
			if (userSettingsLoaded) {
				spalteverändert = true;
			}			
		}

		/// <summary>
		/// Saves only after settings were loaded and something changed, so a grid that never loaded
		/// does not write defaults over stored rows.
		/// </summary>
		protected override void OnHandleDestroyed(EventArgs e) {
			base.OnHandleDestroyed(e);

			if (autoSaveUserSettings && User.Current != null && userSettingsLoaded) {
				if (spalteverändert || sortierungverändert) {
					SaveDataGridViewColumns();
				}
			}
		}

		/// <summary>
		/// A right-click on a header opens the column menu at the cursor and skips base handling,
		/// so the click does not change the selection.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e) {
			if (e.Button == MouseButtons.Right
				&& columnContextMenu != null
				&& this.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.ColumnHeader) {
				contextMenuPos = PointToClient(Cursor.Position);
				columnContextMenu.Show(this, contextMenuPos);
				return;
			}
			base.OnMouseDown(e);
		}

		private void OnScroll(object sender, EventArgs e) {
			ScrollEventArgs args = new ScrollEventArgs();
			IsScrolled?.Invoke(this, args);
		}

		/// <summary>
		/// Loads before the base raises VisibleChanged, so handlers already see the stored layout;
		/// userSettingsLoaded makes later calls do nothing.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e) {
			if (autoSaveUserSettings
				&& User.Current != null
				&& this.Visible
				&& this.FindForm() != null
				) {
				DataGridViewColumnsSetzen();
			}
			base.OnVisibleChanged(e);
		}

		#endregion

		protected override void WndProc(ref Message m) {
			base.WndProc(ref m);

			switch (m.Msg) {
				case WM_VSCROLL:
					OnScroll(this, EventArgs.Empty);
					break;
				case WM_HSCROLL:
					OnScroll(this, EventArgs.Empty);
					break;
				case WM_MOUSEWHEEL:
					OnScroll(this, EventArgs.Empty);
					break;
				// A notify double-click is passed on as a left-button double click at the current
				// mouse position.
				case OCM_NOTIFY: {
						NMHDR nmhdr = (NMHDR)m.GetLParam(typeof(NMHDR));

						if (nmhdr.code == NM_DBLCLK) {
							var p = this.PointToClient(Control.MousePosition);
							var me = new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0);
							this.OnDoubleClick(me);
						}
						break;
					}
			}
		}

		#region Dispose

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
		/// <summary>
		/// Creates an empty context menu and assigns it as the control's ContextMenu; the header
		/// menu is built separately in Init.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.SuspendLayout();
			this.ContextMenu = this.contextMenu;
			this.ResumeLayout(false);

		}
	}
}
