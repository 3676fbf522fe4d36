/*
 * Base search panel for forms. Derived panels override SucheBeginnen, and this class decides when
 * it runs: from a one-shot timer after text input, on Tab, at start-up or on Reload. It also
 * collects the list views it contains in tab order, moves focus between them, and widens or
 * narrows itself inside its form. When the license count for user-defined columns is non-zero, it
 * adds table columns that carry a configured prefix to a list view and fills them.
 * InitializeCustomColumns must run before CustomColumns or RefreshCustomColumns, since both use
 * the list view and header list it sets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DatabaseLibrary;
using DatabaseLibrary.Base;
using DatabaseLibrary.Tools;
using WindowsControlLibrary.BaseControls;
using WindowsControlLibrary.BaseControls.ListViewControl;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Customizing;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Interfaces;
using WindowsControlLibrary.SpecialControls;
using CallaTia;

namespace WindowsControlLibrary.Base;

public class SuchPanel : FenvitoUserControl
{
	/// <summary>
	/// While true, OnBenutzereingabe ignores all input.
	/// </summary>
	protected bool isLoading;

	/// <summary>
	/// Lets OnVisibleChanged record defaultWidth only on the first visibility change.
	/// </summary>
	private bool visibleChangedCalled;

	/// <summary>
	/// OnErweitern collapses the panel when this is true and expands it when false, then flips it.
	/// </summary>
	private bool extended = false;

	/// <summary>
	/// When true, the next text input keeps the timer's current interval instead of loading the
	/// configured one, and the flag is cleared.
	/// </summary>
	public bool Intervallsetzen = false;

	/// <summary>
	/// Headers currently added to fenvitoListView for custom columns; RefreshCustomColumnQuery
	/// replaces the whole list at once.
	/// </summary>
	private List<ColumnHeader> customColumnHeaders = null;

	/// <summary>
	/// Lower-cased column types in the same order as the headers and the query columns, so index i
	/// matches across all three.
	/// </summary>
	private List<string> customColumnsTypes = new List<string>();

	private int customColumsCount = 0;

	/// <summary>
	/// Comma-led column list such as ", a.F1 , a.F2 "; it stays empty until a refresh finds
	/// columns.
	/// </summary>
	private string customColumsQuery = "";

	/// <summary>
	/// Width at first visibility, restored when OnErweitern collapses the panel.
	/// </summary>
	private int defaultWidth;

	private string tableNameShortcut;

	private IContainer components = null;

	/// <summary>
	/// Works as a one-shot delay: started on text input and stopped on its own tick.
	/// </summary>
	protected Timer suchTimer;

	private FenvitoListView fenvitoListView = null;

	protected bool automatischeSuche = true;

	protected User user;

	protected DB_Connection dbConn;

	public virtual bool SucheBeimStart { get; set; } = true;

	/// <summary>
	/// Reads always return User.Current; the setter only stores the given user and its connection,
	/// or null for both, in the protected fields.
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public virtual User User
	{
		get
		{
			return User.Current;
		}
		set
		{
			this.user = value;
			if (value != null)
			{
				this.dbConn = value.Datenbankverbindung;
			}
			else
			{
				this.dbConn = null;
			}
		}
	}

	public virtual FenvitoListView ActiveListView
	{
		get
		{
			if (this.DesignMode)
			{
				return null;
			}
			throw new NotImplementedException();
		}
	}

	/// <summary>
	/// Built again on every read by a depth-first walk: at each level children are ordered by
	/// TabIndex, and a parent comes before its children.
	/// </summary>
	public IList ListViews
	{
		get
		{
			IList iList = new global::System.Collections.ArrayList();
			this.FindListViews(this, iList);
			return iList;
		}
	}

	public virtual bool AutomatischeSuche
	{
		get
		{
			return this.automatischeSuche;
		}
		set
		{
			this.automatischeSuche = value;
		}
	}

	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool Extended
	{
		get
		{
			return this.extended;
		}
		set
		{
			this.extended = value;
		}
	}

	/// <summary>
	/// False with no parent. For FenvitoBaseForm2 it is the parent's MDI-child state; for
	/// FenvitoBaseForm3 and 4 it is MDI child or dialog mode. Any other parent gives true.
	/// </summary>
	public virtual bool SucheNachIntialisierung
	{
		get
		{
			bool result = false;
			if (base.Parent == null)
			{
				result = false;
			}
			else if (base.Parent is FenvitoBaseForm2)
			{
				result = ((FenvitoBaseForm2)base.Parent).IsMdiChild;
			}
			else if (base.Parent is FenvitoBaseForm3)
			{
				result = ((FenvitoBaseForm3)base.Parent).IsMdiChild || ((FenvitoBaseForm3)base.Parent).Showdialogmodus;
			}
			else if (base.Parent is FenvitoBaseForm4)
			{
				result = ((FenvitoBaseForm4)base.Parent).IsMdiChild || ((FenvitoBaseForm4)base.Parent).Showdialogmodus;
			}
			else
			{
				result = true;
			}
			return result;
		}
	}

	/// <summary>
	/// Each read first rebuilds the column list from the table schema, which can also replace the
	/// list view's custom headers.
	/// </summary>
	protected string CustomColumns
	{
		get
		{
			this.RefreshCustomColumnQuery();
			return this.customColumsQuery;
		}
	}

	public SuchPanel()
	{
		this.InitializeComponent();
		User current = User.Current;
	}

	/// <summary>
	/// Example: Count 12 gives the translated "Datensätze" followed by ":  12"; zero gives the
	/// translated no-records text. The back colour is reset in both cases.
	/// </summary>
	protected void DisplayResultStatus(Control LbSearchresult, int Count)
	{
		if (Count == 0)
		{
			LbSearchresult.Text = "Keine Datensätze gefunden.".Translate();
		}
		else
		{
			LbSearchresult.Text = "Datensätze".Translate() + ":  " + Count;
		}
		LbSearchresult.BackColor = SystemColors.Control;
	}

	/// <summary>
	/// Selects the nearest enclosing TabPage in its parent, which is cast to TabControl. Then, only
	/// if items exist and none is selected, it selects the focused item or else the first one, and
	/// finally focuses the list.
	/// </summary>
	public void EnsureListViewSelected(ListView Lv)
	{
		Control control = Lv.Parent;
		while (control != null && !(control is TabPage))
		{
			control = control.Parent;
		}
		if (control != null)
		{
			TabPage tabPage = (TabPage)control;
			((TabControl)tabPage.Parent).SelectedTab = tabPage;
		}
		// Virtual list views report their size through ItemCount and select through
		// SetFocusSelection instead of the Items collection.
		if (Lv is FenvitoVirtualListView)
		{
			FenvitoVirtualListView fenvitoVirtualListView = Lv as FenvitoVirtualListView;
			if (fenvitoVirtualListView.ItemCount != 0 && fenvitoVirtualListView.SelectedItems.Count == 0)
			{
				ListViewItem focusedItem = fenvitoVirtualListView.FocusedItem;
				if (focusedItem != null)
				{
					fenvitoVirtualListView.SetFocusSelection(focusedItem, true);
				}
				else
				{
					fenvitoVirtualListView.SetFocusSelection(0, true);
				}
			}
		}
		else if (Lv.Items.Count != 0 && Lv.SelectedItems.Count == 0)
		{
			if (Lv.FocusedItem != null)
			{
				Lv.FocusedItem.Selected = true;
				Lv.FocusedItem.Focused = true;
			}
			else
			{
				Lv.Items[0].Selected = true;
				Lv.Items[0].Focused = true;
			}
		}
		Lv.Focus();
	}

	public virtual void Erweitern()
	{
		this.extended = false;
	}

	/// <summary>
	/// Reads customColumsCount values in a row from Source, beginning at Position, and appends one
	/// subitem each, so Source must hold the custom columns in customColumnsTypes order. Date
	/// columns show a short date, time columns show hours and minutes such as 09:05, and tinyint(1)
	/// shows yes for 1 and no otherwise. Null becomes empty; anything else uses ToString.
	/// </summary>
	protected void FillCustomColumns(ListViewItem Destination, IList Source, int Position)
	{
		for (int i = 0; i < this.customColumsCount; i++)
		{
			if (Source[Position] != null)
			{
				if (this.customColumnsTypes[i] == "date" && Source[Position].GetType() == typeof(DateTime))
				{
					Destination.SubItems.Add(((DateTime)Source[Position]).ToShortDateString());
				}
				else if (this.customColumnsTypes[i] == "time" && Source[Position].GetType() == typeof(DateTime))
				{
					string text = ((DateTime)Source[Position]).Hour.ToString("00");
					string text2 = ((DateTime)Source[Position]).Minute.ToString("00");
					Destination.SubItems.Add(text + ":" + text2);
				}
				else if (this.customColumnsTypes[i] == "tinyint(1)" && Source[Position].GetType() == typeof(sbyte))
				{
					Destination.SubItems.Add(((sbyte)Source[Position] == 1) ? Sprachtools.S_Ja : Sprachtools.S_Nein);
				}
				else
				{
					Destination.SubItems.Add(Source[Position].ToString());
				}
			}
			else
			{
				Destination.SubItems.Add("");
			}
			Position++;
		}
	}

	/// <summary>
	/// Adds each ListView found and registers it with the form when the form implements
	/// IFenvitoBaseForm. It then recurses into the children, sorted by TabIndex.
	/// </summary>
	private void FindListViews(Control Parent, IList List)
	{
		if (Parent is ListView)
		{
			List.Add(Parent);
			if (FindForm() is IFenvitoBaseForm fenvitoBaseForm)
			{
				fenvitoBaseForm.RegisterListView((ListView)Parent);
			}
		}
		Control[] array = new Control[Parent.Controls.Count];
		Parent.Controls.CopyTo(array, 0);
		global::System.Array.Sort(array, new ControlComparer());
		Control[] array2 = array;
		foreach (Control parent in array2)
		{
			this.FindListViews(parent, List);
		}
	}

	protected virtual void InitializeCustomColumns(FenvitoListView Zlv)
	{
		this.InitializeCustomColumns(Zlv, null);
	}

	/// <summary>
	/// Resets the header list and stores the target list view and an optional table alias. The
	/// alias prefixes each column in the generated query and follows the table name in the FROM
	/// clause.
	/// </summary>
	protected virtual void InitializeCustomColumns(FenvitoListView Zlv, string TableNameShortcut)
	{
		this.customColumnHeaders = new List<ColumnHeader>();
		this.fenvitoListView = Zlv;
		this.tableNameShortcut = TableNameShortcut;
	}

	public virtual ListViewItem InsertNewItem(IDatensatz Datensatz)
	{
		return this.ActiveListView.InsertNewItem(Datensatz.ID);
	}

	/// <summary>
	/// Moves focus to the list view that follows the focused one in ListViews order. If the focused
	/// list is the last one, the search field gets focus instead. If no list is focused, the first
	/// one is chosen, or the second when the parent is named ArtikelFormular.
	/// </summary>
	public virtual void Listenwechsel()
	{
		if (DesignMode)
		{
			return;
		}
		bool flag = false;
		bool flag2 = true;
		// flag marks that the focused list has been passed; flag2 stays true unless a following
		// list takes the focus.
		foreach (ListView listView in this.ListViews)
		{
			if (flag)
			{
				this.EnsureListViewSelected(listView);
				flag2 = false;
				break;
			}
			if (listView.Focused)
			{
				flag = true;
			}
		}
		if (!flag)
		{
			if (Parent.Name != "ArtikelFormular")
			{
				this.EnsureListViewSelected((ListView)this.ListViews[0]);
			}
			else
			{
				this.EnsureListViewSelected((ListView)this.ListViews[1]);
			}
		}
		else if (flag2)
		{
			SuchfeldFokussieren();
		}
	}

	/// <summary>
	/// Clears the button's images and sets its tooltip, then does nothing more unless the parent is
	/// an IFenvitoBaseForm.
	/// </summary>
	public void OnErweitern(Button BuErweitern)
	{
		if (DesignMode)
		{
			return;
		}
		BuErweitern.Image = null;
		BuErweitern.ImageList = null;
		BuErweitern.BackgroundImage = null;
		BuErweitern.TextAlign = ContentAlignment.MiddleCenter;
		if (BuErweitern.Height != 23)
		{
			BuErweitern.Height = 21;
		}
		toolTip.SetToolTip(BuErweitern, "Blendet die erweiterte Suche ein oder aus - Shift  F3".Translate());
		if (!(Parent is IFenvitoBaseForm fenvitoBaseForm))
		{
			return;
		}
		// Collapse: restore the width from first show, re-enable the form's own expand button and
		// show its tab control or panel.
		if (this.extended)
		{
			base.Width = defaultWidth;
			base.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom;
			if (BuErweitern != null)
			{
				BuErweitern.Text = "Erweitern".Translate();
			}
			fenvitoBaseForm.ButtonErweitern.Enabled = true;
			if (fenvitoBaseForm.TabControlOderPanel != null)
			{
				fenvitoBaseForm.TabControlOderPanel.Visible = true;
			}
			fenvitoBaseForm.UpdateButtonLocation();
			this.extended = false;
		}
		else if (fenvitoBaseForm.PermSet.Query_Read)
		{
			// Expand, only when the form's permissions allow query reads: take the form width less
			// 10 pixels and anchor on all four sides.
			base.Width = FindForm().Width - 10;
			Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
			if (BuErweitern != null)
			{
				BuErweitern.Text = "Verringern".Translate();
			}
			// The form is expanded through its button click, and through Erweitern if it is still
			// not extended; only then is its button disabled.
			if (!fenvitoBaseForm.Extended)
			{
				fenvitoBaseForm.ButtonErweitern.PerformClick();
			}
			fenvitoBaseForm.ButtonErweitern.Enabled = false;
			if (fenvitoBaseForm.TabControlOderPanel != null)
			{
				fenvitoBaseForm.TabControlOderPanel.Visible = false;
			}
			if (!fenvitoBaseForm.Extended)
			{
				fenvitoBaseForm.Erweitern();
			}
			fenvitoBaseForm.UpdateButtonLocation();
			this.extended = true;
		}
	}

	/// <summary>
	/// Lists the table's columns with SHOW COLUMNS and keeps those whose names start with the
	/// custom prefix, ignoring case. Example with alias a and matching fields F1 and F2: text
	/// becomes ", a.F1 , a.F2 ", and the headers show the names without the prefix at width 100.
	/// Columns and stored state are replaced only when this text differs from the last one. Without
	/// the license nothing runs.
	/// </summary>
	private void RefreshCustomColumnQuery()
	{
		if (Lizenzen.GetLicenseCount(LizenzTyp.UserdefineColumns_Pro) == 0)
		{
			return;
		}
		IBaseForm baseForm = (IBaseForm)FindForm();
		string tableName = ((IBaseForm)FindForm()).Customizing.EntityParameter.Tabelle.TableName;
		using DataReaderEx dataReaderEx = User.Current.Datenbankverbindung.getResultReaderEx("SHOW COLUMNS FROM " + tableName);
		string text = "";
		List<string> list = new List<string>();
		int num = 0;
		List<ColumnHeader> list2 = new List<ColumnHeader>();
		while (dataReaderEx.Read())
		{
			string @string = dataReaderEx.GetString("Field");
			if (@string.StartsWith(WindowsControlLibrary.Customizing.Base.CustomColumnPrefix, StringComparison.OrdinalIgnoreCase))
			{
				text = text + ", " + ((tableNameShortcut != null) ? (tableNameShortcut + ".") : "") + @string + " ";
				list.Add(dataReaderEx.GetString("Type").ToLower());
				num++;
				ColumnHeader item = new ColumnHeader
				{
					Text = @string.Substring(WindowsControlLibrary.Customizing.Base.CustomColumnPrefix.Length),
					Width = 100
				};
				list2.Add(item);
			}
		}
		if (!(customColumsQuery != text))
		{
			return;
		}
		// Old headers are removed before the new ones are appended, so custom columns always
		// follow the list view's other columns.
		foreach (ColumnHeader customColumnHeader in customColumnHeaders)
		{
			fenvitoListView.Columns.Remove(customColumnHeader);
		}
		foreach (ColumnHeader item2 in list2)
		{
			fenvitoListView.Columns.Add(item2);
		}
		customColumsQuery = text;
		customColumsCount = num;
		customColumnHeaders = list2;
		customColumnsTypes = list;
	}

	public virtual void RefreshCustomColumns()
	{
		this.RefreshCustomColumns(null);
	}

	/// <summary>
	/// Re-reads the custom columns for one record and writes them into the item's subitems at each
	/// header's current index. The record ID comes from the item's Tag, which must be an int, or
	/// else from the form's current Record; with neither, an exception is raised. When no item was
	/// given, it is looked up by that ID.
	/// </summary>
	public virtual void RefreshCustomColumns(ListViewItem ListViewItem)
	{
		if (this.customColumsCount == 0 || Lizenzen.GetLicenseCount(LizenzTyp.UserdefineColumns_Pro) == 0)
		{
			return;
		}
		IBaseForm baseForm = (IBaseForm)FindForm();
		int num;
		if (ListViewItem != null)
		{
			num = (int)ListViewItem.Tag;
		}
		else
		{
			if (((IBaseForm)FindForm()).Record == null)
			{
				throw new NullReferenceException("SuchPanel.RefreshCustomColumns() wurde aufgerufen ohne dass ein aktuelles Objekt zur Verfügung stand.\r\nFür diesen Fall muss dieser Funktion das aktuelle ListViewItem übergeben werden.".Translate());
			}
			num = ((IBaseForm)FindForm()).Record.ID;
		}
		string text = ((IBaseForm)FindForm()).Customizing.EntityParameter.Tabelle.TableName + ((tableNameShortcut != null) ? (" " + tableNameShortcut) : "");
		string columnName = ((IBaseForm)FindForm()).Customizing.EntityParameter.Tabelle.PrimaryKey.ColumnName;
		try
		{
			// Substring(1) drops the leading comma from the stored column list; the query filters
			// on the primary key and groups by it.
			User.Datenbankverbindung.EnableExceptions();
			using DataReaderEx dataReaderEx = User.Current.Datenbankverbindung.getResultReaderEx("SELECT " + customColumsQuery.Substring(1) + " FROM " + text + " WHERE " + columnName + "=" + num + " GROUP BY " + columnName);
			if (ListViewItem == null)
			{
				ListViewItem = fenvitoListView.FindByTag(num);
			}
			dataReaderEx.Read();
			for (int i = 0; i < dataReaderEx.FieldCount; i++)
			{
				if (this.customColumnsTypes[i] == "date" && dataReaderEx[i].GetType() == typeof(DateTime))
				{
					ListViewItem.SubItems[this.customColumnHeaders[i].Index].Text = ((DateTime)dataReaderEx[i]).ToShortDateString();
				}
				else if (this.customColumnsTypes[i] == "time" && dataReaderEx[i].GetType() == typeof(DateTime))
				{
					string text2 = ((DateTime)dataReaderEx[i]).Hour.ToString("00");
					string text3 = ((DateTime)dataReaderEx[i]).Minute.ToString("00");
					ListViewItem.SubItems[this.customColumnHeaders[i].Index].Text = "{0}:{1}".Translate(text2, text3);
				}
				else if (this.customColumnsTypes[i] == "tinyint(1)" && dataReaderEx[i].GetType() == typeof(sbyte))
				{
					ListViewItem.SubItems[this.customColumnHeaders[i].Index].Text = (((sbyte)dataReaderEx[i] == 1) ? "ja".Translate() : "nein".Translate());
				}
				else
				{
					ListViewItem.SubItems[this.customColumnHeaders[i].Index].Text = dataReaderEx[i].ToString();
				}
			}
		}
		catch
		{
			// Any failure in the block above, whether from the query, the lookup or the
			// formatting, falls back to a full search.
			this.Reload();
		}
	}

	public void Reload()
	{
		this.SucheBeginnen();
	}

	public void StopTimer()
	{
		this.suchTimer.Stop();
	}

	/// <summary>
	/// Derived panels must override this; the base throws.
	/// </summary>
	public virtual void SucheBeginnen()
	{
		throw new NotImplementedException("Sie müssen diese methode in abgeleiteten klassen überschreiben.".Translate());
	}

	public virtual void SucheBeginnenBeiAutoSuche()
	{
		if (this.automatischeSuche)
		{
			this.SucheBeginnen();
		}
	}

	/// <summary>
	/// Start-up variants search only when SucheBeimStart is set.
	/// </summary>
	public virtual void SucheBeginnenBeimStart()
	{
		if (SucheBeimStart)
		{
			SucheBeginnen();
		}
	}

	public virtual void SucheBeginnenBeimStartMitFremdleistungsarbeitsgängen()
	{
		if (SucheBeimStart)
		{
			SucheBeginnenMitFremdleistungsarbeitsgängen();
		}
	}

	public virtual void SucheBeginnenBeimStartMitFremdleistungsartikeln()
	{
		if (SucheBeimStart)
		{
			SucheBeginnenMitFremdleistungsartikeln();
		}
	}

	public virtual void SucheBeginnenMitFremdleistungsarbeitsgängen()
	{
		throw new NotImplementedException("Sie müssen diese methode in abgeleiteten klassen überschreiben.".Translate());
	}

	public virtual void SucheBeginnenMitFremdleistungsartikeln()
	{
		throw new NotImplementedException("Sie müssen diese methode in abgeleiteten klassen überschreiben.".Translate());
	}

	public virtual void SuchfeldFokussieren()
	{
		if (User.Current != null)
		{
			throw new NotImplementedException("Sie müssen diese methode in abgeleiteten klassen überschreiben.".Translate());
		}
	}

	/// <summary>
	/// Delays the search for user input. A running timer is stopped first. Text boxes restart it,
	/// using the configured interval unless Intervallsetzen asks to keep the current one once.
	/// Other controls search at once when automatic search is on.
	/// </summary>
	[Obsolete]
	protected void OnBenutzereingabe(object sender, EventArgs e)
	{
		if (!this.isLoading)
		{
			if (this.suchTimer.Enabled)
			{
				this.suchTimer.Stop();
			}
			if (sender is TextBox)
			{
				if (!this.Intervallsetzen)
				{
					this.suchTimer.Interval = User.Current.Konfig.SuchIntervall;
				}
				else
				{
					this.Intervallsetzen = false;
				}
				this.suchTimer.Start();
			}
			else
			{
				this.SucheBeginnenBeiAutoSuche();
			}
		}
	}

	/// <summary>
	/// On the first visibility change, records the width for collapsing and sets extended, so the
	/// next OnErweitern takes the collapse branch.
	/// </summary>
	protected override void OnVisibleChanged(EventArgs e)
	{
		base.OnVisibleChanged(e);
		if (!this.visibleChangedCalled)
		{
			this.visibleChangedCalled = true;
			this.defaultWidth = base.Width;
			this.extended = true;
		}
	}

	/// <summary>
	/// Tab from a list view that has items but no selection selects its first item. Tab from a text
	/// box stops the timer and searches at once, unless it is an ITextBox whose SucheNachÄnderung
	/// is false. The key always goes on to the base handling.
	/// </summary>
	protected override bool ProcessDialogKey(Keys KeyData)
	{
		if (KeyData == Keys.Tab)
		{
			Control activeControl = this.ActiveControl;
			if (activeControl is ListView)
			{
				ListView listView = (ListView)activeControl;
				if (listView.Items.Count != 0 && listView.SelectedItems.Count == 0)
				{
					listView.Items[0].Selected = true;
					listView.Items[0].Focused = true;
				}
			}
			else if (activeControl is TextBox && (!(activeControl is ITextBox) || (activeControl as ITextBox).SucheNachÄnderung))
			{
				this.suchTimer.Stop();
				this.SucheBeginnen();
			}
		}
		return base.ProcessDialogKey(KeyData);
	}

	/// <summary>
	/// Stopping first makes each started timer fire only once; the search is skipped when automatic
	/// search is off.
	/// </summary>
	private void suchTimer_Tick(object sender, EventArgs e)
	{
		suchTimer.Stop();
		Measure.StartSequence("Search", FindForm(), this);
		SucheBeginnenBeiAutoSuche();
	}

	private void SuchPanel_Load(object sender, EventArgs e)
	{
		Sprachtools.ToolTips_übersetzten(ref toolTip);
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
		this.components = new global::System.ComponentModel.Container();
		this.suchTimer = new global::System.Windows.Forms.Timer(this.components);
		this.suchTimer.Tick += new global::System.EventHandler(suchTimer_Tick);
		base.Name = "SuchPanel";
		this.ProtectedSperre = true;
		base.Size = new global::System.Drawing.Size(304, 368);
	}

	/// <summary>
	/// Orders controls by TabIndex; Math.Sign keeps the result at -1, 0 or 1.
	/// </summary>
	private class ControlComparer : IComparer
	{
		public int Compare(object X, object Y)
		{
			return Math.Sign(((Control)X).TabIndex - ((Control)Y).TabIndex);
		}
	}
}
