/*
 * Edits one MehrsprachenText as a tab control with one rich-text tab per language, plus a fixed
 * first tab that opens a language picker when selected and adds a tab for the chosen language.
 * Assigning MehrsprachenText clears all language tabs, rebuilds them from Texte, and selects the
 * tab of the last used language, falling back to the Mandant's language. The first edit in a tab
 * touches its data row and every edit raises ContentChanged. Speichern copies each tab back into
 * its SprachText, deletes texts whose tab was removed, and saves. User should be set before texts
 * are shown or languages added, because these paths read its Mandant and connection.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DatabaseLibrary;
using Benutzerverwaltung;
using WindowsControlLibrary.Benutzerverwaltung;
using Fenvito.Globalization;
using WindowsControlLibrary.SpecialControls;

namespace WindowsControlLibrary
{
	/// <summary>
	/// Summary description for MehrsprachenTextTab.
	/// </summary>
	public class MehrsprachenTextTab : FenvitoTabControl, IFenvitoControl, IProtectableControl, IContentchangeableControl, IValidatableControl, IEmptyableControl, ICommandableControl
	{
		/// <summary>
		/// Speichern rejects any tab whose RTF string is longer than this many characters (1024 ×
		/// 1024).
		/// </summary>
		const int SIZELIMIT=1048576; // 1 Megabyte

		/// <summary>
		/// When true, assigning a non-null text refocuses the form and restores the control that
		/// was active before the tabs were rebuilt.
		/// </summary>
		private bool		stealFocusOnUpdate=true;

		/// <summary>
		/// Tab 0 is always tabPageNeu. Each language tab from index 1 on holds one
		/// FenvitoRichTextBox as Controls[0], and its Tag is the SprachText that the tab edits.
		/// </summary>
		private	User		user;
		/// <summary>
		/// While set, the right-click menu, edit tracking and the tab-change handler do nothing.
		/// </summary>
		private bool		isProtected;
		/// <summary>
		/// True only while Clear runs, so the selection changes and text events it causes are
		/// ignored.
		/// </summary>
		private bool		noEvents;
		private MehrsprachenText	mehrsprachenText;
		/// <summary>
		/// Language whose tab is preferred when tabs are rebuilt. It starts as the Mandant's
		/// language when User is set and takes the selected language when the text is emptied.
		/// </summary>
		private int			lastSprachID;
		/// <summary>
		/// Index recorded by the last handled tab change. NeueSprache returns to it when the picker
		/// is cancelled.
		/// </summary>
		private int			lastTabPageIndex;
		private SchriftartVoreinstellungen voreinstellung;

		private System.ComponentModel.IContainer components;
	    private System.Windows.Forms.ContextMenu sprachTabContextMenu;
		private System.Windows.Forms.TabPage tabPageNeu;


		public event EventHandler StateChanged;
		public event EventHandler ContentChanged;


		public MehrsprachenText MehrsprachenText 
		{
			get 
			{
				return(this.mehrsprachenText); 
			}	
			set 
			{
				// Die zuletzt verwendete Sprache merken
				int lastUsedLanguage = 0;
				// The current language is only remembered when clearing. tabPageNeu is excluded
				// because it has no control to read a Tag from.
				if(value==null && this.SelectedTab != null && this.SelectedTab != tabPageNeu)
				{
					lastUsedLanguage = ((SprachText)this.SelectedTab.Controls[0].Tag).SprachID;
				}

				Control focusedControl = null;
				Form f = this.FindForm();
				if(f!=null)
				{
					// If no text was shown before, focusedControl stays null and the restore step
					// below clears the form's active control.
					if(this.mehrsprachenText!=null)
					{
						focusedControl = f.ActiveControl;
					}
				}

				this.mehrsprachenText = value; 

				// Runs for null as well, so Empty leaves only tabPageNeu.
				Clear();

				if(this.mehrsprachenText!=null)
				{
					// Maps glSprachID to aSprache in table Sprache to title each tab.
					DataTableMap map=new DataTableMap("Sprache","glSprachID","aSprache");
					foreach(SprachText sprachText in mehrsprachenText.Texte)
					{
						string name=map.GetName(sprachText.SprachID);
						this.NeuenSprachTabErzeugen(name,sprachText.Rtf,sprachText);
					}
				}
				if(value!=null)
				{
					bool gefunden=false;
					// The lastSprachID tab wins over the Mandant's language. For tabs 1,2 with
					// Mandant 1 and last 2: tab 1 is selected first, then tab 2 replaces it. For
					// tabs 2,1: tab 2 matches first and tab 1 is skipped.
					foreach(TabPage ctr in this.TabPages)
					{
						if(ctr!=tabPageNeu)
						{
							if(((SprachText)ctr.Controls[0].Tag).SprachID==lastSprachID)
							{
								this.SelectedTab=ctr;
								gefunden=true;
							}
							if (!gefunden)
							{
								if(((SprachText)ctr.Controls[0].Tag).SprachID==this.User.Mandant.SprachID)
								{
									this.SelectedTab=ctr;
								}
							}
						}
					}
				}

				// Stored after selection, so the remembered language applies to the next
				// assignment.
				if(lastUsedLanguage!=0)
				{
					lastSprachID = lastUsedLanguage;
				}

				// den zuvor fokussierten Control wiederherstellen, wenn dieses Control es so will
				if(mehrsprachenText!=null && this.stealFocusOnUpdate && f!=null)
				{
					f.Focus();
					// A hidden control is not restored; the form is left with no active control.
					if(focusedControl!=null && focusedControl.Visible==false)
					{
						focusedControl = null;
					}
					f.ActiveControl = focusedControl;
				}
			}
		}
		[System.ComponentModel.DefaultValue(true)]
		public bool StealFocusOnUpdate 
		{
			get 
			{
				return this.stealFocusOnUpdate; 
			}	
			set 
			{
				this.stealFocusOnUpdate = value; 
			}

		}

		/// <summary>
		/// The menu items built here are added again to each text box's own menu by AppendMenu.
		/// </summary>
		public MehrsprachenTextTab() : base()
		{
			InitializeComponent();
			this.sprachTabContextMenu.MenuItems.Add(
				new MenuItem(
				Sprachtools.Translate("Neu"),
				new EventHandler(this.NeueSprache))
				);
			this.sprachTabContextMenu.MenuItems.Add(
				new MenuItem(
				Sprachtools.Translate("Löschen"),
				new EventHandler(this.SpracheLöschen))
				);
			this.Appearance=System.Windows.Forms.TabAppearance.FlatButtons;

			this.MouseUp+=new MouseEventHandler(this.MouseWasUp);
		}


		public User User
		{
			get { return( this.user ); }
			set 
			{ 
				this.user = value; 
				if(this.user != null)
				{
					// Makes the Mandant's language the default tab to select.
					this.lastSprachID = this.user.Mandant.SprachID;
				}
			}
		}

		/// <summary>
		/// Selecting tabPageNeu fires SelectedIndexChanged, which opens the picker unless the
		/// control is protected.
		/// </summary>
		public void NeueSprache()
		{
			this.SelectedTab=this.tabPageNeu;
		}

		public void SpracheLöschen()
		{
			this.SpracheLöschen(this, new EventArgs());
		}

		private void AppendMenu(ContextMenu cm)
		{
			cm.MenuItems.Add("-");
			cm.MenuItems.Add(
				new MenuItem(
				Sprachtools.Translate("Neu"),
				new EventHandler(this.NeueSprache))
				);
			cm.MenuItems.Add(
				new MenuItem(
				Sprachtools.Translate("Löschen"),
				new EventHandler(this.SpracheLöschen))
				);
		}

		/// <summary>
		/// Removes every tab after index 0, disposing each tab's controls and then the tab.
		/// tabPageNeu is selected first under noEvents so the picker does not open.
		/// </summary>
		private void Clear()
		{
			this.noEvents = true;
			this.SelectedTab=this.tabPageNeu;
			while(this.TabPages.Count>1)
			{
				Control obj;
				Control.ControlCollection ctrl=TabPages[1].Controls;
				for(int n=ctrl.Count-1;n>=0;n--)
				{
					obj=ctrl[n];
					ctrl.RemoveAt(n);
					obj.Dispose();
				}
				TabPage tpg=this.TabPages[1];
				this.TabPages.RemoveAt(1);
				tpg.Dispose();
			}
			this.noEvents = false;
		}

		/// <summary>
		/// The tab under the cursor is selected before the menu is shown, so Löschen acts on that
		/// tab.
		/// </summary>
		private void MouseWasUp(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Right && !this.isProtected)
			{
				Point p = new Point(e.X, e.Y);

				for(int n=0;n<this.TabPages.Count;n++)
				{
					if(this.GetTabRect(n).Contains(p))
					{
						this.Focus();
						this.SelectedIndex=n;
						this.sprachTabContextMenu.Show(this, p);
						return;
					}
				}
			}
		}

		/// <summary>
		/// While the row is unmodified, column 2 is assigned the SprachText's stored Rtf, not the
		/// box content. Speichern writes the box content once the row reports IsModified.
		/// </summary>
		private void IrgendEtwasWurdeVerändert(object sender, System.EventArgs e)
		{
			if(noEvents==false && this.isProtected==false)
			{
				SprachText sprachText=(SprachText)((FenvitoRichTextBox)sender).Tag;
				if(sprachText==null) return;
				FenvitoDataRow zdr=sprachText.zdr;

				if(zdr.IsModified==false)
				{
					zdr[2]=sprachText.Rtf;
				}

				if(this.ContentChanged!=null)	this.ContentChanged(null,null);
			}
		}

		/// <summary>
		/// Returns the selected tab's RTF, or its plain text if that read throws. Otherwise it
		/// returns the empty string, for example on tabPageNeu, which has no controls.
		/// </summary>
		public string AusgewähltenTextZurückgeben()
		{
			if (this.SelectedTab != null && this.SelectedTab.Controls.Count > 0 && this.SelectedTab.Controls[0] != null)
			{
				try
				{
					return ((FenvitoRichTextBox)this.SelectedTab.Controls[0]).Rtf;
				}
				catch
				{
					try
					{
						return ((FenvitoRichTextBox)this.SelectedTab.Controls[0]).Text;
					}
					catch
					{
					}
				}
			}
			return "";
		}

		/// <summary>
		/// Text that is not valid RTF makes the Rtf setter throw, and the text is then shown as
		/// plain text. Tag links the box to its SprachText for the handlers.
		/// </summary>
		private TabPage NeuenSprachTabErzeugen(string title, string newrtf, SprachText st) 
		{
			FenvitoRichTextBox zbox = new FenvitoRichTextBox();
			zbox.FontVorgabe(this.voreinstellung);
			zbox.Font = Control.DefaultFont;
			zbox.Dock = DockStyle.Fill;
			try
			{
				zbox.Rtf = newrtf;
			}
			catch(Exception de)
			{
				zbox.Text = newrtf;
				System.Console.WriteLine(de);
			}
			// Attached after the content is loaded, so loading does not count as an edit.
			zbox.TextChanged+=new EventHandler(this.IrgendEtwasWurdeVerändert);
			
			this.AppendMenu(zbox.ContextMenu);

			zbox.Protected=this.isProtected;
			zbox.Tag=st;

			TabPage tpg=new TabPage(title);
			tpg.ToolTipText=title;
			tpg.Controls.Add(zbox);		
			tpg.ContextMenu = this.sprachTabContextMenu;
			this.TabPages.Add(tpg);
			return tpg;
		}

		/// <summary>
		/// Pushes the flag to the first control of each tab that has one; tabPageNeu has none.
		/// </summary>
		public new virtual bool Protected
		{
			get { return( this.isProtected  ); }
			set
			{
				for(int n=0;n<this.TabPages.Count;n++)
				{
					if(this.TabPages[n].Controls.Count>0)
						((IProtectableControl)this.TabPages[n].Controls[0]).Protected=value;
				}
				this.isProtected=value;
			}
		}

		/// <summary>
		/// On OK, an existing tab for the chosen language is only selected; otherwise a new
		/// SprachText and an empty tab are created. On cancel it returns to the previous tab, or
		/// index 1 when the index is -1.
		/// </summary>
		private void NeueSprache(object sender, System.EventArgs e)
		{
			Sprachauswahl sa=new Sprachauswahl(this.User.Datenbankverbindung);
			if(sa.ShowDialog()==DialogResult.OK)
			{
				foreach(TabPage tabPage in this.TabPages)
				{
					if(tabPage!=tabPageNeu)
					{
						if(sa.SprachID==((SprachText)tabPage.Controls[0].Tag).SprachID)
						{
							this.SelectedTab=tabPage;
							return;
						}
					}
				}


				SprachText st=new SprachText(this.mehrsprachenText,sa.SprachID);
				TabPage tpg=this.NeuenSprachTabErzeugen(sa.Sprache,"",st);
				this.SelectedTab=tpg;
				this.SelectedTab.Controls[0].Focus();
			}
			else
			{
				if (lastTabPageIndex == -1)
				{
					this.SelectedIndex = 1;
				}
				else
				{
					this.SelectedIndex=lastTabPageIndex;
				}
			}

			if(this.ContentChanged!=null)	this.ContentChanged(null,null);
		}

		/// <summary>
		/// Only the tab is removed. Its SprachText is deleted by Speichern once no tab carries its
		/// language. The Mandant's language is refused. The handler is detached so the removal's
		/// selection change cannot open the picker.
		/// </summary>
		private void SpracheLöschen(object sender, System.EventArgs e)
		{
			if(this.SelectedIndex>0)
			{
				SprachText st=(SprachText)this.TabPages[SelectedIndex].Controls[0].Tag;
				if(st.SprachID==this.User.Mandant.SprachID)
				{
					MessageBox.Show(Sprachtools.Translate("Standardsprache kann nicht gelöscht werden."),Sprachtools.Translate("Warnung"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}
				this.SelectedIndexChanged-=new EventHandler(this.MehrsprachenTextTab_SelectedIndexChanged);
				try
				{
					this.TabPages.RemoveAt(this.SelectedIndex);
					// If removal lands on tabPageNeu, the selection moves to index 1 when another
					// language tab remains.
					if(this.SelectedIndex==0)
					{
						this.TabPages[0]=this.tabPageNeu;
						if(this.TabPages.Count>1) this.SelectedIndex=1;
					}
					if(this.ContentChanged!=null)	this.ContentChanged(null,null);
					this.SelectedIndexChanged+=new EventHandler(this.MehrsprachenTextTab_SelectedIndexChanged);
				}
				catch
				{
					this.SelectedIndexChanged+=new EventHandler(this.MehrsprachenTextTab_SelectedIndexChanged);
					throw;
				}
			}
		}

		/// <summary>
		/// Stops at the first oversized tab and returns false, after earlier tabs have already been
		/// copied into their SprachText.
		/// </summary>
		public bool Speichern()
		{
			ArrayList idliste=new ArrayList();
			for(int n=1;n<this.TabPages.Count;n++)
			{
				Control ctrl=this.TabPages[n].Controls[0];
				FenvitoRichTextBox t=(FenvitoRichTextBox)ctrl;
				string rtf=t.Rtf;
				if(rtf.Length>SIZELIMIT)
				{
					MessageBox.Show((IWin32Window)this, 
						Sprachtools.Translate(
							"Die maximale zulässige Größe für Textbuasteine beträgt 1 Megabyte."),
						Sprachtools.Translate(
							"Texbaustein zu groß"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				string text=t.Text;
				SprachText st=(SprachText)ctrl.Tag;
				st.Text=text;
				st.Rtf=rtf;
				idliste.Add(st.SprachID);
				if(st.zdr.IsModified)
				{
					if(rtf==null)
					{
						st.zdr[2]="";
					}
					else
					{
						st.zdr[2]=rtf;
					}
				}
				// A row whose column 0 is 0 and whose tab has no text gets an empty column 2.
				if(st.zdr.GetInt32(0)==0 && text=="")
				{
					st.zdr[2]="";
				}
			}

			if(this.mehrsprachenText == null)
			{
				MessageBox.Show((IWin32Window)this,Sprachtools.Translate("Dem Control wurde kein Mehrsprachentext-Objekt zugewiesen."),Sprachtools.Translate("Objektverweisfehler"),MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}

			// Walks backwards and deletes every text whose SprachID has no tab. For Texte 1,2,3
			// with tabs 1 and 3, text 2 is deleted before Save.
			for(int n=this.mehrsprachenText.Texte.Count-1;n>=0;n--)
			{
				bool gefunden=false;
				foreach(int i in idliste)
				{
					if(((SprachText)this.mehrsprachenText.Texte[n]).SprachID==i)
					{
						gefunden=true;
						break;
					}
				}
				if(gefunden==false)
				{
					((SprachText)this.mehrsprachenText.Texte[n]).Delete();
				}
			}
			this.mehrsprachenText.Save();
			return true;
		}

		private void MehrsprachenTextTab_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.isProtected || this.noEvents) 
				return;

			if(this.SelectedTab==this.tabPageNeu)
			{
				this.NeueSprache(null,null);
			}
			this.lastTabPageIndex=this.SelectedIndex;
		}

		#region IEmptyableControl

		public void Empty()
		{
			this.MehrsprachenText=null;
		}

		#endregion

		#region IValidatableControl

		/// <summary>
		/// Raises Validating with a fresh CancelEventArgs and returns true unless a handler cancels
		/// it.
		/// </summary>
		public bool ValidateAndAcceptChanges()
		{
			CancelEventArgs e=new CancelEventArgs();
			this.OnValidating(e);
			return (!e.Cancel);
		}

		#endregion

		#region ICommandableControl

		/// <summary>
		/// Every command except Bearbeiten is allowed while the control is unprotected.
		/// </summary>
		public bool CanExecuteCommand(ControlCommand cmd)
		{
			return (this.Protected==false && cmd!=ControlCommand.Bearbeiten);
		}

		public void ExecuteCommand(ControlCommand cmd)
		{
			switch(cmd)
			{
				case ControlCommand.Neu:
					this.NeueSprache();
					break;
				case ControlCommand.Löschen:
					this.SpracheLöschen();
					break;
			}
		}

		#endregion

		private void OnStateChanged()
		{
			if(this.StateChanged!=null)	this.StateChanged(this, EventArgs.Empty);
		}

		#region IFenvitoControl Member

		/// <summary>
		/// The preset only reaches text boxes created after this call.
		/// </summary>
		public void FontVorgabe(SchriftartVoreinstellungen voreinstellung)
		{
			this.voreinstellung = voreinstellung;
		}


		#endregion

		#region Vom Komponenten-Designer generierter Code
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

		private void InitializeComponent()
		{
			this.sprachTabContextMenu = new System.Windows.Forms.ContextMenu();
			this.tabPageNeu = new System.Windows.Forms.TabPage();
			this.SuspendLayout();
			// 
			// tabPageNeu
			// 
			this.tabPageNeu.ImageIndex = 0;
			this.tabPageNeu.Location = new System.Drawing.Point(4, 22);
			this.tabPageNeu.Name = "tabPageNeu";
			this.tabPageNeu.Size = new System.Drawing.Size(292, 274);
			this.tabPageNeu.TabIndex = 0;
			this.tabPageNeu.Text = "Neu";
			// 
			// Control
			// 
			this.Controls.Add(this.tabPageNeu);
			this.ItemSize = new System.Drawing.Size(52, 18);
			this.SelectedIndex = 0;
			this.Size = new System.Drawing.Size(300, 300);							
			this.SelectedIndexChanged += new EventHandler(this.MehrsprachenTextTab_SelectedIndexChanged);
			
			this.Text="MehrsprachenTextTab";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
