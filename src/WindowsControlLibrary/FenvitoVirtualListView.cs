/*
 * Shows the rows of an SQL query in a details list without loading them all. The native control is
 * created as owner-data, or runs in VirtualMode under Mono, and asks for each cell's text and
 * image only when it draws it. InitCacheData runs the query sorted by the current column, counts
 * the results and fills a window of maxArray cached rows. UpdateCacheData slides and refills that
 * window when the control hints at, or asks for, rows outside it. For MySQL each fetch is a LIMIT
 * query; other database types declare one named scroll cursor per query and position it with MOVE
 * and FETCH. Init must run before SQL or PIdx is set, since it allocates the cache that
 * InitCacheData requires.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using WindowsControlLibrary.Interop;
using WindowsControlLibrary.BaseControls.ListViewControl;

using System.Diagnostics;
using DatabaseLibrary;

namespace WindowsControlLibrary
{
	public class FenvitoVirtualListView : FenvitoListView
	{
		private DatabaseLibrary.DB_Connection dbConn;

		/// <summary>
		/// Per cached row, the string array of its cell texts, indexed by absolute row minus
		/// minCache. A null slot marks a row not yet fetched; UpdateCacheData looks for such gaps.
		/// </summary>
		private object[] obj_list;
		/// <summary>
		/// Runs parallel to obj_list and holds the ListViewItem built for the same row. The text
		/// and image callbacks read cells from here.
		/// </summary>
		internal ListViewItem[] item_list;

		/// <summary>
		/// Absolute row numbers covered by the cache window. After a load, maxCache is
		/// minCache+maxArray-1; -1 means no query is loaded.
		/// </summary>
		private int minCache = -1,maxCache = -1;
		/// <summary>
		/// Set to the range fetched by InitCacheData. OnItemChanged later uses maxSeach as the
		/// length of a refill range.
		/// </summary>
		private int minSeach = -1,maxSeach = -1;

		/// <summary>
		/// Total row count of the query. Rows with an index at or past this value are not query
		/// rows and are served from lvic.
		/// </summary>
		private int maxResults = -1;
		private int curResults = -1;

		private int maxFields;
		/// <summary>
		/// maxArray is the cache capacity (Init raises it to at least 100). searchRng is the number
		/// of rows InitCacheData fetches first, minSrchLen is the smallest refill when the window
		/// slides, and ofsSrchLen is added to fetches shorter than minSrchLen.
		/// </summary>
		private int maxArray = 100,searchRng = 50,minSrchLen = 10,ofsSrchLen = 10;

		/// <summary>
		/// Last fetched range; UpdateCacheData compares a new range with it to tell whether the
		/// user scrolls backwards.
		/// </summary>
		private int oldFrom,oldTo;
		/// <summary>
		/// Width of the last cache hint that spanned more than two rows.
		/// </summary>
		private int oldAnzahlSichtbareItems = 0;

		private int visibleRows = 0;

		/// <summary>
		/// Name of the result column whose value becomes each item's Tag.
		/// </summary>
		private string _pidx_;
		private string _sql_;
		/// <summary>
		/// Trimmed query, with SQL_CALC_FOUND_ROWS added for MySQL, reused by UpdateCacheData for
		/// every refill.
		/// </summary>
		private string _sql2_;

		/// <summary>
		/// Name of the server cursor, built in Init. It stays empty for MySQL, which uses no
		/// cursor.
		/// </summary>
		private string dbCursor = "";

		/// <summary>
		/// sortColumnString is a column name or expression used for ORDER BY only while
		/// sqlSortColumn is 0. sqlSortColumn is the 1-based result column number.
		/// </summary>
		private string sortColumnString=null;
		private string sekundärSortierung=null;
		private int sqlSortColumn=0;
		/// <summary>
		/// Lets ResetCacheData close a declared cursor before the same name is declared again.
		/// </summary>
		private bool bCursorOpen;

		/// <summary>
		/// Encoding used to turn the text into bytes when the control asks through the ANSI notice.
		/// </summary>
		private Encoding ansi_encoding = Encoding.Default;

		private DatabaseLibrary.DB_TYPE dbType;

		/// <summary>
		/// Base time for the number that makes each cursor name distinct.
		/// </summary>
		private static DateTime ref_dt = new DateTime(2000,1,1,0,0,0);


		/// <summary>
		/// vcaa maps displayed column j to result column vcaa[j]. vcfa holds a format string per
		/// displayed column; a null entry means plain ToString.
		/// </summary>
		private int[] vcaa;
		private string[] vcfa;

		/// <summary>
		/// Rows last reported focused and selected by OnItemChanged. The control keeps no items, so
		/// these are the only record of them.
		/// </summary>
		ListViewItem focusedLVI;
		ListViewItem selectedLVI;

		private int itemCount;

		/// <summary>
		/// lvic holds rows added through Items, shown after the query rows. lvic_s and lvic_sid are
		/// single-entry lists that mirror selectedLVI and its absolute index.
		/// </summary>
		ListViewItemCollection2 lvic;
		SelectedItemsBase lvic_s;
		SelectedIndicesBase lvic_sid;

		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int ItemCount {
			get {
				return itemCount;
				}
			// The count reaches the native control only once its handle exists; OnHandleCreated
			// sends it later.
			set {
				itemCount = value;
				if (!IsHandleCreated)
					return;
				SetVirtualItemCount();
				}
			}

		/// <summary>
		/// Always reports false and ignores the setter, because selection tracking here holds one
		/// row only.
		/// </summary>
		public bool MultiSelect {
			get {
				return false;
				}
			set {
				}
			}

		/// <summary>
		/// Reports the direction of the SQL sort. The setter always forces the base to None,
		/// because rows arrive already ordered by the query.
		/// </summary>
		public SortOrder Sorting {
			get {
				return curr_sortDirection ? SortOrder.Ascending : SortOrder.Descending;
				}
			set {
				base.Sorting = SortOrder.None;
				}
			}

		/// <summary>
		/// Absolute row number of the first cache slot, or -1 when nothing is loaded.
		/// </summary>
		public int FirstIndex
		{
           get{return minCache;}
		}

		public int OldFirstIndex
		{
			get{return oldFrom;}
		}

		public int OldLastIndex
		{
			get{return oldTo;}
		}

		public int OldAnzahlSichtbareItems
		{
			get{return oldAnzahlSichtbareItems;}
		}

		public System.Windows.Forms.View View {
			get {
				return base.View;
				}
			// Any value is replaced by Details; the owner-data list is only drawn as columns.
			set {
				base.View = System.Windows.Forms.View.Details;
				}
			}

		/// <summary>
		/// With LVS_OWNERDATA the control stores no items. It asks for each cell through
		/// LVN_GETDISPINFO and announces the rows it is about to draw through LVN_ODCACHEHINT.
		/// </summary>
		protected override CreateParams CreateParams {
			get {
				CreateParams cp = base.CreateParams;
				cp.Style |= (int) VirtualListViewStyles.LVS_OWNERDATA;
				return cp;
				}
			}

		/// <summary>
		/// Returns the collection of added rows, not the base collection, so Items.Count counts
		/// only rows added beyond the query.
		/// </summary>
		public override WindowsControlLibrary.BaseControls.ListViewControl.ListViewItemsBase Items {
			get {
                return lvic;
				}
			}

		public ListViewItemCollection2 Items2 {
			get {
                return lvic;
				}
			}

		public override SelectedItemsBase SelectedItems {
			get {
                return lvic_s;
				}
			}

		public override SelectedIndicesBase SelectedIndices {
			get {
                return lvic_sid;
				}
			}

		public override ListViewItem FocusedItem
		{
			get {
				return focusedLVI;
				}
			}

		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int[] ColumnAssignArray
		{
			get {
				return vcaa;
				}
			set {
				// The array is copied, so later changes by the caller don't reach the control; a
				// null value throws.
				vcaa = (int[]) value.Clone();
				}
			}

		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string[] ColumnFormatArray
		{
			get {
				return vcfa;
				}
			set {
				vcfa = (string[]) value.Clone();
				}
			}

		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SQL
		{
			get{return _sql_;}
			// A non-empty query reloads from row 0 at once; null or empty only empties the cache.
			set{
				_sql_=value;
				if (_sql_!=null && _sql_!="")
					InitCacheData(0);
				else
					ResetCacheData();
				}
		}

		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string PIdx
		{
			get{return _pidx_;}
			set{
				_pidx_=value;
				if (_pidx_!=null && _pidx_!="")
					InitCacheData(0);
				else
					ResetCacheData();
				}
		}

		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int CacheSize
		{
           get{return maxArray;}
		}

		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SeachRegion
		{
			get{return searchRng;}
		}

		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int MinSeachRegion
		{
			get{return minSrchLen;}
		}

		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SeachRegionOfs
		{
			get{return ofsSrchLen;}
		}

		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Results
		{
			get{return maxResults;}
		}

		internal struct RECT {
			public int left;
			public int top;
			public int right;
			public int bottom;
			}

		/// <summary>
		/// These overloads pass the struct by reference, so the marshaller handles its memory,
		/// unlike the manual allocation in SelectItem.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		internal extern static IntPtr SendMessage(IntPtr hWnd, int Msg, int wParam, [In, Out]ref RECT lParam);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		internal extern static IntPtr SendMessage(IntPtr hWnd, int Msg, int wParam, [In, Out]ref LVITEM lParam);

		/// <summary>
		/// When true, Init tries to bring back the vertical scroll offset the list had before
		/// reloading.
		/// </summary>
		public bool ScrollpositionBeiNeuerSucheMerken=true;

		/// <summary>
		/// Row height in pixels that Init uses to turn a scroll offset into a row number. Each Init
		/// adjusts it by one pixel when the restored offset misses.
		/// </summary>
		private int lviheight=16;

		/// <summary>
		/// Under Mono the list runs in VirtualMode, and its events are routed to the same cache and
		/// text handlers the Windows notices use.
		/// </summary>
		public FenvitoVirtualListView() {  
		    this.View = View.Details;
            this.Sorting = SortOrder.None;
			base.MultiSelect = false;
			this.Resize += new EventHandler(OnResize);

			item_list=new ListViewItem[0];
			lvic = new ListViewItemCollection2(this);
			lvic_s = new SelectedItemsBase(new ArrayList());
			lvic_sid = new SelectedIndicesBase(new ArrayList());
			lvic.LVItemCollChanged+=new LVItemCollChangedHandler(OnLVItemCollChanged);

			if (monoHost)
			{
				base.VirtualMode = true;
				RetrieveVirtualItem += OnRetrieveVirtualItem;
				CacheVirtualItems += (s, e) => OnCacheHint(e.StartIndex, e.EndIndex);
			}

			// Relabels one entry of the inherited header context menu, matched by its exact text.
			// Nothing changes if the menu or the entry is missing.
			if (columnHeaderContextMenu!=null && columnHeaderContextMenu.MenuItems!=null)
				for (int i=columnHeaderContextMenu.MenuItems.Count-1;i>=0;i--)
					if (columnHeaderContextMenu.MenuItems[i].Text=="Spalten automatisch anpassen") {
						columnHeaderContextMenu.MenuItems[i].Text="Spalten automat. anpassen (aktuelle Seite)";break;
						}
			}

		protected override void Dispose(bool disposing)
		{
		// The cursor is closed before the base disposes, while the connection can still be open.
		CloseCursor();
		base.Dispose(disposing);
		}
		#region Data Events

		[Category("Data")]
		public event QueryItemTextHandler QueryItemText;
		[Category("Data")]
		public event QueryItemImageHandler QueryItemImage;
		[Category("Data")]
		public event QueryItemIndentHandler QueryItemIndent;
		public event QueryItemHandler QueryItem;

		/// <summary>
		/// Does nothing for MySQL or without a connection. CLOSE is sent only while the connection
		/// is open, and the result is false only when the statement throws.
		/// </summary>
		private bool CloseCursor()
		{
			if (dbConn!=null && dbType!=DB_TYPE.mysql)
                try
				{
					Trace.WriteLine("Close Cursor: "+dbCursor,"VLV");
					if (dbConn.State==System.Data.ConnectionState.Open)
					{
						dbConn.EnableExceptions();
						dbConn.nonquery("CLOSE "+dbCursor);
						bCursorOpen=false;
					}
					return true;
				}
				catch(Exception e)
				{
				Trace.WriteLine(e.Message,"VLV");
				return false;
				}
			return true;
		}

		/// <summary>
		/// Conditional("Verbose") removes every call unless that symbol is defined when compiling.
		/// </summary>
		[Conditional("Verbose")]
		private void WriteTrace(string s) {
			Trace.WriteLine(s);
			}

		[Conditional("Verbose")]
		private void WriteDebug(string s) {
			}

		/// <summary>
		/// For add, the item is bound to this list and its index reset through reflection, and the
		/// count grows so the control shows one more row after the query rows. For remove or
		/// delete, the selection and focus are dropped first if they point to that item.
		/// </summary>
		private void OnLVItemCollChanged(ListViewItem lvi, int idx, int code) {
            switch (code) {
                case (int) LVItemCollCodes.add:
					fiListView.SetValue(lvi, this);
					fiLastIndex.SetValue(lvi, -1);
					ItemCount++;
					break;

				case (int) LVItemCollCodes.clear:
					ItemCount = 0;
					lvic_s.Clear();
					lvic_sid.Clear();
					focusedLVI = null;
					selectedLVI = null;
					ResetCacheData();
					break;

				case (int) LVItemCollCodes.remove:
				case (int) LVItemCollCodes.delete:
					if (selectedLVI!=null && selectedLVI.Equals(lvi)) SetSelection(-1, false);
					if (focusedLVI!=null && focusedLVI.Equals(lvi)) SetFocused(-1, false);
					ItemCount--;
					break;
				}
			}

		/// <summary>
		/// Builds an LVITEM in unmanaged memory and sends LVM_SETITEMSTATE. stateMask limits the
		/// change to the selected bit, and the memory is freed in finally even when the send
		/// throws.
		/// </summary>
		public void SelectItem(int index, bool selected) {
			if (monoHost) { MonoSetItemState(index, selected, null); return; }
			IntPtr pItem = IntPtr.Zero;
			try {
				int state = (selected ? LVIS.SELECTED : 0);
				LVITEM lvItem = new LVITEM();
				lvItem.mask       = LVIF.STATE;
				lvItem.iItem      = index;
				lvItem.iSubItem   = 0;
				lvItem.state      = state;
				lvItem.stateMask  = LVIS.SELECTED;

				pItem = Marshal.AllocHGlobal(Marshal.SizeOf(lvItem.GetType()));
				Marshal.StructureToPtr(lvItem, pItem, true);

				WindowsFunction.SendMessage(this.Handle, LVM.SETITEMSTATE, index, (int) pItem);
				}

			catch (Exception ex) {
				throw (ex);
				}

			finally {
				if (pItem != IntPtr.Zero) Marshal.FreeHGlobal(pItem);
				}
			}

		public void FocusItem(int index, bool focused) {
			if (monoHost) { MonoSetItemState(index, null, focused); return; }
			IntPtr pItem = IntPtr.Zero;
			try {
				int state = (focused ? LVIS.FOCUSED : 0);
				LVITEM lvItem = new LVITEM();
				lvItem.mask       = LVIF.STATE;
				lvItem.iItem      = index;
				lvItem.iSubItem   = 0;
				lvItem.state      = state;
				lvItem.stateMask  = LVIS.FOCUSED;

				pItem = Marshal.AllocHGlobal(Marshal.SizeOf(lvItem.GetType()));
				Marshal.StructureToPtr(lvItem, pItem, true);

				WindowsFunction.SendMessage(this.Handle, LVM.SETITEMSTATE, index, (int) pItem);
				}

			catch (Exception ex) {
				throw (ex);
				}

			finally {
				if (pItem != IntPtr.Zero) Marshal.FreeHGlobal(pItem);
				}
			}

		/// <summary>
		/// Under Mono the count goes to VirtualListSize; on Windows LVM_SETITEMCOUNT tells the
		/// owner-data control how many rows to scroll over.
		/// </summary>
		private void SetVirtualItemCount() {
			if (monoHost) { base.VirtualListSize = itemCount; return; }
			WindowsFunction.SendMessage(this.Handle, LVM2.SETITEMCOUNT, itemCount, 0);
			}

		/// <summary>
		/// Fills the buffer the control passed in the notice. The text is cut to cchTextMax-1
		/// characters plus a terminator: with cchTextMax 260 and a 300-character text, 259
		/// characters and a null are copied. A failing copy is ignored, leaving the cell as the
		/// control had it.
		/// </summary>
		protected void OnDispInfoNotice(ref Message m, bool useAnsi) {
			LVDISPINFO dispInfo = (LVDISPINFO) m.GetLParam(typeof(LVDISPINFO));

			if ((dispInfo.item.mask & (int) LVIF.TEXT) > 0) {
				string text = null;
				if (QueryItemText == null)
					OnQueryItemText(dispInfo.item.iItem, dispInfo.item.iSubItem, out text);
				else
					QueryItemText(dispInfo.item.iItem, dispInfo.item.iSubItem, out text);

				if (text != null) {
					try {
						int len = Math.Min(dispInfo.item.cchTextMax-1, text.Length);
						char[] c = new char[len+1];
						text.CopyTo(0, c, 0, len);
						c[len] = '\0';

						if (useAnsi) {
							byte[] cc = ansi_encoding.GetBytes(c, 0, c.Length);
							Marshal.Copy(cc, 0, dispInfo.item.pszText, cc.Length);
							}
						else
							Marshal.Copy(c, 0, dispInfo.item.pszText, c.Length);
						}
					catch (Exception) { ; }
					}
				}

			if ((dispInfo.item.mask & (int) LVIF.IMAGE) > 0) {
				int image = -1;
				if (QueryItemImage == null)
					OnQueryItemImage(dispInfo.item.iItem, dispInfo.item.iSubItem, out image);
				else
					QueryItemImage(dispInfo.item.iItem, dispInfo.item.iSubItem, out image);

				dispInfo.item.iImage = image;
				// The image index is written back into the notice's memory, where the control
				// reads it after the message returns.
				Marshal.StructureToPtr(dispInfo, m.LParam, false);
				}

			if ((dispInfo.item.mask & (int) LVIF.INDENT) > 0) {
				int indent = 0;
				// The indent stays 0 unless a QueryItemIndent handler gives one.
				if (QueryItemIndent != null)
					QueryItemIndent(dispInfo.item.iItem, out indent);

				dispInfo.item.iIndent = indent;
				Marshal.StructureToPtr(dispInfo, m.LParam, false);
				}

			m.Result = new IntPtr(0);
			}

		private void OnResize(object Sender, EventArgs e) {
			int countPerPage=WindowsFunction.SendMessage(this.Handle,LVMCodes.GETCOUNTPERPAGE,0,0);
			// One more than the full rows per page, to count a partly visible last row.
			visibleRows = (countPerPage + 1);
			}

		protected override void WndProc(ref Message m)
		{
			bool handled = false;
			try {
				switch (m.Msg)
				{
				// Get and set item messages are swallowed, because the owner-data control stores
				// no items for the base to read or write.
				case LVM.GETITEMA:
				case LVM.GETITEMW:
				case LVM.SETITEMA:
				case LVM.SETITEMW:
					handled = true;
					break;

				case WM.REFLECT + WM.NOTIFY:
					NMHDR nmHeader = (NMHDR) m.GetLParam(typeof(NMHDR));
					switch (nmHeader.code) {
						case LVN.SETDISPINFOA:
						case LVN.SETDISPINFOW:
							handled = true;
							break;
						// Cache hints, text requests, item changes and activation are all answered
						// here and never reach the base.
						case LVN.CACHEHINT: {
							NMLVCACHEHINT hint = (NMLVCACHEHINT) m.GetLParam(typeof(NMLVCACHEHINT));
							OnCacheHint(hint.iFrom, hint.iTo);
							handled = true;
							}
							break;
						case LVN.GETDISPINFOA:
							OnDispInfoNotice(ref m, true);
							handled = true;
							break;
						case LVN.GETDISPINFOW:
							OnDispInfoNotice(ref m, false);
							handled = true;
							break;
						case LVN.ITEMCHANGED: {
							NMLISTVIEW nmListView = (NMLISTVIEW) m.GetLParam(typeof(NMLISTVIEW));
							OnItemChanged(ref nmListView);
							handled = true;
							}
							break;
						case LVN.ITEMACTIVATE:
							OnItemActivate(new EventArgs());
							handled = true;
							break;
						}
					break;

				case LVM.FINDITEMA:
				case LVM.FINDITEMW:
				{
					// Answers with the row after the start index in wParam: wParam 4 gives 5, and
					// wParam -1 gives 0.
					LVFINDINFO fi = (LVFINDINFO)m.GetLParam(typeof(LVFINDINFO));
					IntPtr l = m.WParam;
					int selectedItem = l.ToInt32()+1;
					m.Result = (IntPtr)selectedItem;
					handled = true;
					break;
				}

				case LVM.SETITEMTEXTA:
				case LVM.SETITEMTEXTW:
					LVITEM lvItem = (LVITEM) m.GetLParam(typeof(LVITEM));
					// Requests that address a whole item or column are left to the base.
					if (lvItem.iItem == -1 || lvItem.iSubItem == -1)
						break;

					// The text goes straight into the private field of the added row's sub-item;
					// then only that row's rectangle is repainted. GETITEMRECT expects the LVIR
					// code in rect.left on input.
					string s = Marshal.PtrToStringAuto(lvItem.pszText);
					ListViewItem lvi = lvic[lvItem.iItem];
					fiText.SetValue(lvi.SubItems[lvItem.iSubItem], s);

					RECT rect = new RECT();
					rect.left = (int) LVIR.BOUNDS;
					if ((int) SendMessage(this.Handle, (int) LVM.GETITEMRECT, lvItem.iItem, ref rect) != 0)
						this.Invalidate(Rectangle.FromLTRB(rect.left, rect.top, rect.right, rect.bottom));

					handled = true;
					break;
				}
			}
			catch (Exception e) {
				// An exception is dropped. If it was thrown before handled was set, the base still
				// processes the message.
				string s = e.Message;
				}
			if (!handled) {
				try {
					base.WndProc(ref m);
				} catch (Exception) {
				}
			}
		}

		protected override void OnHandleCreated(EventArgs e) {
			base.OnHandleCreated(e);
			// A re-created native control starts with no rows, so the count is sent again.
			SetVirtualItemCount();
			}

		protected override void OnHandleDestroyed(EventArgs e) {
			// Resets the count before the native window goes away.
			ItemCount = 0;
			base.OnHandleDestroyed(e);
			}

		/// <summary>
		/// Builds the default identity map on first use. With that map, key 2 gives 2; a key out of
		/// range gives -1, which callers adding 1 turn into 0, meaning no numeric sort.
		/// </summary>
		public int GetVCAA_Value(int Key)
		{
			if (vcaa==null)
				Init_vcaa();
			if (vcaa!=null && Key>=0 && Key<vcaa.Length)
				return vcaa[Key];
			return -1;
		}

		public void Init(DatabaseLibrary.DB_Connection DbConn, string SQL, string PIdx,int CacheSize)
		{
			// The scroll offset is captured before the reload resets the list.
			int vOffset = this.ScrollBarOffsetY();

			dbConn=DbConn;
			_pidx_=PIdx;
			_sql_=SQL;
			maxArray=CacheSize;

			// Dieser Wert muss auf jeden Fall größer sein als die Anzahl der angezeigten Zeilen!
			// 100 sollte für alle unsere Anwendungen genügen.
			if (maxArray<=100) maxArray=100;

			obj_list=new object[maxArray];
			item_list=new ListViewItem[maxArray];

			// Clearing raises the clear code, which resets the count, the selection and the cache.
			Items.Clear();

			dbType=dbConn.getDB_Type;

			// Load SortDirection from DB
			if (Load_CustomSortColumn(dbConn))
			{
				sortColumnString=null;
				sqlSortColumn=GetVCAA_Value(curr_sortColumn)+1;
				Trace.WriteLine("C->K "+curr_sortColumn+" / "+sqlSortColumn,"VLV");
				SetSortedColumnImage(curr_sortColumn,curr_sortDirection);
			}

			if (dbType != DB_TYPE.mysql)
			{
				// The cursor name comes from the time since 2000 in hundredths of a second,
				// written in base 36 with the lowest digit first, using 0-9 and then a-z (b+87
				// turns 10 into 'a'). For example, id 37 gives the digits 1 and 1, so "crs_11".
				System.TimeSpan ts=dbConn.GetDateTime().Subtract(ref_dt);
				long id=Convert.ToInt64(ts.TotalSeconds*100+System.DateTime.Now.Millisecond/10);

				System.Text.StringBuilder sb=new System.Text.StringBuilder(16);
				sb.Append("crs_");
				while (id!=0)
				{
					byte b=Convert.ToByte(id%36);
					sb.Append((char) (b+(b<10?48:87)));
					id/=36;
					}

				dbCursor=sb.ToString();
			}

			if (_sql_!=null && _sql_!="")
				InitCacheData(0);

			//ScrollpositionBeiNeuerSucheMerken
			if (ScrollpositionBeiNeuerSucheMerken && vOffset>0 && lvic.Count>0)
			{
				int rows=this.ClientSize.Height/lviheight;
				if (rows+vOffset<=this.itemCount)
				{
					this.EnsureVisible(rows+vOffset-2);
				}
				int diff=vOffset-this.ScrollBarOffsetY();
				if (diff>0)
					lviheight-=1;
				else if (diff<0)
					lviheight+=1;
			}
		}

		/// <summary>
		/// Replaces the query and key column but keeps the connection, the cache size and the
		/// cursor name from Init.
		/// </summary>
		public void Resync(string SQL, string PIdx)
		{
			_pidx_=PIdx;
			_sql_=SQL;
			if (_sql_!=null && _sql_!="")
				InitCacheData(0);
		}

		public override void EnsureVisible(int Index)
		{
			// Sends ENSUREVISIBLE directly, because the base item collection knows nothing of the
			// virtual rows.
			if (monoHost) { ((ListView)this).EnsureVisible(Index); return; }
			WindowsFunction.SendMessage(this.Handle,(int)LVMCodes.ENSUREVISIBLE,Index,0);
		}

		/// <summary>
		/// maxResults becomes 0 here, so every row index counts as an added row until the next load
		/// sets the count.
		/// </summary>
		private void ResetCacheData() {
			minCache = -1;
			maxCache = -1;
			minSeach = -1;
			maxSeach = -1;
			maxResults = 0;
			if (obj_list!=null && obj_list.Length>0) Array.Clear(obj_list, 0, obj_list.Length);
			if (item_list!=null && item_list.Length>0) Array.Clear(item_list, 0, item_list.Length);
			if (dbType!=DB_TYPE.mysql && bCursorOpen) CloseCursor();
			}

		/// <summary>
		/// Builds the ORDER BY clause, or a single space when no sort is set. For example,
		/// sqlSortColumn 3 descending without a secondary sort gives " ORDER BY 3 DESC,1 DESC ",
		/// with column 1 as tie-break. sortColumnString "name" ascending with secondary "id" gives
		/// " ORDER BY name,id ". A set sqlSortColumn wins over sortColumnString.
		/// </summary>
		private string OrderBy()
		{
			if (!string.IsNullOrEmpty(sortColumnString) || sqlSortColumn>0)
			{
				System.Text.StringBuilder sb=new System.Text.StringBuilder(" ORDER BY ");

				if (!string.IsNullOrEmpty(sortColumnString) && sqlSortColumn==0)
				{
					sb.Append(sortColumnString);
					if (!curr_sortDirection) sb.Append(" DESC");
					if (sekundärSortierung!=null)
					{
						sb.Append(",").Append(sekundärSortierung);
						if (!curr_sortDirection) sb.Append(" DESC");
					}
				}
				else
				{
					sb.Append(sqlSortColumn.ToString());
					if (!curr_sortDirection) sb.Append(" DESC");
					if (sekundärSortierung==null)
					{
						if (sqlSortColumn!=1)
						{
							sb.Append(",1");
							if (!curr_sortDirection) sb.Append(" DESC");
						}
					}
					else
					{
						sb.Append(",").Append(sekundärSortierung);
						if (!curr_sortDirection) sb.Append(" DESC");
					}
				}

				return sb.Append(" ").ToString();
			}
			return " ";
		}

		/// <summary>
		/// For each displayed column up to maxFields, reads result column vcaa[j], or j when the
		/// map is shorter, and formats numbers and dates with vcfa[j]. A failing format is traced
		/// and the cell falls back to ToString. A DateTime at exactly midnight shows only the short
		/// date.
		/// </summary>
		private void FillRow(ref string[] str, FenvitoDataRow dr)
		{
			int k;
			for (int j=0;j<maxFields;j++)
			{
				if (vcaa.Length>j)
					k=vcaa[j];
				else
					k=j;

				str[j]=null;

				if (vcfa.Length>j && vcfa[j]!=null)
				try
				{
					Type objType = dr.GetFieldType(k);
					if (objType == typeof (decimal))
						str[j]=dr.GetDecimal(k).ToString(vcfa[j]);
					else
						if (objType == typeof (double))
							str[j]=dr.GetDouble(k).ToString(vcfa[j]);
						else
							if (objType == typeof (float))
								str[j]=dr.GetFloat(k).ToString(vcfa[j]);
							else
								if (objType == typeof (int) || objType == typeof (short) || objType == typeof (sbyte))
									str[j]=dr.GetInt32(k).ToString(vcfa[j]);
								else
									if (objType == typeof (uint) || objType == typeof (ushort) || objType == typeof (byte))
										str[j]=Convert.ToUInt32(dr.GetValue(k)).ToString(vcfa[j]);
									else
										if (objType == typeof (long))
											str[j]=dr.GetInt64(k).ToString(vcfa[j]);
										else
											if (objType == typeof (ulong))
												str[j]=Convert.ToUInt64(dr.GetValue(k)).ToString(vcfa[j]);
											else
												if (objType == typeof (DateTime))
													str[j]=dr.GetDateTime(k).ToString(vcfa[j]);
				} catch (Exception e) {
					System.Diagnostics.Trace.WriteLine(e.Message, "VLV");
					}

				if (str[j]==null)
				{
					Type objType=dr[k].GetType();
					if (objType == typeof (DateTime))
					{
						DateTime dt=(DateTime) dr[k];
						if (dt.Hour==0 && dt.Minute==0 && dt.Second==0)
							str[j]=dt.ToShortDateString();
						else
							str[j]=dt.ToString();
					}
					else
						str[j]=dr[k].ToString();
				}
			}
		}

		/// <summary>
		/// Fetches the first searchRng rows from iFrom, capped at maxArray, and sets the window to
		/// maxArray rows from iFrom. With iFrom 0, searchRng 50 and maxArray 100, rows 0 to 49 are
		/// fetched and the window is 0 to 99. The Reload event fires before the cache is reset.
		/// </summary>
		private void InitCacheData(int iFrom) {
            if (obj_list==null) throw new Exception(Fenvito.Globalization.Sprachtools.Translate("Das Control {0} wurde noch nicht initialisiert.",this.Name));
			if (dbConn==null) throw new Exception(Fenvito.Globalization.Sprachtools.Translate("Das Control {0} hat keine Datenbankverbindung.",this.Name));

			OnReload();
			ResetCacheData();

			int iTo=(iFrom+searchRng-1);
			minCache = iFrom;
			maxCache = (iFrom+maxArray-1);

			int maxRange=iTo-iFrom+1;
			if (maxRange>maxArray) {
				maxRange = maxArray;
				iTo = iFrom+maxRange-1;
				}

			oldFrom=iFrom;
			oldTo=iTo;

			_sql2_=_sql_.Trim();

			if (dbType==DB_TYPE.mysql)
			{
				// SQL_CALC_FOUND_ROWS makes FOUND_ROWS() report the full count although the query
				// gets a LIMIT. It is inserted 7 characters after the first SELECT.
				int pos1=_sql2_.ToUpper().IndexOf("SELECT");
				_sql2_=_sql2_.Insert(pos1+7,"SQL_CALC_FOUND_ROWS ");
			}

			string s=_sql2_+OrderBy();

			if (dbType==DB_TYPE.mysql)
				{
				// A LIMIT found within the last 20 characters is cut off, so that the control's
				// own limit and offset can be appended.
				int offset=s.Length-20;
				offset=s.IndexOf("LIMIT",offset<0 ? 0 : offset,StringComparison.OrdinalIgnoreCase);
				if (offset!=-1) s=s.Remove(offset);
				s+=dbConn.Functions.Limit(maxRange, iFrom);
				}
			else
				{
				// WITH HOLD keeps the cursor usable after the statement's transaction ends, so
				// later MOVE and FETCH calls work on it.
				dbConn.nonquery("DECLARE "+dbCursor+" SCROLL CURSOR WITH HOLD FOR "+s);
				bCursorOpen=true;
				}

			try
			{
				FenvitoDataTable dt;

				if (dbType==DB_TYPE.mysql)
					{
					dt=new FenvitoDataTable(dbConn, s);

					System.Collections.IList dtRows=dbConn.getSingleRow_Raw("SELECT FOUND_ROWS()");
					maxResults = Convert.ToInt32((dtRows[0]));
					}
				else
					{
					// MOVE FORWARD ALL returns the number of rows moved, which is the total count.
					// MOVE ABSOLUTE then sets the position, so the FETCH returns rows from iFrom
					// on.
					maxResults=dbConn.nonquery("MOVE FORWARD ALL IN "+dbCursor);
					dbConn.nonquery("MOVE ABSOLUTE "+iFrom.ToString()+" IN "+dbCursor);
					dt=new FenvitoDataTable(dbConn, "FETCH "+maxRange.ToString()+" FROM "+dbCursor);
					}

				int i=iFrom;

				int dtColumns=dt.ColumnCount;
				// The column named by PIdx supplies the Tag of every item.
				int j, pma_val_c=dt.GetOrdinal(_pidx_);
				// Only as many cells are filled as there are both list columns and result columns.
				maxFields=Columns.Count<dtColumns ? Columns.Count : dtColumns;

				if (vcaa==null) Init_vcaa();
				if (vcfa==null) Init_vcfa();

				foreach (FenvitoDataRow dr in dt)
				{
					string[] str=new string[dtColumns];
					ListViewItem lvi;

					// A QueryItem handler gets the prepared item and the raw row and may set the
					// cells itself. Its cell texts are then copied back into the text cache.
					if (QueryItem!=null)
					{
						lvi=new ListViewItem(str);
						lvi.Tag=dr[pma_val_c];
						fiLastIndex.SetValue(lvi, i);
						QueryItem(lvi,dr);
						for (j=0;j<maxFields;j++) str[j]=lvi.SubItems[j].Text;
					}
					else
					{
						FillRow(ref str,dr);

						lvi=new ListViewItem(str);
						lvi.Tag=dr[pma_val_c];
						fiLastIndex.SetValue(lvi, i);
					}
					// avoids problems with reused lvi, e.g. 2 ListView accessing the same data
					fiListView.SetValue(this.item_list[i-minCache]=lvi, this);
					// The slot is the absolute row minus minCache; the loop stays within the slots
					// because at most maxRange (≤ maxArray) rows are fetched.
					obj_list[i-minCache]=str;

					i++;
				}

				// The count is sent twice, first 0 and then the total, so a count equal to the old
				// one still reaches the control as a change.
				ItemCount = 0;
				ItemCount = maxResults;

				minSeach=iFrom;
				maxSeach=iTo;

				// A sort given by name is matched case-insensitively against the result columns.
				// If a displayed column maps to it, the sort becomes numeric and that header gets
				// the arrow; for example, a match at result column 4 shown as list column 2 sets
				// sqlSortColumn 5 and marks column 2.
				if (sqlSortColumn==0)
					try
					{
						int pos=-1;
						for (i=0;i<dt.ColumnCount+dt.AuxColumnCount;i++)
							if (string.Compare(sortColumnString,dt.GetColumnDescr(i).Name,true)==0)
							{
								pos=i;
								break;
							}

						if (pos>=0)
						{
							if (vcaa==null) Init_vcaa();
							for (i=0;i<vcaa.Length;i++) {
							    if (vcaa[i]==pos) 
									{
									sqlSortColumn=pos+1;
									SetSortedColumnImage(i,curr_sortDirection);
									break;
									}
								}
						}

					}
					catch(Exception an)
					{
						Trace.WriteLine(an.Message,"VLV");
					}
			}
			catch(Exception ex)
			{
				FenvitoEvents.Notification(ex);
			}
		}

		/// <summary>
		/// Makes sure the absolute rows iFrom to iTo are cached, sliding the window and fetching
		/// only the missing part. bOld is true when the new range lies before the last fetch, that
		/// is, when scrolling backwards. A hint ending at maxResults is clipped to the last row.
		/// </summary>
		private void UpdateCacheData(int iFrom, int iTo, bool bOpt) {
			bool bOld=oldFrom > iFrom && oldTo > iTo;
			if (iTo == maxResults) iTo = maxResults - 1;
			if (minCache==-1)
			{
				return;
				}

			int maxRange=iTo-iFrom+1;
			if (maxRange>maxArray) {
				maxRange = maxArray;
				iTo = iFrom+maxRange-1;
				}

			int start=-1,ende=-1;

			int i,n;
			object[] tmp_items_dt;
			ListViewItem[] tmp_items;

			// Cache update
			if (iFrom<minCache) {
				if (iTo>=minCache) {
					n=minCache-iFrom;
					if (n<minSrchLen) {
						if (iFrom>minSrchLen) {
							iFrom-=minSrchLen-n;
							n=minSrchLen;
							}
						else {
							n+=iFrom;
							iFrom=0;
							}
						bOpt = true;
						}
					if (n>maxArray) n = maxArray;
					tmp_items_dt = new object[maxArray];
					Array.Copy(obj_list, 0, tmp_items_dt, n, maxArray-n);
					obj_list = tmp_items_dt;

					tmp_items = new ListViewItem[maxArray];
					Array.Copy(item_list, 0, tmp_items, n, maxArray-n);
					item_list = tmp_items;

					n=maxArray-n;
				}
				else
					Array.Clear(obj_list,0,maxArray);

				minCache = iFrom;
				maxCache = minCache + maxArray - 1;
				}

			// The window slides towards higher rows. For example, with window 0 to 99, a hint for
			// 95 to 103 gives n=4, which grows to 10, so iTo becomes 109. Slots 10 to 99 move to 0
			// to 89, and the window becomes 10 to 109.
			if (iTo > maxCache) {
				if (iFrom<=maxCache) {
					n=iTo-maxCache;
					if (n<minSrchLen) {
						iTo+=minSrchLen-n;
						n=minSrchLen;
						bOpt = true;
						}
					if (n>maxArray) n = maxArray;

					tmp_items_dt = new object[maxArray];
					Array.Copy(obj_list, n, tmp_items_dt, 0, maxArray-n);
					obj_list = tmp_items_dt;

					tmp_items = new ListViewItem[maxArray];
					Array.Copy(item_list, n, tmp_items, 0, maxArray-n);
					item_list = tmp_items;

					n=maxArray-n;
					}
				else
					Array.Clear(obj_list,0,maxArray);

				minCache = Math.Max(0, iTo-maxArray+1);
				maxCache = minCache + maxArray - 1;
				}

			// Within the window, the fetch runs from the first to the last empty slot of the
			// range, so filled rows lying between two gaps are fetched again. If no slot is empty,
			// nothing is fetched.
			if (iFrom > maxCache || iTo < minCache) {
				start = iFrom;
				ende = iTo;
				}
			else {
				if (iFrom<minCache) start = iFrom;
				for (i=iFrom-minCache; i <= iTo-minCache; i++) {
					if (obj_list[i]==null) {
						if (start == -1) start = i+minCache;
						ende = i;
						}
					}
				if (start == -1) return;
				ende+=minCache;
				}

			maxRange=ende-start+1;
			if (maxRange <= 0) return;

			// A short fetch that was not widened before is stretched by ofsSrchLen in the scroll
			// direction and retried with bOpt set, so it recurses only once. For example, a
			// forward gap of 3 rows at 200 to 202 becomes a request up to row 212.
			if (!bOpt)
				if (start==iFrom || ende==iTo) {
					if (maxRange<minSrchLen) {
						if (bOld) {
							iFrom=iFrom>ofsSrchLen ? iFrom-ofsSrchLen : 0;
							}
						else {
							iTo+=ofsSrchLen;
							if (iTo>maxResults-1) iTo=maxResults-1;
							}

						UpdateCacheData(iFrom,iTo,true);
						return;
						}
					}

			oldFrom=iFrom;
			oldTo=iTo;

			// MySQL reruns the query with LIMIT maxRange from start; other types move the open
			// cursor to start and fetch maxRange rows.
			string s=_sql2_+OrderBy();
			if (dbConn.getDB_Type==DB_TYPE.mysql)
				{
				int offset=s.Length-20;
				offset=s.IndexOf("LIMIT",offset<0 ? 0 : offset,StringComparison.OrdinalIgnoreCase);
				if (offset!=-1) s=s.Remove(offset);
				s+=dbConn.Functions.Limit(maxRange, start);
				}
			else
				s="MOVE ABSOLUTE "+start.ToString()+" IN "+dbCursor;

			try {
				FenvitoDataTable dt;

				if (dbType==DB_TYPE.mysql)
					dt=new FenvitoDataTable(dbConn, s);
				else
				{
					dbConn.nonquery(s);
					dt=new FenvitoDataTable(dbConn, "FETCH "+maxRange.ToString()+" FROM "+dbCursor);
				}

				i=start-minCache;

				int dtColumns=dt.ColumnCount;
				int pma_val_c=dt.GetOrdinal(_pidx_);

				foreach (FenvitoDataRow dr in dt) {
					string[] str=new string[dtColumns];
					ListViewItem lvi;

					if (QueryItem!=null)
					{
						lvi=new ListViewItem(str);
						lvi.Tag=dr[pma_val_c];
						// start advances with each row, so every item records its own absolute row
						// number.
						fiLastIndex.SetValue(lvi, start);
						QueryItem(lvi,dr);
						for (int j=0;j<maxFields;j++) str[j]=lvi.SubItems[j].Text;
						}
					else
					{
						FillRow(ref str,dr);

						lvi=new ListViewItem(str);
						lvi.Tag=dr[pma_val_c];
						fiLastIndex.SetValue(lvi, start);
						}

					// avoids problems with reused lvi, e.g. 2 ListView accessing the same data
					fiListView.SetValue(this.item_list[i]=lvi, this);
					obj_list[i++]=str;
					start++;
					}

				// The count is read again into curResults; a failure anywhere in the fetch is only
				// traced.
				System.Collections.IList dtRows=dbConn.getSingleRow_Raw("SELECT FOUND_ROWS()");
				curResults = Convert.ToInt32((dtRows[0]));
				}
			catch (Exception e) {
				Trace.WriteLine(e.Message, "VLV Exception");
				}
			}

		/// <summary>
		/// The item's absolute row comes from its reflected index field; a null item does nothing.
		/// </summary>
		public void SetFocused(ListViewItem lvi, bool State)
			{
			if (lvi!=null)
				SetFocused((int) fiLastIndex.GetValue(lvi), State);
			}

		public void SetFocused(int index, bool State)
			{
			WindowsControlLibrary.Interop.LVITEM lvitem=new WindowsControlLibrary.Interop.LVITEM();
			lvitem.mask=(int) LVIF.STATE;
			lvitem.state=State ? LVIS.FOCUSED : 0;
			lvitem.stateMask=LVIS.FOCUSED;
			if (monoHost) { MonoSetItemState(index, null, State); return; }
			SendMessage(this.Handle,(int)LVM2.SETITEMSTATE,index,ref lvitem);
			}

		public void SetSelection(ListViewItem lvi, bool State)
			{
			if (lvi!=null)
				SetSelection((int) fiLastIndex.GetValue(lvi), State);
			}

		public void SetSelection(int index, bool State)
			{
			WindowsControlLibrary.Interop.LVITEM lvitem=new WindowsControlLibrary.Interop.LVITEM();
			lvitem.mask=(int) LVIF.STATE;
			lvitem.state=State ? LVIS.SELECTED : 0;
			lvitem.stateMask=LVIS.SELECTED;
			if (monoHost) { MonoSetItemState(index, State, null); return; }
			SendMessage(this.Handle,(int)LVM2.SETITEMSTATE,index,ref lvitem);
			}

		public void SetFocusSelection(ListViewItem lvi, bool State)
			{
			if (lvi!=null)
				SetFocusSelection((int) fiLastIndex.GetValue(lvi), State);
			}

		/// <summary>
		/// Sets or clears the selected and focused bits together.
		/// </summary>
		public void SetFocusSelection(int index, bool State)
			{
			WindowsControlLibrary.Interop.LVITEM lvitem=new WindowsControlLibrary.Interop.LVITEM();
			lvitem.mask=(int) LVIF.STATE;
			lvitem.state=(State ? LVIS.SELECTED : 0) | (State ? LVIS.FOCUSED : 0);
			lvitem.stateMask=LVIS.SELECTED | LVIS.FOCUSED;
			if (monoHost) { MonoSetItemState(index, State, State); return; }
			SendMessage(this.Handle,(int)LVM2.SETITEMSTATE,index,ref lvitem);
			}

		/// <summary>
		/// Turns a state-change notice into selectedLVI, focusedLVI and the selection lists. Bit 1
		/// of the new state means focused and bit 2 selected; iItem -1 means all rows lose their
		/// state. Query rows outside the window are fetched first when they gain a state; added
		/// rows are taken from lvic. SelectedIndexChanged is raised when a row was selected before
		/// or is now.
		/// </summary>
		private void OnItemChanged(ref NMLISTVIEW lvi) {
			try
			{
            int idx = lvi.iItem;
			if (idx==-1)
				{
				if (selectedLVI!=null)
					{
					selectedLVI = null;
					lvic_s.Clear();
					lvic_sid.Clear();
					OnSelectedIndexChanged(new EventArgs());
					}
				return;
				}

			uint code = lvi.uNewState;
			bool wasSelected = (selectedLVI != null);

			if (idx < maxResults) {
				if (idx >= minCache && idx <= maxCache)
					idx -= minCache;
				else if (code!=0) {
					// The refill starts at the row itself, so after it the row is in slot
					// idx-minCache.
					UpdateCacheData(idx, idx+maxSeach-1, true);
					idx-=minCache;
					}
				}

			if ((code & 1)==0) {
				if (focusedLVI != null) {
					focusedLVI = null;
					}
				}
			else	// LVIS.FOCUSED
				if (idx < maxResults)
					focusedLVI = item_list[idx];
				else
					focusedLVI = lvic[idx];

			if ((code & 2)==0) {
				if (selectedLVI != null) {
					selectedLVI = null;
					lvic_s.Clear();
					lvic_sid.Clear();
					}
				}
			else {	// LVIS.SELECTED
				if (idx < maxResults)
	    			selectedLVI = item_list[idx];
				else
					selectedLVI = lvic[idx];
				lvic_s.Clear();
				lvic_s.Add(selectedLVI);
				lvic_sid.Clear();
				lvic_sid.Add(lvi.iItem);
				}

			if (wasSelected || selectedLVI!=null)
				OnSelectedIndexChanged(new EventArgs());
			}
			catch (Exception)
			{
				// Any exception ends here; after the progress dialog call it is not rethrown.
				ProgressDialogAsync.DisposeProgressbar();
			}
		}

		/// <summary>
		/// Rows past the query count come from lvic. For query rows, a column beyond maxFields, an
		/// empty cache or a slot without an item gives null, which the control shows as an empty
		/// cell.
		/// </summary>
		private void OnQueryItemText(int item, int subItem, out string text) {
			if (item >= maxResults) {
				if (lvic.Count == 0) {
					text = null;
					return;
					}
				ListViewItem lvi = lvic[item];
				if (lvi!=null) {
					if (subItem < lvi.SubItems.Count)
						text = lvi.SubItems[subItem].Text;
					else
						text = null;
					}
				else
					text = null;
				return;
				}

			if (subItem >= maxFields)
				{text=null;return;}

			if (minCache==-1)
				{text=null;}
			else
			{
				int sit = item - minCache;
				if (sit > maxCache)
					text=null;
				else
					try
					{
						text=item_list[sit].SubItems[subItem].Text;
					}
					catch(Exception) {text=null;}
			}
		}

		/// <summary>
		/// Only the first column carries an image; -1 means none.
		/// </summary>
		private void OnQueryItemImage(int item, int subItem, out int imageIndex) {
			imageIndex=-1;

			if (item >= maxResults) {
				if (lvic.Count == 0) return;
				ListViewItem lvi = lvic[item];
				if (lvi!=null) {
					if (subItem == 0)
						imageIndex = lvi.ImageIndex;
					}
				return;
				}

			if (subItem == 0) {
				if (minCache==-1)
					{imageIndex=-1;}
				else
				{
					int sit = item-minCache;
					if (sit > maxCache)
						imageIndex=-1;
					else
						try
						{
							imageIndex=item_list[sit].ImageIndex;
						}
						catch(Exception)	{imageIndex=-1;}
				}
				}
			}

		private void OnCacheHint(int iFrom, int iTo) {
			// Records the hint's width when it spans more than two rows: a hint for 10 to 30 gives
			// 20.
			if (iTo-1>iFrom) oldAnzahlSichtbareItems=iTo-iFrom;
			UpdateCacheData(iFrom, iTo, false);
			}

		#endregion

		protected override void UnselectAll()
		{
			// Walks backwards because each deselection can shrink SelectedItems through
			// OnItemChanged.
			for (int i=SelectedItems.Count-1;i>=0;i--)
				SetFocusSelection(SelectedItems[i],false);
		}

		/// <summary>
		/// The new item is appended to the added rows, after the query rows. Its index is the
		/// collection's count after the add; then it gets focus and selection and is scrolled into
		/// view.
		/// </summary>
		public override ListViewItem InsertNewItem(object tag)
		{
			UnselectAll();
			ListViewItem lvi=new ListViewItem(new string[Columns.Count]);
			lvi.Tag=tag;
			Items.Add(lvi);
			int lvi_Index=lvic.InternalListCount;
			fiListView.SetValue(lvi, this);
			fiLastIndex.SetValue(lvi, lvi_Index);
			SetFocusSelection(lvi_Index,true);
			EnsureVisible(lvi_Index);
			return lvi;
		}

		/// <summary>
		/// Searches the cached query rows first and then the added rows, returning the first match.
		/// A null tag matches an item whose Tag is null; other tags are compared with Equals.
		/// </summary>
		public override ListViewItem FindByTag(object tag)
		{
			if (item_list==null) return null;
			foreach (ListViewItem lvi2 in item_list)
				if (lvi2!=null && ((tag==null && lvi2.Tag==null) || (lvi2.Tag!=null && lvi2.Tag.Equals(tag))))
					return (lvi2);
			foreach (ListViewItem lvi2 in lvic)
				if (lvi2!=null && ((tag==null && lvi2.Tag==null) || (lvi2.Tag!=null && lvi2.Tag.Equals(tag))))
					return (lvi2);
			return null;
		}

		/// <summary>
		/// An item found in the cache is removed by shifting both cache arrays left one slot. The
		/// following items and the added rows are renumbered, and the query count drops by one. An
		/// item not in the cache is removed from the added rows, which are renumbered from the
		/// first one's index. Afterwards the row at the same index, clamped to the last row, gets
		/// selection and focus.
		/// </summary>
		public override void DeleteItem(ListViewItem lvi)
		{
			// in Array?
			int index=lvi.Index;
			int i=0;

			foreach(ListViewItem lvi2 in item_list) {
				if (lvi2 == lvi) break;
				i++;
				}

			if (i >= item_list.Length) {
				// LVI ist in lvic
				if (lvic.AddListCount>0)
				{
					Trace.WriteLine("VLV: Delete Array EXTRA "+i);
					int lvi_Index=Items[0].Index;
					Items.Remove(lvi);
					for (i=0;i<lvic.AddListCount;i++)
						fiLastIndex.SetValue(Items[i], lvi_Index++);
				}
			}
			else {
				object[] tmp_items_dt = new object[maxArray];
				if (i > 0) Array.Copy(obj_list, 0, tmp_items_dt, 0, i);
				if (i < maxArray) Array.Copy(obj_list, i+1, tmp_items_dt, i, maxArray-i-1);
				obj_list = tmp_items_dt;

				int last_index=item_list[i].Index;
				ListViewItem[] tmp_items = new ListViewItem[maxArray];
				if (i > 0) Array.Copy(item_list, 0, tmp_items, 0, i);
				if (i < maxArray) {
					Array.Copy(item_list, i+1, tmp_items, i, maxArray-i-1);
					for (int j=i;j<maxArray;j++)
						if (tmp_items[j]!=null)
							fiLastIndex.SetValue(tmp_items[j], last_index++);
					}
				item_list = tmp_items;

				for (int k=0;k<lvic.AddListCount;k++)
					fiLastIndex.SetValue(Items[k], last_index++);

				maxResults--;
				Trace.WriteLine("VLV: Delete Array "+i);
				OnLVItemCollChanged(lvi, 0, (int) LVItemCollCodes.delete);
				}

			// nur, wenn gelöschtes wirklich in der Anzeige war
			if (ItemCount > 0) {
				// If the last row was deleted, the selection moves to the new last row: index 5
				// with 5 rows left becomes 4.
				if (index>=ItemCount) index=ItemCount-1;
				SetFocusSelection(index, true);
				EnsureVisible(index);
				}
			}

		#region QueryItem Methoden

		public void InitSortingColumn()
		{
			// Clamps the current sort column to the existing columns before applying it.
			SetSortingColumn(Math.Max(0,Math.Min(Columns.Count-1,curr_sortColumn)),curr_sortDirection);
		}

		public void SetSortingColumn(int column, bool ascend) {
			Trace.WriteLine("SetSortCol ib","VLV");
			SetSortingColumn(column,ascend,false);
		}

		/// <summary>
		/// A stored custom sort wins unless IgnoreCustomSortColumn is set. Either way the numeric
		/// ORDER BY column is recomputed from the column map. Nothing is reloaded here.
		/// </summary>
		public void SetSortingColumn(int column, bool ascend, bool IgnoreCustomSortColumn)
		{
			Trace.WriteLine("SetSortCol ib","VLV");
			if (IgnoreCustomSortColumn || !Load_CustomSortColumn(dbConn))
			{
				curr_sortColumn = column;
				curr_sortDirection = ascend;
				sortColumnString = null;
			}
			sqlSortColumn=GetVCAA_Value(curr_sortColumn)+1;
			SetSortedColumnImage(curr_sortColumn,curr_sortDirection);
		}

		/// <summary>
		/// Sorts by a name or expression; sqlSortColumn 0 makes OrderBy use it, and InitCacheData
		/// may later turn it into a column number.
		/// </summary>
		public void SetSortingColumn(string column, bool ascend) {
			Trace.WriteLine("SetSortCol cb","VLV");
			sortColumnString = column;
			curr_sortDirection = ascend;
			sqlSortColumn=0;
		}

		/// <summary>
		/// Builds the identity map 0, 1, 2, and so on, keeping an existing map that already covers
		/// every column.
		/// </summary>
		private void Init_vcaa()
		{
			if (vcaa!=null && vcaa.Length>=Columns.Count) return;
			vcaa=new int[Columns.Count];
			for (int i=0;i<Columns.Count;i++) vcaa[i]=i;
		}

		/// <summary>
		/// A short format array is grown to the column count, keeping its entries; new entries are
		/// null.
		/// </summary>
		private void Init_vcfa()
		{
			if (vcfa!=null && vcfa.Length>=Columns.Count) return;
			if (vcfa!=null && vcfa.Length<Columns.Count)
			{
                string[] temp=new string[Columns.Count];
				vcfa.CopyTo(temp,0);
				vcfa=temp;
				return;
			}
			vcfa=new string[Columns.Count];
		}

		/// <summary>
		/// Only columns without a format get a default. DECIMAL gets "N2", DATE the short date
		/// pattern of the culture in DbTools, and DATETIME that pattern plus the long time pattern.
		/// </summary>
		public override void SetColumnTypes(FenvitoColumnTypes[] typeArray)
		{
			base.SetColumnTypes(typeArray);
			Init_vcfa();
			for (int i=0;i<Columns.Count;i++)
				if (vcfa[i]==null)
				{
					if (typeArray[i]==FenvitoColumnTypes.DECIMAL)
						vcfa[i]="N2";
					else
						if (typeArray[i]==FenvitoColumnTypes.DATE)
							vcfa[i]=DatabaseLibrary.DbTools.CI_de_DE.DateTimeFormat.ShortDatePattern;
						else
							if (typeArray[i]==FenvitoColumnTypes.DATETIME)
								vcfa[i]=DatabaseLibrary.DbTools.CI_de_DE.DateTimeFormat.ShortDatePattern+" "+DatabaseLibrary.DbTools.CI_de_DE.DateTimeFormat.LongTimePattern;
				}
		}

		#endregion

		#region Sortier Methoden

		bool[] sortable;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool[] Sortable {
			get {
				// The array is resized to the column count. Existing entries are kept, and new
				// ones are true only when headers are clickable.
				if (sortable==null || sortable.Length!=Columns.Count) {
					if (sortable==null) sortable=new bool[0];
					bool[] temp = new bool[Columns.Count];
					for (int n=0;n<Math.Min(sortable.Length, temp.Length);n++)
						temp[n]=sortable[n];
					for (int n=sortable.Length;n<temp.Length;n++)
						temp[n]=(HeaderStyle==ColumnHeaderStyle.Clickable);
					sortable=temp;
					}
				return sortable;
				}
			set {
				// A null value makes every column follow the header style; a short array leaves
				// the rest to it.
				sortable = new bool[Columns.Count];
				if (value==null) {
					for (int n=0;n<sortable.Length;n++)
						sortable[n]=(HeaderStyle==ColumnHeaderStyle.Clickable);
					}
				else {
					for (int n=0;n<Math.Min(sortable.Length, value.Length);n++)
						sortable[n]=value[n];
					for (int n=value.Length;n<sortable.Length;n++)
						sortable[n]=(HeaderStyle==ColumnHeaderStyle.Clickable);
					}
				}
			}

		public override void SortBy(int column, bool ascend) {
			// A column that is not sortable redirects to the current sort column; if that is the
			// requested column, nothing happens.
			if (sortable!=null && !sortable[column])
				{
				if (curr_sortColumn!=column) SortBy(curr_sortColumn, ascend);
				return;
				}

			if (column<0 || column>=Columns.Count)
				{
				Trace.WriteLine("FAIL: "+column+ " / "+Columns.Count,"VLV");
				return;
				}

			sortColumnString=null;
			curr_sortColumn=column;
			sqlSortColumn=GetVCAA_Value(column)+1;
			SetSortedColumnImage(curr_sortColumn,curr_sortDirection);
			Trace.WriteLine("SortBy ib","VLV");

			// Selection and focus are cleared before the reload, because row numbers change with
			// the new order.
			SelektionUndFokusEntfernen();
			InitCacheData(0);
			}

		public int SortColumn
		{
		   get{return curr_sortColumn;}
		}

		public string SekundärSortierung
		{
			set
				{
				if (value==null)
					{
					sekundärSortierung=value;
					return;
					}
				// The value is trimmed; an empty string turns into null, which means no secondary
				// sort.
				value=value.Trim();
				sekundärSortierung=(value==""?null:value);
				}
			get{return sekundärSortierung;}
		}

		// Set by the designer code of the forms; kept so those forms load.
		public bool ZweiteSortierungZulassen { get; set; }

		/// <summary>
		/// Raised at the start of every InitCacheData, before the cache is reset.
		/// </summary>
		public event EventHandler Reload;

		private void OnReload()
			{
			if (Reload!=null)
				Reload(this,EventArgs.Empty);
			}

		/// <summary>
		/// Sends the control's own window a built ITEMCHANGED notice for the base's first selected
		/// row, or -1. uNewState stays zero, meaning neither selected nor focused.
		/// </summary>
		private void SelektionUndFokusEntfernen()
		{
			IntPtr pNMListView = IntPtr.Zero;
			try
			{
				NMLISTVIEW lvichanged = new NMLISTVIEW();
				lvichanged.hdr.code   = LVN.ITEMCHANGED;
				lvichanged.hdr.hwndFrom = this.Handle;
				lvichanged.hdr.idFrom = this.Handle.ToInt32();
				if (base.SelectedIndices.Count>0)
					lvichanged.iItem = base.SelectedIndices[0];
				else
					lvichanged.iItem = -1;
				lvichanged.uChanged = LVIF.STATE;

				pNMListView = Marshal.AllocHGlobal(Marshal.SizeOf(lvichanged.GetType()));
				Marshal.StructureToPtr(lvichanged, pNMListView, true);

				WindowsFunction.SendMessage(this.Handle, WM.NOTIFY, 0, pNMListView.ToInt32());
			}
			catch(Exception){}
			finally
			{
				if (pNMListView != IntPtr.Zero) Marshal.FreeHGlobal(pNMListView);
			}
		}

		/// <summary>
		/// With no selection the first added row is selected; the result is false only when the
		/// selection is already on the last row or the list is empty.
		/// </summary>
		public override bool SelectNextItem()
		{
			if (Items.Count==0)
				return false;

			if (SelectedItems.Count==0)
			{
				SetFocusSelection(lvic[0],true);
				return true;
			}

			int newIndex=SelectedIndices[0]+1;

			if (newIndex<Items.Count)
			{
				UnselectAll();
				SetFocusSelection(lvic[newIndex],true);
				EnsureVisible(newIndex);
				return true;
			}
			return false;
		}

		public override void SelectPrevItem()
		{
			if (Items.Count==0) return;

			// With no selection the first row is selected without focus.
			if (SelectedItems.Count==0)
			{
				SetSelection(lvic[0],true);
				return;
			}

			int newIndex=SelectedIndices[0]-1;

			if (newIndex>=0)
			{
				UnselectAll();
				SetFocusSelection(lvic[newIndex],true);
				EnsureVisible(newIndex);
			}
		}

		public override void PageUp()
		{
			if (Items.Count==0) return;

			if (SelectedItems.Count==0)
			{
				SetFocusSelection(lvic[0],true);
				return;
			}

			int oldIndex=SelectedIndices[0];

			// Rows per page come from the client height divided by the first row's height. With a
			// height of 400 and rows of 20 pixels, that is 20 rows, so from row 35 the selection
			// moves to 15; the result is clamped at 0.
			int rows=this.ClientSize.Height/ZeilenHöhe;
			int newIndex=oldIndex-rows;
			if (newIndex<0) newIndex=0;
			SetFocusSelection(lvic[newIndex],true);
			EnsureVisible(newIndex);
		}

		public override void PageDown()
		{
			if (Items.Count==0) return;

			if (SelectedItems.Count==0)
			{
				SetFocusSelection(lvic[0],true);
				return;
			}

			int oldIndex=SelectedIndices[0];

			int rows=this.ClientSize.Height/ZeilenHöhe;
			int newIndex=oldIndex+rows;
			// The target is clamped to the last row.
			if (newIndex>=Items.Count) newIndex=Items.Count-1;
			SetFocusSelection(lvic[newIndex],true);
			EnsureVisible(newIndex);
		}

        #endregion

		#region Mono

		// Under Mono the list is a managed control that neither knows LVS_OWNERDATA nor sends the
		// LVN_* notices; there the list runs in VirtualMode and the same handlers are fed from its
		// events.
		private static readonly bool monoHost = Type.GetType("Mono.Runtime") != null;
		/// <summary>
		/// True while MonoSetItemState changes the list, so the selection events it causes are
		/// ignored. monoSync counts running MonoItemChanged calls.
		/// </summary>
		private bool monoSetzt;
		private int monoSync;

		private int ZeilenHöhe
		{
			// Height of the first row; callers check that a row exists before using it.
			get { return monoHost ? ((ListView)this).Items[0].Bounds.Height : Items[0].Bounds.Height; }
		}

		/// <summary>
		/// Mono's counterpart of LVN_GETDISPINFO: the row with the texts and the image of the cache.
		/// </summary>
		private void OnRetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
		{
			// A query row that is not cached is fetched together with the next minSrchLen rows.
			// For example, row 250 fetches 250 to 260, clipped to the last result. Null texts
			// become empty strings.
			int item = e.ItemIndex;
			int sit = item - minCache;
			if (item < maxResults && (minCache == -1 || sit < 0 || sit >= item_list.Length || item_list[sit] == null))
				OnCacheHint(item, Math.Min(maxResults - 1, item + minSrchLen));

			string[] texte = new string[Math.Max(1, Columns.Count)];
			for (int i = 0; i < texte.Length; i++)
			{
				string text;
				if (QueryItemText == null)
					OnQueryItemText(item, i, out text);
				else
					QueryItemText(item, i, out text);
				texte[i] = text ?? "";
			}
			ListViewItem lvi = new ListViewItem(texte);
			int image;
			if (QueryItemImage == null)
				OnQueryItemImage(item, 0, out image);
			else
				QueryItemImage(item, 0, out image);
			lvi.ImageIndex = image;
			e.Item = lvi;
		}

		/// <summary>
		/// Sets selection and focus of a row (-1: all rows) in Mono's list, as LVM_SETITEMSTATE does.
		/// </summary>
		private void MonoSetItemState(int index, bool? selected, bool? focused)
		{
			ListView lv = this;
			monoSetzt = true;
			try
			{
				// Index -1 only clears the selection, and only when selected is false. An index at
				// or past the count is ignored. MonoItemChanged runs in every case.
				if (index == -1)
				{
					if (selected == false) lv.SelectedIndices.Clear();
				}
				else if (index < ItemCount)
				{
					ListViewItem lvi = lv.Items[index];
					if (selected.HasValue) lvi.Selected = selected.Value;
					if (focused.HasValue) lvi.Focused = focused.Value;
				}
			}
			finally
			{
				monoSetzt = false;
			}
			MonoItemChanged();
		}

		/// <summary>
		/// Mono's counterpart of LVN_ITEMCHANGED: hands the selected and focused row to OnItemChanged.
		/// </summary>
		private void MonoItemChanged()
		{
			ListView lv = this;
			int selIdx = lv.SelectedIndices.Count > 0 ? lv.SelectedIndices[0] : -1;
			int focIdx = lv.FocusedItem != null ? lv.FocusedItem.Index : -1;
			NMLISTVIEW nm = new NMLISTVIEW();
			// The selected row is reported if there is one, otherwise the focused row. A selected
			// row 7 that is also focused gives iItem 7 and state 3.
			nm.iItem = selIdx != -1 ? selIdx : focIdx;
			nm.uNewState = (uint) ((nm.iItem != -1 && nm.iItem == focIdx ? 1 : 0) | (selIdx != -1 ? 2 : 0));
			monoSync++;
			try
			{
				OnItemChanged(ref nm);
			}
			finally
			{
				monoSync--;
			}
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			// A selection event raised by the user (monoSync 0) becomes MonoItemChanged. That
			// leads to OnItemChanged, which calls back here with monoSync 1, so the event reaches
			// the base only then.
			if (monoHost)
			{
				// The changes of Mono's list itself are mirrored first; they reach the handlers
				// through OnItemChanged.
				if (monoSetzt) return;
				if (monoSync == 0) { MonoItemChanged(); return; }
			}
			base.OnSelectedIndexChanged(e);
		}

		#endregion

		#region Zugriff via Reflection

		private static Type tListView = typeof(ListView);
		private static Type tListViewItem = typeof(ListViewItem);
		private static Type tListViewSubItem = tListViewItem.GetNestedType("ListViewSubItem");

		private static FieldInfo fiItemCount = tListView.GetField("itemCount", BindingFlags.NonPublic | BindingFlags.Instance);

		/// <summary>
		/// Used by SETITEMTEXT handling to store text directly in an added row's sub-item.
		/// </summary>
		private static FieldInfo fiText = tListViewSubItem.GetField("text", BindingFlags.NonPublic | BindingFlags.Instance);
		// The names under Mono: owner and display_index.
		private static FieldInfo fiListView = tListViewItem.GetField("listView", BindingFlags.NonPublic | BindingFlags.Instance) ?? tListViewItem.GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance);
		/// <summary>
		/// Holds each item's absolute row number, which SetFocused, SetSelection and DeleteItem
		/// read and write.
		/// </summary>
		private static FieldInfo fiLastIndex = tListViewItem.GetField("lastIndex", BindingFlags.NonPublic | BindingFlags.Instance) ?? tListViewItem.GetField("display_index", BindingFlags.NonPublic | BindingFlags.Instance);

		#endregion
	}
}
