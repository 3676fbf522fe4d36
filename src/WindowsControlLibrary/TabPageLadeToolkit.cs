/*
 * Loads the pages of one tab control lazily, each registered page being paired with a load
 * callback and a loaded flag. The public methods run the callback for the selected page, for a
 * given page, or for every unloaded page, and a page reset to unloaded is loaded again on the next
 * request. The first Add fixes the tab control, and later pages must share it.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using Fenvito.Globalization;

namespace WindowsControlLibrary
{
	/// <summary>
	/// LadeMethode ist der callback, der aufgerufen wird, wenn eine TabPage geladen werden soll
	/// </summary>
	public class TabPageLadeToolkit
	{

		/// <summary>
		/// Taken from the first added page's parent and null until then.
		/// </summary>
		private TabControl tc;
		/// <summary>
		/// Maps each TabPage to its TabData; Hashtable.Add throws ArgumentException if a page is
		/// added twice.
		/// </summary>
		private Hashtable tabPageMethodenZuordnung = new Hashtable();

		public TabPageLadeToolkit()
		{
		}

		public void Add(TabPage tabPage, System.Windows.Forms.MethodInvoker ladeMethode)
		{
			if(tc == null)
				tc = (TabControl) tabPage.Parent;
			else if(tc != tabPage.Parent)
				throw new System.InvalidOperationException(Sprachtools.Translate("tabpage gehört nicht zu diesem tabcontrol"));

			TabData td = new TabData();
			td.LadeMethode = ladeMethode;
			tabPageMethodenZuordnung.Add(tabPage, td);
		}

		public void AlleTabpagesAufUngeladenZurücksetzen()
		{
			AssertValid();

			foreach(DictionaryEntry de in tabPageMethodenZuordnung)
			{
				TabData td = (TabData) de.Value;
				td.IsLoaded = false;
			}
		}

		/// <summary>
		/// Überprüft ob alle TabPages auch eine Ladezuordnung hat
		/// falls nicht: eine InvalidOperationException wird geworfen
		/// </summary>
		private void AssertValid()
		{
			// For a FenvitoTabControl, unregistered pages are allowed; otherwise every page of the
			// tab control must be registered first.
			if(tc is FenvitoTabControl) return;
			// Compares counts only: with 4 tabs, 3 registered pages throw and 4 pass.
			if(tc == null || tabPageMethodenZuordnung.Count < tc.TabCount)
				throw new System.InvalidOperationException(Sprachtools.Translate("es wurden nicht alle tabpages registriert!"));
		}

		public void TabPageAlsNichtGeladenMarkieren(TabPage tp)
		{
			// The page must have been added first, because the indexer returns null for unknown
			// pages.
			TabData td = (TabData) tabPageMethodenZuordnung[tp];
			td.IsLoaded = false;
		}

		public void SichtbareTabpageAnzeigen()
		{
			// A missing or unregistered selection yields null, so nothing loads.
			TabData td = (TabData) tabPageMethodenZuordnung[tc.SelectedTab];

			if(td != null && !td.IsLoaded)
			{
				TabPageLaden(td, true);
			}
		}

		public void AlleUngeladenenTabpagesLaden()
		{
			AssertValid();

			foreach(DictionaryEntry de in tabPageMethodenZuordnung)
			{
				TabData td = (TabData) de.Value;
				if(!td.IsLoaded)
				{
					TabPageLaden(td, true);
				}
			}
		}

		public void AlleUngeladenenTabpagesLadenOhneZuMarkieren()
		{
			AssertValid();

			foreach(DictionaryEntry de in tabPageMethodenZuordnung)
			{
				TabData td = (TabData) de.Value;
				if(!td.IsLoaded)
				{
					// Flags stay false, so later load calls run these callbacks again.
					TabPageLaden(td, false);
				}
			}
		}


		private void TabPageLaden(TabData td, bool markieren)
		{
			// The flag is set before the callback runs.
			if(markieren)
				td.IsLoaded = true;
			td.LadeMethode();
		}


		public void TabPageLaden(TabPage tabPage)
		{
			TabData td = (TabData) tabPageMethodenZuordnung[tabPage];
			if(td != null && !td.IsLoaded)
			{
				TabPageLaden(td, true);
			}
		}


		private class TabData
		{
			public MethodInvoker LadeMethode;
			public bool IsLoaded;
		}
	}
}
