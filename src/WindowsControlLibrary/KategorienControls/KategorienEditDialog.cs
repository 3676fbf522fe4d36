/*
 * Edits two category trees side by side, a source on the left and a target on the right, each
 * loaded from the category type or structure picked in its combo box. LinksAusgewählt is kept as
 * the highlight colour of the panel around each tree and sends toolbar, menu and function-key
 * commands to one side. Each side keeps a flat pre-order node list for its search, and that list
 * is rebuilt after each reload or edit of that tree. Nodes are copied from left to right, either
 * one at a time or as a whole top-level branch encoded as a text path, and both trees are then
 * reloaded. CSV import and export work on the left tree only.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Globalization;
using WindowsControlLibrary.Misc;
using CallaTia;
using WindowsControlLibrary.Base;
using WindowsControlLibrary.BaseControls;
using DatabaseLibrary.Base;
using WindowsControlLibrary.Strukturen;

namespace WindowsControlLibrary.KategorienControls
{
	public class KategorienEditDialog : FenvitoBaseForm2
	{
		/// <summary>
		/// Rows of the last CSV file read, each holding a name and a depth string. ReadCsv fills
		/// it, Einlesen consumes it, and Importieren sets it back to null on every exit.
		/// </summary>
		private System.Collections.Generic.List<string[]> kategorien;

		/// <summary>
		/// Pre-order flattening of the left tree, with each parent before its children in display
		/// order. Suchen1 uses positions in it to resume a search after the selected node, so it
		/// must be rebuilt whenever the tree is reloaded or edited.
		/// </summary>
		private List<TreeNode> nodeList1;
		/// <summary>
		/// Same as nodeList1 for the right tree, read by Suchen2.
		/// </summary>
		private List<TreeNode> nodeList2;
		/// <summary>
		/// Trimmed, lower-case search text of the left box, where empty means no search. It is
		/// compared with lower-cased node texts, so matching ignores case.
		/// </summary>
		private string suchText1 = "";
		private string suchText2 = "";
		/// <summary>
		/// Result of the last left search: true when it selected a match. While this is true,
		/// buNext1_Click searches onward from the selection; otherwise it starts from the top.
		/// </summary>
		private bool ende1;
		private bool ende2;

		/// <summary>
		/// Set by tvGrouptree1_ItemDrag. It is true for a right-button drag, which on drop opens
		/// menuDragDrop instead of copying one node.
		/// </summary>
		private bool DragNDropAllesKopieren;
		private int DragNDropTaglinks;
		/// <summary>
		/// Node dragged from the left tree. tvGrouptree2_DragDrop copies its text and then resets
		/// it to null.
		/// </summary>
		private TreeNode PerDragNDropGewählterKnoten;
		private TreeNode DragNDropOberKnoten;
		/// <summary>
		/// Path of the dragged node's whole top-level branch. PfadZusammenbauen builds it when a
		/// right-button drag starts, and MarkieteKnotenstrukturKopieren reads it later.
		/// </summary>
		private string DragNDroppfadlinks = "";

		private IContainer components;

		private ToolStripSplitButton tsNeuItems;
		private ToolStripButton tsImport;
		private ToolStripButton tsExport;

		private ToolStripMenuItem miNeueGruppe;
		private ToolStripMenuItem miNeuerStamm;

		private Panel panel;

		private KategorienTreeView tvGrouptree1;

		private KategorienComboBox cobKategorienTyp1;

		private WindowsControlLibrary.BaseControls.FenvitoTextBox tbSuchen1;

		private WindowsControlLibrary.BaseControls.FenvitoButton buNext1;

		private Label label1;

		private GroupBox groupBox1;

		private GroupBox groupBox2;

		private Label label2;

		private FenvitoButton buNext2;

		private KategorienComboBox cobKategorienTyp2;

		private WindowsControlLibrary.BaseControls.FenvitoTextBox tbSuchen2;

		private KategorienTreeView tvGrouptree2;

		private Panel panel1;

		private Panel panel2;

		private ContextMenu menuDragDrop;

		private MenuItem miAllesKopieren;

		private WindowsControlLibrary.BaseControls.FenvitoButton buKategorieAllesKopieren;

		private WindowsControlLibrary.BaseControls.FenvitoButton buKategorienEinzelkopieren;

		/// <summary>
		/// The active side is held only as panel colours: true highlights panel1 and greys panel2,
		/// false does the reverse, and reading checks panel1 alone.
		/// </summary>
		private bool LinksAusgewählt
		{
			get
			{
				return this.panel1.BackColor == SystemColors.Highlight;
			}
			set
			{
				if (value)
				{
					this.panel1.BackColor = SystemColors.Highlight;
					this.panel2.BackColor = SystemColors.Control;
					return;
				}
				this.panel1.BackColor = SystemColors.Control;
				this.panel2.BackColor = SystemColors.Highlight;
			}
		}

		/// <summary>
		/// The dialog edits no single record, so it gives the base form none.
		/// </summary>
		protected override IDatensatz Datensatz => null;

		/// <summary>
		/// Init must run first because it creates tsNeuItems, which is then put at the front of the
		/// base toolbar.
		/// </summary>
		public KategorienEditDialog(User user)
			: base(default(LizenzTyp), "40")
		{
			Init();
			toolStripBase.Items.Insert(0, tsNeuItems);
			HandBuchTyp = Base.Helper.HandBuchTyp.WaWi;
		}

		private void Init()
		{
			InitializeComponent();
			ActiveControl = tbSuchen1;
			InitFenvitoBaseClass(null, null, false);
			tvGrouptree1.HideSelection = false;
			tvGrouptree2.HideSelection = false;
			// The base form's OK, cancel and extend buttons and its save, discard and new toolbar
			// items are taken out. The split button built below replaces the new item.
			Controls.Remove(buAbbrechen);
			Controls.Remove(buErweitern);
			Controls.Remove(buOK);
			toolStripBase.Items.Remove(tsVerwerfen);
			toolStripBase.Items.Remove(tsSpeichern);
			toolStripBase.Items.Remove(tsNeu);
			tsNeuItems = new ToolStripSplitButton(Sprachtools.Translate("Neu"));
			tsNeuItems.AutoSize = false;
			tsNeuItems.Image = Properties.Resources.neu2;
			tsNeuItems.ImageAlign = ContentAlignment.TopCenter;
			tsNeuItems.ImageScaling = ToolStripItemImageScaling.None;
			tsNeuItems.ImageTransparentColor = Color.Magenta;
			tsNeuItems.Size = new Size(70, 36);
			tsNeuItems.TextAlign = ContentAlignment.BottomCenter;
			tsNeuItems.TextImageRelation = TextImageRelation.Overlay;
			tsNeuItems.ToolTipText = Sprachtools.Translate("Erstellt eine neue Gruppe oder neuen Stamm.");
			miNeueGruppe = new ToolStripMenuItem();
			miNeuerStamm = new ToolStripMenuItem();
			// Both entries act on the active side: miNeueGruppe calls New on that tree, and
			// miNeuerStamm adds a top-level node named Kategorie.NeuerStamm.
			tsNeuItems.DropDownItems.AddRange(new ToolStripItem[2]
			{
				miNeueGruppe,
				miNeuerStamm
			});
			tsNeuItems.ToolTipText = Sprachtools.Translate("Erstellt einen neuen Datensatz");
			menuDragDrop.MenuItems.AddRange(new MenuItem[1] { miAllesKopieren });
			miNeueGruppe.MergeIndex = 0;
			miNeueGruppe.Text = Sprachtools.Translate("Neu");
			miNeuerStamm.MergeIndex = 1;
			miNeuerStamm.Text = Kategorie.NeuerStamm;
			miNeueGruppe.Click += new EventHandler(miNeueGruppe_Click);
			miNeuerStamm.Click += new EventHandler(miNeuerStamm_Click);
			cobKategorienTyp1.FillmitStrukturtypen();
			cobKategorienTyp2.FillmitStrukturtypen();
			new System.Windows.Forms.ToolTip().SetToolTip(buKategorienEinzelkopieren, Sprachtools.Translate("Kopiert den markierten Knoten von der Quelle zum markiertem Ziel.\r\nFunktioniert auch per Drag & Drop in Verbindung mit der linken Maustaste."));
			new System.Windows.Forms.ToolTip().SetToolTip(buKategorieAllesKopieren, Sprachtools.Translate("Kopiert die gesamte markierte Baumstruktur von der Quelle zum Ziel.\r\nSollten verschiedene Knoten zugeklappt sein, so werden sie beim kopieren auch nicht berücksichtigt.\r\nFunktioniert auch über das Kontextmenü(Drag & Drop in Verbindung mit der rechten Maustaste)."));
			tvGrouptree1.ContextMenu.MenuItems.RemoveAt(8);
			tvGrouptree2.ContextMenu.MenuItems.RemoveAt(8);
			// Focus lands on the left search box, and the left side is marked active to match.
			tvGrouptree1.Focus();
			tbSuchen1.Focus();
			LinksAusgewählt = true;
			tvGrouptree1.KategorienEditDialog = this;
			tvGrouptree2.KategorienEditDialog = this;
			// Import and export are put right after the delete button. Export uses offset 2
			// because import already sits at offset 1: with delete at index 4, import goes to 5
			// and export to 6.
			toolStripBase.Items.Insert(toolStripBase.Items.IndexOf(tsLöschen) + 1, tsImport);
			toolStripBase.Items.Insert(toolStripBase.Items.IndexOf(tsLöschen) + 2, tsExport);
		}

		/// <summary>
		/// Rebuilds nodeList1 in place. With selectetNodes true it holds only the selected node
		/// followed by its descendants, as Exportieren needs, so a node must be selected. With
		/// false it holds the whole tree.
		/// </summary>
		private void InitNodeList1(bool selectetNodes)
		{
			if (nodeList1 != null)
			{
				nodeList1.Clear();
			}
			else
			{
				nodeList1 = new List<TreeNode>();
			}
			if (selectetNodes)
			{
				NodeListErstellen(tvGrouptree1.SelectedNode, nodeList1);
			}
			else
			{
				NodeListErstellen(tvGrouptree1.Nodes, nodeList1);
			}
		}

		private void InitNodeList2()
		{
			if (nodeList2 != null)
			{
				nodeList2.Clear();
			}
			else
			{
				nodeList2 = new List<TreeNode>();
			}
			NodeListErstellen(tvGrouptree2.Nodes, nodeList2);
		}
		/// <summary>
		/// Routes each toolbar click to the active side. Deleting rebuilds that side's node list so
		/// search positions don't point at removed nodes. The new button only opens its dropdown,
		/// and unhandled items go to the base form.
		/// </summary>
		protected override void OnToolstripItemClick(ToolStripItemClickedEventArgs e)
		{
			if (e.ClickedItem == tsBearbeiten)
			{
				if (LinksAusgewählt)
				{
					tvGrouptree1.RenameSelected();
				}
				else
				{
					tvGrouptree2.RenameSelected();
				}
			}
			else if (e.ClickedItem == tsNeuItems)
			{
				tsNeuItems.ShowDropDown();
			}
			else if (e.ClickedItem == tsLöschen)
			{
				if (LinksAusgewählt)
				{
					tvGrouptree1.DeleteSelected(cobKategorienTyp1.SelectedKategorienTyp);
					InitNodeList1(selectetNodes: false);
				}
				else
				{
					tvGrouptree2.DeleteSelected(cobKategorienTyp2.SelectedKategorienTyp);
					InitNodeList2();
				}
			}
			else if (e.ClickedItem == tsImport)
			{
				Importieren();
			}
			else if (e.ClickedItem == tsExport)
			{
				Exportieren();
			}
			else
			{
				base.OnToolstripItemClick(e);
			}
		}

		/// <summary>
		/// Searches onward from the selected node and wraps to the top when nothing follows.
		/// Example: with list A, B, C, B selected and only A matching, Suchen1(1) checks C only and
		/// returns false, so Suchen1(-1) then finds A. Nothing happens while no node is selected.
		/// </summary>
		private void buNext1_Click(object sender, EventArgs e)
		{
			LinksAusgewählt = true;
			InitNodeList1(selectetNodes: false);
			if (tvGrouptree1.SelectedNode != null && ende1)
			{
				ende1 = Suchen1(nodeList1.IndexOf(tvGrouptree1.SelectedNode));
			}
			if (tvGrouptree1.SelectedNode != null && !ende1)
			{
				ende1 = Suchen1(-1);
			}
		}

		/// <summary>
		/// Same stepping and wrap-around as buNext1_Click, on the right tree.
		/// </summary>
		private void buNext2_Click(object sender, EventArgs e)
		{
			LinksAusgewählt = false;
			InitNodeList2();
			if (tvGrouptree2.SelectedNode != null && ende2)
			{
				ende2 = Suchen2(nodeList2.IndexOf(tvGrouptree2.SelectedNode));
			}
			if (tvGrouptree2.SelectedNode != null && !ende2)
			{
				ende2 = Suchen2(-1);
			}
		}

		/// <summary>
		/// Reloads the left tree for the chosen entry, which is a KategorieEntry wrapping a type, a
		/// Struktur, or a bare KategorienTyp; any other value makes the last cast throw. struktur
		/// is cleared in the type cases because Aktualisiere1, the copy methods and
		/// miNeuerStamm_Click test it to decide whether to cast the combo value to Struktur or to
		/// KategorienTyp.
		/// </summary>
		private void cobKategorienTyp1_SelectedIndexChanged(object sender, EventArgs e)
		{
			tvGrouptree1.User = User.Current;
			if (cobKategorienTyp1.SelectedValue is KategorieEntry)
			{
				KategorienTyp katTyp = ((KategorieEntry)cobKategorienTyp1.SelectedValue).KatTyp;
				tvGrouptree1.struktur = null;
				tvGrouptree1.Init(katTyp, -1);
			}
			else if (cobKategorienTyp1.SelectedValue is Struktur)
			{
				Struktur structure = (Struktur)cobKategorienTyp1.SelectedValue;
				tvGrouptree1.Init(structure, -1);
			}
			else
			{
				KategorienTyp katTyp2 = (KategorienTyp)cobKategorienTyp1.SelectedValue;
				tvGrouptree1.struktur = null;
				tvGrouptree1.Init(katTyp2, -1);
			}
			InitNodeList1(selectetNodes: false);
		}

		/// <summary>
		/// Same as cobKategorienTyp1_SelectedIndexChanged for the right combo box and tree.
		/// </summary>
		private void cobKategorienTyp2_SelectedIndexChanged(object sender, EventArgs e)
		{
			tvGrouptree2.User = User.Current;
			if (cobKategorienTyp2.SelectedValue is KategorieEntry)
			{
				KategorienTyp katTyp = ((KategorieEntry)cobKategorienTyp2.SelectedValue).KatTyp;
				tvGrouptree2.struktur = null;
				tvGrouptree2.Init(katTyp, -1);
			}
			else if (cobKategorienTyp2.SelectedValue is Struktur)
			{
				Struktur structure = (Struktur)cobKategorienTyp2.SelectedValue;
				tvGrouptree2.Init(structure, -1);
			}
			else
			{
				KategorienTyp katTyp2 = (KategorienTyp)cobKategorienTyp2.SelectedValue;
				tvGrouptree2.struktur = null;
				tvGrouptree2.Init(katTyp2, -1);
			}
			InitNodeList2();
		}

		/// <summary>
		/// Wired to Enter of the left tree, combo box and search box, and to GotFocus of the search
		/// box, so focus anywhere on the left makes that side active.
		/// </summary>
		private void enterSelectLeft(object sender, EventArgs e)
		{
			LinksAusgewählt = true;
		}

		private void enterSelectRight(object sender, EventArgs e)
		{
			LinksAusgewählt = false;
		}

		private void miNeueGruppe_Click(object sender, EventArgs e)
		{
			if (LinksAusgewählt)
			{
				tvGrouptree1.New();
			}
			else
			{
				tvGrouptree2.New();
			}
		}

		/// <summary>
		/// The new top-level node's parent ID is the structure's StrukturID when the tree shows a
		/// structure, otherwise the type's ID. strukturkat tells InsertNode which kind of ID it
		/// got.
		/// </summary>
		private void miNeuerStamm_Click(object sender, EventArgs e)
		{
			if (LinksAusgewählt)
			{
				if (tvGrouptree1.struktur != null)
				{
					tvGrouptree1.InsertNode(Kategorie.NeuerStamm, ((Struktur)cobKategorienTyp1.SelectedValue).StrukturID, strukturkat: true);
				}
				else
				{
					tvGrouptree1.InsertNode(Kategorie.NeuerStamm, ((KategorienTyp)cobKategorienTyp1.SelectedValue).ID, strukturkat: false);
				}
			}
			else if (tvGrouptree2.struktur != null)
			{
				tvGrouptree2.InsertNode(Kategorie.NeuerStamm, ((Struktur)cobKategorienTyp2.SelectedValue).StrukturID, strukturkat: true);
			}
			else
			{
				tvGrouptree2.InsertNode(Kategorie.NeuerStamm, ((KategorienTyp)cobKategorienTyp2.SelectedValue).ID, strukturkat: false);
			}
		}

		/// <summary>
		/// The tree is sorted, so a rename can move the node; the list is rebuilt to keep search
		/// order in step with the display.
		/// </summary>
		private void tvGrouptree1_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			InitNodeList1(selectetNodes: false);
		}

		private void tvGrouptree2_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			InitNodeList2();
		}

		/// <summary>
		/// Overridden with an empty body, so the base form's button update does nothing here.
		/// </summary>
		protected override void UpdateButtons()
		{
		}

		/// <summary>
		/// Lets the user pick a CSV file and adds its rows to the left tree. ReadCsv checks the
		/// whole file before Einlesen inserts anything, so a bad line shows its message and inserts
		/// nothing. On success both trees are reloaded. Exceptions go to the notification handler,
		/// and the finally block drops the parsed rows on every path, cancel included.
		/// </summary>
		private void Importieren()
		{
			try
			{
				using (OpenFileDialog openFileDialog = new OpenFileDialog())
				{
					openFileDialog.Title = "FENVITO Avenue-Kategorien importieren";
					openFileDialog.Filter = "CSV Dateien (*.csv)|*.csv";
					if (openFileDialog.ShowDialog(this) != DialogResult.OK)
					{
						return;
					}
					// With no selection, the node remembered by the mouse-up handler is dropped as
					// well, so PfadZusammenbauen can't restore it later.
					if (tvGrouptree1.SelectedNode == null)
					{
						tvGrouptree1.selectednode = null;
					}
					string text = ReadCsv(openFileDialog.FileName);
					if (text != "")
					{
						MessageBox.Show(this, text, Sprachtools.S_Achtung, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return;
					}
					Einlesen();
					Aktualisiere1();
					Aktualisiere2();
					MessageBox.Show(this, Sprachtools.Translate("Kategorienimport erfolgreich abgeschlossen."), Sprachtools.Translate("Datei"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			catch (Exception ex)
			{
				FenvitoEvents.Notification(ex);
			}
			finally
			{
				kategorien = null;
			}
		}

		/// <summary>
		/// Inserts the parsed rows into the left tree, below the selected node or, when nothing is
		/// selected, at top level under the combo's structure or type ID. InsertNodeImport returns
		/// the new node's ID as a string, which is stored so later rows can name it as parent.
		/// </summary>
		private void Einlesen()
		{
			int tiefe = 0;
			int vorigeTiefe = 0;
			bool strukturkat = cobKategorienTyp1.SelectedValue is Struktur;
			int auswahlID = 0;
			int letzteID = 0;
			if (tvGrouptree1.SelectedNode != null)
			{
				// The selection's Tag holds its ID and must be a boxed int for this cast.
				auswahlID = (int)tvGrouptree1.SelectedNode.Tag;
			}
			// Stack of rows already inserted, each as name, depth and new ID, running from the
			// top-level ancestor down. It always ends with the row just inserted.
			List<string[,]> list = new List<string[,]>();
			for (int i = 0; i < kategorien.Count; i++)
			{
				string[,] zeile = new string[1, 3];
				zeile[0, 0] = kategorien[i][0];
				zeile[0, 1] = kategorien[i][1];
				tiefe = Convert.ToInt32(kategorien[i][1]);
				if (vorigeTiefe != 0)
				{
					// A deeper row is always exactly one level deeper, as ReadCsv ensures, so it
					// becomes a child of the row just inserted (letzteID).
					if (tiefe > vorigeTiefe)
					{
						zeile[0, 2] = tvGrouptree1.InsertNodeImport(zeile[0, 0], letzteID, strukturkat);
						letzteID = Convert.ToInt32(zeile[0, 2]);
						list.Add(zeile);
					}
					else
					{
						// A row at the same or a lower depth pops every stacked row at least as
						// deep and goes under the first shallower one. Example: rows A1, B2, C3,
						// D2 leave the stack A1, B2, C3; for D, C3 and B2 are removed and D is
						// inserted under A's ID, leaving A1, D2.
						for (int j = list.Count - 1; j >= -1; j--)
						{
							// j reaches -1 only when the stack has been emptied, which happens for
							// a later depth-1 row. That row then becomes a top-level row like the
							// first one.
							if (j == -1)
							{
								if (auswahlID == 0)
								{
									if (strukturkat)
									{
										zeile[0, 2] = tvGrouptree1.InsertNodeImport(zeile[0, 0], ((Struktur)cobKategorienTyp1.SelectedValue).StrukturID, strukturkat);
									}
									else
									{
										zeile[0, 2] = tvGrouptree1.InsertNodeImport(zeile[0, 0], ((KategorienTyp)cobKategorienTyp1.SelectedValue).ID, strukturkat);
									}
								}
								else
								{
									zeile[0, 2] = tvGrouptree1.InsertNodeImport(zeile[0, 0], auswahlID, strukturkat);
								}
								letzteID = Convert.ToInt32(zeile[0, 2]);
								list.Add(zeile);
								break;
							}
							if (tiefe <= Convert.ToInt32(list[j][0, 1]))
							{
								list.RemoveAt(j);
								continue;
							}
							zeile[0, 2] = tvGrouptree1.InsertNodeImport(zeile[0, 0], Convert.ToInt32(list[j][0, 2]), strukturkat);
							letzteID = Convert.ToInt32(zeile[0, 2]);
							list.Add(zeile);
							break;
						}
					}
				}
				else
				{
					// First row: ReadCsv has ensured its depth is 1.
					if (auswahlID == 0)
					{
						if (strukturkat)
						{
							zeile[0, 2] = tvGrouptree1.InsertNodeImport(zeile[0, 0], ((Struktur)cobKategorienTyp1.SelectedValue).StrukturID, strukturkat);
						}
						else
						{
							zeile[0, 2] = tvGrouptree1.InsertNodeImport(zeile[0, 0], ((KategorienTyp)cobKategorienTyp1.SelectedValue).ID, strukturkat);
						}
					}
					else
					{
						zeile[0, 2] = tvGrouptree1.InsertNodeImport(zeile[0, 0], auswahlID, strukturkat);
					}
					letzteID = Convert.ToInt32(zeile[0, 2]);
					list.Add(zeile);
				}
				vorigeTiefe = tiefe;
				zeile = null;
			}
			list = null;
		}

		/// <summary>
		/// Checks the file and stores its data rows in kategorien, returning the first error as a
		/// translated message or an empty string. The first line is the header and is skipped, and
		/// row numbers in messages are i + 1, the line's position in the file. Each row must be
		/// name;depth with one semicolon, a non-blank name free of Kategorien.Separators, and an
		/// integer depth of at least 1, the first row at depth 1. Names are stored untrimmed. On
		/// error, kategorien keeps the rows read so far.
		/// </summary>
		private string ReadCsv(string fileName)
		{
			// Read in the encoding that Exportieren writes.
			string[] zeilen = File.ReadAllLines(fileName, Encoding.Default);
			// The file needs a header plus at least one data row, so a file of one line or none is
			// refused.
			if (zeilen.Length - 1 < 1)
			{
				return Sprachtools.Translate("Die Datei muss mindestens 2 Zeilen besitzen, wovon die erste Zeile die Spaltenüberschriften abbildet.");
			}
			kategorien = new List<string[]>();
			int vorigeTiefe = 0;
			for (int i = 1; i < zeilen.Length; i++)
			{
				// The whole line is split on ';', so "A;1;x" yields three fields and is rejected
				// below.
				string[] felder = zeilen[i].Split(new char[1] { ';' });
				if (felder.Length != 2)
				{
					return Sprachtools.Translate("Die Zeile {0} besitzt nicht 2 Spalten.", i + 1);
				}
				if (string.IsNullOrEmpty(felder[0].Trim()))
				{
					return Sprachtools.Translate("Die Zeile {0} besitzt keine Bezeichnung.", i + 1);
				}
				int tiefe;
				if (string.IsNullOrEmpty(felder[0].Trim()) || !int.TryParse(felder[1], out tiefe))
				{
					return Sprachtools.Translate("Die Zeile {0} besitzt keine Tiefe.", i + 1);
				}
				if (tiefe <= 0)
				{
					return Sprachtools.Translate("Die Zeile {0} muss mindestens Tiefe 1 besitzen.", i + 1);
				}
				if (i == 1 && tiefe != 1)
				{
					return Sprachtools.Translate("Die Zeile 2 muss die Tiefe 1 besitzen.");
				}
				if (felder[0].IndexOfAny(Kategorien.Separators) != -1)
				{
					return Sprachtools.Translate("Die Zeile {0} darf kein \\ enthalten.", i + 1);
				}
				// vorigeTiefe is 0 only before the first line is stored. After that it holds the previous
				// depth, so this check limits each step downward in the tree to one level.
				if (vorigeTiefe != 0 && vorigeTiefe < tiefe && tiefe - vorigeTiefe > 1)
				{
					return Sprachtools.Translate("Der Abstand zwischen Zeile {0} und {1} darf maximal 1 betragen.", i + 1, i);
				}
				kategorien.Add(felder);
				vorigeTiefe = tiefe;
			}
			return string.Empty;
		}

		/// <summary>
		/// Writes the left tree to a CSV file in the format ReadCsv reads: a header, then one
		/// name;depth line per node in pre-order. Every node in the Nodes collections is written,
		/// expanded or not. With a selection only that subtree is written; without one, the whole
		/// tree.
		/// </summary>
		private void Exportieren()
		{
			List<string> list = new List<string>();
			list.Add("Bezeichnung;Tiefe");
			if (tvGrouptree1.SelectedNode != null)
			{
				InitNodeList1(selectetNodes: true);
				TreeNode treeNode = nodeList1[0];
				// Shifts depths so the selected node gets depth 1. If the selected node is at
				// Level 2, versatz is -1, and its child at Level 3 is written with depth 2.
				int versatz = 1 - treeNode.Level;
				foreach (TreeNode item in nodeList1)
				{
					list.Add(item.Text + ";" + (item.Level + versatz).ToString());
				}
			}
			else
			{
				InitNodeList1(selectetNodes: false);
				if (nodeList1 != null && nodeList1.Count > 0)
				{
					foreach (TreeNode item2 in nodeList1)
					{
						// Root nodes have Level 0, so adding 1 gives them depth 1, as ReadCsv
						// requires.
						list.Add(item2.Text + ";" + (item2.Level + 1).ToString());
					}
				}
			}
			// A list holding only the header means the tree was empty, so no file dialog opens.
			if (list.Count <= 1)
			{
				return;
			}
			using (SaveFileDialog saveFileDialog = new SaveFileDialog())
			{
				saveFileDialog.Filter = "CSV Dateien (*.csv)|*.csv";
				saveFileDialog.DefaultExt = "csv";
				// The default file name is the combo entry's text.
				saveFileDialog.FileName = cobKategorienTyp1.SelectedValue.ToString();
				if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
				{
					string dateiname = saveFileDialog.FileName;
					// The extension test ignores case, so "liste.CSV" keeps its name and "liste"
					// becomes "liste.csv".
					if (!dateiname.ToLower().EndsWith(".csv"))
					{
						dateiname += ".csv";
					}
					File.WriteAllLines(dateiname, list.ToArray(), Encoding.Default);
					MessageBox.Show(this, Sprachtools.Translate("Kategorienexport erfolgreich abgeschlossen."), Sprachtools.Translate("Datei"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}

		/// <summary>
		/// Appends every node under tnc in pre-order, recursing into each node's children right
		/// after it, whether or not they are expanded.
		/// </summary>
		private void NodeListErstellen(TreeNodeCollection tnc, IList nodeList)
		{
			foreach (TreeNode item in tnc)
			{
				nodeList.Add(item);
				NodeListErstellen(item.Nodes, nodeList);
			}
		}

		/// <summary>
		/// Same walk, starting with tn itself.
		/// </summary>
		private void NodeListErstellen(TreeNode tn, IList nodeList)
		{
			nodeList.Add(tn);
			NodeListErstellen(tn.Nodes, nodeList);
		}

		/// <summary>
		/// Lets a tree ask the dialog to reload the other one. A tree that is neither of the two
		/// causes no reload.
		/// </summary>
		internal void AktualisiereAnderesTreeView(KategorienTreeView ktv)
		{
			if (ktv == tvGrouptree1)
			{
				Aktualisiere2();
			}
			else if (ktv == tvGrouptree2)
			{
				Aktualisiere1();
			}
		}

		/// <summary>
		/// Reloads the left tree from its combo value, cast as Struktur or KategorienTyp depending
		/// on struktur, then rebuilds nodeList1 so search positions match.
		/// </summary>
		private void Aktualisiere1()
		{
			if (tvGrouptree1.struktur != null)
			{
				tvGrouptree1.Init((Struktur)cobKategorienTyp1.SelectedValue, -1);
			}
			else
			{
				tvGrouptree1.Init((KategorienTyp)cobKategorienTyp1.SelectedValue, -1);
			}
			InitNodeList1(selectetNodes: false);
		}

		private void Aktualisiere2()
		{
			if (tvGrouptree2.struktur != null)
			{
				tvGrouptree2.Init((Struktur)cobKategorienTyp2.SelectedValue, -1);
			}
			else
			{
				tvGrouptree2.Init((KategorienTyp)cobKategorienTyp2.SelectedValue, -1);
			}
			InitNodeList2();
		}

		/// <summary>
		/// Selects the first node after position startindex whose text contains suchText1,
		/// expanding its ancestors and scrolling it into view, and returns whether one was found.
		/// index is compared before it is raised, so startindex -1 checks all nodes and startindex
		/// 2 starts at the fourth. An empty search text finds nothing.
		/// </summary>
		private bool Suchen1(int startindex)
		{
			if (suchText1 != "")
			{
				int index = 0;
				foreach (TreeNode node in nodeList1)
				{
					if (index++ > startindex && node.Text.ToLower().IndexOf(suchText1) != -1)
					{
						TreeNode parent = node;
						while ((parent = parent.Parent) != null)
						{
							parent.Expand();
						}
						node.EnsureVisible();
						tvGrouptree1.SelectedNode = node;
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Same search as Suchen1, on the right tree with suchText2 and nodeList2.
		/// </summary>
		private bool Suchen2(int startindex)
		{
			if (suchText2 != "")
			{
				int index = 0;
				foreach (TreeNode node in nodeList2)
				{
					if (index++ > startindex && node.Text.ToLower().IndexOf(suchText2) != -1)
					{
						TreeNode parent = node;
						while ((parent = parent.Parent) != null)
						{
							parent.Expand();
						}
						node.EnsureVisible();
						tvGrouptree2.SelectedNode = node;
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Each change searches again from the top. buNext1.Protected is true exactly while the box
		/// is empty.
		/// </summary>
		private void tbSuchen1_TextChanged(object sender, EventArgs e)
		{
			buNext1.Protected = string.IsNullOrEmpty(tbSuchen1.Text);
			suchText1 = tbSuchen1.Text.Trim().ToLower();
			ende1 = Suchen1(-1);
		}

		/// <summary>
		/// Same as tbSuchen1_TextChanged for the right side.
		/// </summary>
		private void tbSuchen2_TextChanged(object sender, EventArgs e)
		{
			buNext2.Protected = string.IsNullOrEmpty(tbSuchen2.Text);
			suchText2 = tbSuchen2.Text.Trim().ToLower();
			ende2 = Suchen2(-1);
		}

		/// <summary>
		/// Copies the top-level branch around the left selection into the right tree as a new
		/// top-level branch. PfadZusammenbauen encodes the branch's visible nodes as alternating
		/// name and level parts. The loop takes one pair per pass, raising i once inside the branch
		/// and once in the for header. Afterwards both trees are reloaded and their node lists
		/// rebuilt; exceptions are shown in a message box.
		/// </summary>
		private void buKategorienAllesKopieren_Click(object sender, EventArgs e)
		{
			// Runs only with the left side active and a selection in at least one tree; otherwise
			// focus goes to the left tree.
			if (tvGrouptree1.SelectedNode == null && tvGrouptree2.SelectedNode == null || !LinksAusgewählt)
			{
				tvGrouptree1.Focus();
				return;
			}
			if (LinksAusgewählt)
			{
				try
				{
					string PfadLinks = "";
					int TagLinks = 0;
					TreeNode Oberknoten = new TreeNode();
					PfadZusammenbauen(ref PfadLinks, ref TagLinks, ref Oberknoten);
					tvGrouptree1.SelectedNode = Oberknoten;
					char[] separator = tvGrouptree1.PathSeparator.ToCharArray();
					string[] pfadTeile = PfadLinks.Split(separator, StringSplitOptions.RemoveEmptyEntries);
					TreeNode gefundenkategorie = new TreeNode();
					// gefundenkategorie receives each node InsertNode creates and then becomes the
					// target selection, so the next pair is placed relative to it.
					for (int i = 0; i < pfadTeile.Length; i++)
					{
						if (i != 0)
						{
							// pfadTeile[i] is a name and pfadTeile[i + 1] its source level. A
							// deeper level goes under the target's current node. An equal or
							// shallower one first walks back through the visible nodes until the
							// level is one less, then inserts there. Example: for parts Obst, 0,
							// Äpfel, 1, Rot, 2, Birnen, 1, Äpfel goes under Obst and Rot under
							// Äpfel, while for Birnen the walk goes back from Rot to a level-0
							// node.
							if (tvGrouptree2.SelectedNode.Level < Convert.ToInt32(pfadTeile[i + 1]))
							{
								if (tvGrouptree2.struktur != null)
								{
									tvGrouptree2.InsertNode(pfadTeile[i], Convert.ToInt32(tvGrouptree2.SelectedNode.Tag), ref gefundenkategorie, strukturkat: true);
								}
								else
								{
									tvGrouptree2.InsertNode(pfadTeile[i], Convert.ToInt32(tvGrouptree2.SelectedNode.Tag), ref gefundenkategorie, strukturkat: false);
								}
								tvGrouptree2.SelectedNode = gefundenkategorie;
								i++;
							}
							else if (tvGrouptree2.SelectedNode.Level == Convert.ToInt32(pfadTeile[i + 1]))
							{
								while (tvGrouptree2.SelectedNode.Level > Convert.ToInt32(pfadTeile[i + 1]) - 1)
								{
									tvGrouptree2.SelectedNode = tvGrouptree2.SelectedNode.PrevVisibleNode;
								}
								if (tvGrouptree2.struktur != null)
								{
									tvGrouptree2.InsertNode(pfadTeile[i], Convert.ToInt32(tvGrouptree2.SelectedNode.Tag), ref gefundenkategorie, strukturkat: true);
								}
								else
								{
									tvGrouptree2.InsertNode(pfadTeile[i], Convert.ToInt32(tvGrouptree2.SelectedNode.Tag), ref gefundenkategorie, strukturkat: false);
								}
								tvGrouptree2.SelectedNode = gefundenkategorie;
								i++;
							}
							else if (tvGrouptree2.SelectedNode.Level > Convert.ToInt32(pfadTeile[i + 1]))
							{
								while (tvGrouptree2.SelectedNode.Level > Convert.ToInt32(pfadTeile[i + 1]) - 1)
								{
									tvGrouptree2.SelectedNode = tvGrouptree2.SelectedNode.PrevVisibleNode;
								}
								if (tvGrouptree2.struktur != null)
								{
									tvGrouptree2.InsertNode(pfadTeile[i], Convert.ToInt32(tvGrouptree2.SelectedNode.Tag), ref gefundenkategorie, strukturkat: true);
								}
								else
								{
									tvGrouptree2.InsertNode(pfadTeile[i], Convert.ToInt32(tvGrouptree2.SelectedNode.Tag), ref gefundenkategorie, strukturkat: false);
								}
								tvGrouptree2.SelectedNode = gefundenkategorie;
								i++;
							}
						}
						else
						{
							// The first pair is the branch's top-level node, placed at top level
							// under the target combo's structure or type ID.
							if (tvGrouptree2.struktur != null)
							{
								tvGrouptree2.InsertNode(pfadTeile[i], ((Struktur)cobKategorienTyp2.SelectedValue).StrukturID, ref gefundenkategorie, strukturkat: true);
							}
							else
							{
								tvGrouptree2.InsertNode(pfadTeile[i], cobKategorienTyp2.SelectedKategorienTyp.ID, ref gefundenkategorie, strukturkat: false);
							}
							tvGrouptree2.SelectedNode = gefundenkategorie;
							i++;
						}
					}
					tvGrouptree1.SelectedNode = gefundenkategorie;
					tvGrouptree1.Focus();
					tvGrouptree1.Nodes.Clear();
					if (tvGrouptree1.struktur != null)
					{
						tvGrouptree1.Init((Struktur)cobKategorienTyp1.SelectedValue, -1);
					}
					else
					{
						tvGrouptree1.Init((KategorienTyp)cobKategorienTyp1.SelectedValue, -1);
					}
					InitNodeList1(selectetNodes: false);
					tvGrouptree2.Nodes.Clear();
					if (tvGrouptree2.struktur != null)
					{
						tvGrouptree2.Init((Struktur)cobKategorienTyp2.SelectedValue, -1);
					}
					else
					{
						tvGrouptree2.Init((KategorienTyp)cobKategorienTyp2.SelectedValue, -1);
					}
					InitNodeList2();
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, ex.Message);
				}
			}
		}

		/// <summary>
		/// Copies only the text of the left selection as a new child of the right selection; its
		/// children are not copied. Without a right selection nothing is inserted, but both trees
		/// are still reloaded.
		/// </summary>
		private void buKategorienEinzelKopieren_Click(object sender, EventArgs e)
		{
			try
			{
				if (tvGrouptree1.SelectedNode == null || !LinksAusgewählt)
				{
					tvGrouptree1.Focus();
					return;
				}
				if (tvGrouptree2.SelectedNode != null)
				{
					if (tvGrouptree2.struktur != null)
					{
						tvGrouptree2.InsertNode(tvGrouptree1.SelectedNode.Text, Convert.ToInt32(tvGrouptree2.SelectedNode.Tag), strukturkat: true);
					}
					else
					{
						tvGrouptree2.InsertNode(tvGrouptree1.SelectedNode.Text, Convert.ToInt32(tvGrouptree2.SelectedNode.Tag), strukturkat: false);
					}
				}
				tvGrouptree1.Focus();
				tvGrouptree1.Nodes.Clear();
				if (tvGrouptree1.struktur != null)
				{
					tvGrouptree1.Init((Struktur)cobKategorienTyp1.SelectedValue, -1);
				}
				else
				{
					tvGrouptree1.Init((KategorienTyp)cobKategorienTyp1.SelectedValue, -1);
				}
				InitNodeList1(selectetNodes: false);
				tvGrouptree2.Nodes.Clear();
				if (tvGrouptree2.struktur != null)
				{
					tvGrouptree2.Init((Struktur)cobKategorienTyp2.SelectedValue, -1);
				}
				else
				{
					tvGrouptree2.Init((KategorienTyp)cobKategorienTyp2.SelectedValue, -1);
				}
				InitNodeList2();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message);
			}
		}

		/// <summary>
		/// Encodes the top-level branch holding the left selection as a path string, moving the
		/// selection as it goes. It restores a selection lost by a click beside the nodes and walks
		/// back to the top-level ancestor (Oberknoten). It then appends that node and each
		/// following visible node as name, separator, level, separator, stopping at the next
		/// top-level node or the end. Collapsed children are left out. Example: a root Obst with
		/// one expanded child Äpfel gives Obst, 0, Äpfel, 1, each followed by the separator.
		/// </summary>
		private void PfadZusammenbauen(ref string PfadLinks, ref int TagLinks, ref TreeNode Oberknoten)
		{
			string pathSeparator = tvGrouptree1.PathSeparator;
			if (tvGrouptree1.SelectedNode == null && tvGrouptree1.selectednode != null)
			{
				tvGrouptree1.SelectedNode = tvGrouptree1.selectednode;
				tvGrouptree1.selectednode = null;
			}
			while (tvGrouptree1.SelectedNode.Parent != null)
			{
				tvGrouptree1.SelectedNode = tvGrouptree1.SelectedNode.PrevVisibleNode;
			}
			Oberknoten = tvGrouptree1.SelectedNode;
			PfadLinks = PfadLinks + tvGrouptree1.SelectedNode.Text + pathSeparator + tvGrouptree1.SelectedNode.Level + pathSeparator;
			// TagLinks becomes the next root's Tag, which is the stop mark for the walk below. It
			// is -1 when the selected root is the last one, meaning the walk runs to the end.
			foreach (TreeNode node in tvGrouptree1.Nodes)
			{
				if (!node.IsSelected)
				{
					continue;
				}
				if (node.NextNode == null)
				{
					TagLinks = -1;
				}
				else
				{
					TagLinks = Convert.ToInt32(node.NextNode.Tag);
				}
				break;
			}
			// -2 marks a root with no visible node after it; the walk below then adds nothing
			// more.
			if (tvGrouptree1.SelectedNode.NextVisibleNode != null)
			{
				tvGrouptree1.SelectedNode = tvGrouptree1.SelectedNode.NextVisibleNode;
			}
			else
			{
				TagLinks = -2;
			}
			// With TagLinks -1, the loop keeps running past the NextVisibleNode check and ends by
			// the break, so the last visible node is included. Otherwise it stops before the node
			// whose Tag equals TagLinks.
			while ((tvGrouptree1.SelectedNode.NextVisibleNode != null && Convert.ToInt32(tvGrouptree1.SelectedNode.Tag) != TagLinks) || TagLinks == -1)
			{
				PfadLinks = PfadLinks + tvGrouptree1.SelectedNode.Text + pathSeparator + tvGrouptree1.SelectedNode.Level + pathSeparator;
				if (tvGrouptree1.SelectedNode.NextVisibleNode != null)
				{
					tvGrouptree1.SelectedNode = tvGrouptree1.SelectedNode.NextVisibleNode;
				}
				else if (TagLinks == -1)
				{
					break;
				}
			}
		}

		/// <summary>
		/// Same pair-by-pair insertion as buKategorienAllesKopieren_Click, reading the path stored
		/// in DragNDroppfadlinks when the right-button drag started. The first pair always goes to
		/// the right tree's top level.
		/// </summary>
		private void MarkieteKnotenstrukturKopieren()
		{
			char[] separator = tvGrouptree1.PathSeparator.ToCharArray();
			string[] pfadTeile = DragNDroppfadlinks.Split(separator, StringSplitOptions.RemoveEmptyEntries);
			TreeNode gefundenkategorie = new TreeNode();
			for (int i = 0; i < pfadTeile.Length; i++)
			{
				if (i != 0)
				{
					if (tvGrouptree2.SelectedNode.Level < Convert.ToInt32(pfadTeile[i + 1]))
					{
						if (tvGrouptree2.struktur != null)
						{
							tvGrouptree2.InsertNode(pfadTeile[i], Convert.ToInt32(tvGrouptree2.SelectedNode.Tag), ref gefundenkategorie, strukturkat: true);
						}
						else
						{
							tvGrouptree2.InsertNode(pfadTeile[i], Convert.ToInt32(tvGrouptree2.SelectedNode.Tag), ref gefundenkategorie, strukturkat: false);
						}
						tvGrouptree2.SelectedNode = gefundenkategorie;
						i++;
					}
					else if (tvGrouptree2.SelectedNode.Level == Convert.ToInt32(pfadTeile[i + 1]))
					{
						while (tvGrouptree2.SelectedNode.Level > Convert.ToInt32(pfadTeile[i + 1]) - 1)
						{
							tvGrouptree2.SelectedNode = tvGrouptree2.SelectedNode.PrevVisibleNode;
						}
						if (tvGrouptree2.struktur != null)
						{
							tvGrouptree2.InsertNode(pfadTeile[i], Convert.ToInt32(tvGrouptree2.SelectedNode.Tag), ref gefundenkategorie, strukturkat: true);
						}
						else
						{
							tvGrouptree2.InsertNode(pfadTeile[i], Convert.ToInt32(tvGrouptree2.SelectedNode.Tag), ref gefundenkategorie, strukturkat: false);
						}
						tvGrouptree2.SelectedNode = gefundenkategorie;
						i++;
					}
					else if (tvGrouptree2.SelectedNode.Level > Convert.ToInt32(pfadTeile[i + 1]))
					{
						while (tvGrouptree2.SelectedNode.Level > Convert.ToInt32(pfadTeile[i + 1]) - 1)
						{
							tvGrouptree2.SelectedNode = tvGrouptree2.SelectedNode.PrevVisibleNode;
						}
						if (tvGrouptree2.struktur != null)
						{
							tvGrouptree2.InsertNode(pfadTeile[i], Convert.ToInt32(tvGrouptree2.SelectedNode.Tag), ref gefundenkategorie, strukturkat: true);
						}
						else
						{
							tvGrouptree2.InsertNode(pfadTeile[i], Convert.ToInt32(tvGrouptree2.SelectedNode.Tag), ref gefundenkategorie, strukturkat: false);
						}
						tvGrouptree2.SelectedNode = gefundenkategorie;
						i++;
					}
				}
				else
				{
					if (tvGrouptree2.struktur != null)
					{
						tvGrouptree2.InsertNode(pfadTeile[i], ((Struktur)cobKategorienTyp2.SelectedValue).StrukturID, ref gefundenkategorie, strukturkat: true);
					}
					else
					{
						tvGrouptree2.InsertNode(pfadTeile[i], cobKategorienTyp2.SelectedKategorienTyp.ID, ref gefundenkategorie, strukturkat: false);
					}
					tvGrouptree2.SelectedNode = gefundenkategorie;
					i++;
				}
			}
		}

		/// <summary>
		/// Used by F7 on the left side: it adds a child under the selection through New, or a new
		/// top-level node when nothing is selected. The right tree is then reloaded.
		/// </summary>
		private void KnotenEinfuegen1()
		{
			if (tvGrouptree1.SelectedNode != null)
			{
				tvGrouptree1.New();
			}
			else if (tvGrouptree1.struktur != null)
			{
				tvGrouptree1.InsertNode(Kategorie.NeuerStamm, ((Struktur)cobKategorienTyp1.SelectedValue).StrukturID, strukturkat: true);
			}
			else
			{
				tvGrouptree1.InsertNode(Kategorie.NeuerStamm, ((KategorienTyp)cobKategorienTyp1.SelectedValue).ID, strukturkat: false);
			}
			Aktualisiere2();
		}

		/// <summary>
		/// Mirror of KnotenEinfuegen1 for the right tree; here the left tree is reloaded.
		/// </summary>
		private void KnotenEinfuegen2()
		{
			if (tvGrouptree2.SelectedNode != null)
			{
				tvGrouptree2.New();
			}
			else if (tvGrouptree2.struktur != null)
			{
				tvGrouptree2.InsertNode(Kategorie.NeuerStamm, ((Struktur)cobKategorienTyp2.SelectedValue).StrukturID, strukturkat: true);
			}
			else
			{
				tvGrouptree2.InsertNode(Kategorie.NeuerStamm, ((KategorienTyp)cobKategorienTyp2.SelectedValue).ID, strukturkat: false);
			}
			Aktualisiere1();
		}

		/// <summary>
		/// Function keys act on the active side. F4 renames, F3 goes to the search box with its
		/// text selected, F7 inserts a node, F2 ends a label edit, and F8 switches focus between
		/// the search box and the tree on the same side. Returning true marks the key as handled,
		/// so it doesn't reach the base form.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			switch (keyData)
			{
			case Keys.F4:
				if (LinksAusgewählt)
				{
					if (tvGrouptree1.SelectedNode != null)
					{
						tvGrouptree1.RenameSelected();
					}
				}
				else if (tvGrouptree2.SelectedNode != null)
				{
					tvGrouptree2.RenameSelected();
				}
				return true;
			case Keys.F3:
				if (LinksAusgewählt)
				{
					tbSuchen1.Focus();
					tbSuchen1.SelectAll();
				}
				else
				{
					tbSuchen2.Focus();
					tbSuchen2.SelectAll();
				}
				return true;
			case Keys.F7:
				if (LinksAusgewählt)
				{
					KnotenEinfuegen1();
				}
				else
				{
					KnotenEinfuegen2();
				}
				return true;
			// While the active search box has focus, F2 is neither handled here nor passed to the
			// base, so normal key processing goes on.
			case Keys.F2:
				if ((LinksAusgewählt && tbSuchen1.Focused) || (!LinksAusgewählt && tbSuchen2.Focused))
				{
					return false;
				}
				KategorienTreeView kategorienTreeView = (LinksAusgewählt ? tvGrouptree1 : tvGrouptree2);
				if (kategorienTreeView.SelectedNode != null)
				{
					// An edit of a non-root node is committed and the selection moves up to its
					// parent; otherwise any running edit is just committed.
					if (kategorienTreeView.SelectedNode.IsEditing && kategorienTreeView.SelectedNode.Parent != null)
					{
						kategorienTreeView.SelectedNode.EndEdit(cancel: false);
						kategorienTreeView.SelectedNode = kategorienTreeView.SelectedNode.Parent;
					}
					else
					{
						kategorienTreeView.SelectedNode.EndEdit(cancel: false);
					}
				}
				return true;
			case Keys.F8:
				if (tbSuchen1.Focused)
				{
					tvGrouptree1.Focus();
				}
				else if (tvGrouptree1.Focused)
				{
					tbSuchen1.Focus();
				}
				else if (tbSuchen2.Focused)
				{
					tvGrouptree2.Focus();
				}
				else if (tvGrouptree2.Focused)
				{
					tbSuchen2.Focus();
				}
				return true;
			// Escape is swallowed while either tree has focus; elsewhere it goes to the base form.
			case Keys.Escape:
				if (tvGrouptree2.Focused || tvGrouptree1.Focused)
				{
					return true;
				}
				break;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// A left-button drag copies one node on drop. A right-button drag selects the dragged node
		/// and builds its branch path before the drag starts, because the drop only shows
		/// menuDragDrop and the copy runs later from that menu's click.
		/// </summary>
		private void tvGrouptree1_ItemDrag(object sender, ItemDragEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				DragNDropAllesKopieren = false;
				PerDragNDropGewählterKnoten = (TreeNode)e.Item;
				if (PerDragNDropGewählterKnoten != null)
				{
					tvGrouptree1.DoDragDrop(PerDragNDropGewählterKnoten, DragDropEffects.Copy);
				}
			}
			else if (e.Button == MouseButtons.Right)
			{
				DragNDropAllesKopieren = true;
				DragNDroppfadlinks = "";
				DragNDropTaglinks = 0;
				DragNDropOberKnoten = new TreeNode();
				PerDragNDropGewählterKnoten = (TreeNode)e.Item;
				if (PerDragNDropGewählterKnoten != null)
				{
					tvGrouptree1.SelectedNode = PerDragNDropGewählterKnoten;
					PfadZusammenbauen(ref DragNDroppfadlinks, ref DragNDropTaglinks, ref DragNDropOberKnoten);
					tvGrouptree1.DoDragDrop(PerDragNDropGewählterKnoten, DragDropEffects.Copy);
				}
			}
		}

		/// <summary>
		/// A one-node drop goes to the top level when the right tree is empty or the pointer is
		/// over no node. Otherwise, unless the first check below applies, it goes in as a child of
		/// the node under the pointer, which is selected first. The event gives screen coordinates,
		/// hence PointToClient. Both trees are then reloaded. A right-button drop only opens the
		/// menu at the drop point.
		/// </summary>
		private void tvGrouptree2_DragDrop(object sender, DragEventArgs e)
		{
			if (!DragNDropAllesKopieren)
			{
				if (PerDragNDropGewählterKnoten == null)
				{
					return;
				}
				if (tvGrouptree2.Nodes.Count == 0)
				{
					if (tvGrouptree2.struktur != null)
					{
						tvGrouptree2.InsertNode(PerDragNDropGewählterKnoten.Text, ((Struktur)cobKategorienTyp2.SelectedValue).StrukturID, strukturkat: true);
					}
					else
					{
						tvGrouptree2.InsertNode(PerDragNDropGewählterKnoten.Text, cobKategorienTyp2.SelectedKategorienTyp.ID, strukturkat: false);
					}
				}
				else if (tvGrouptree2.Nodes.Count > 0)
				{
					Point pt = tvGrouptree2.PointToClient(new Point(e.X, e.Y));
					tvGrouptree2.SelectedNode = tvGrouptree2.GetNodeAt(pt);
					if (tvGrouptree2.SelectedNode != null)
					{
						if (tvGrouptree2.SelectedNode.PrevVisibleNode == null && tvGrouptree2.Nodes[0] != tvGrouptree2.SelectedNode)
						{
							if (tvGrouptree2.struktur != null)
							{
								tvGrouptree2.InsertNode(PerDragNDropGewählterKnoten.Text, ((Struktur)cobKategorienTyp2.SelectedValue).StrukturID, strukturkat: true);
							}
							else
							{
								tvGrouptree2.InsertNode(PerDragNDropGewählterKnoten.Text, cobKategorienTyp2.SelectedKategorienTyp.ID, strukturkat: false);
							}
						}
						else if (tvGrouptree2.SelectedNode.PrevVisibleNode != null || tvGrouptree2.Nodes[0] == tvGrouptree2.SelectedNode)
						{
							if (tvGrouptree2.struktur != null)
							{
								tvGrouptree2.InsertNode(PerDragNDropGewählterKnoten.Text, (int)tvGrouptree2.SelectedNode.Tag, strukturkat: true);
							}
							else
							{
								tvGrouptree2.InsertNode(PerDragNDropGewählterKnoten.Text, (int)tvGrouptree2.SelectedNode.Tag, strukturkat: false);
							}
						}
					}
					else if (tvGrouptree2.struktur != null)
					{
						tvGrouptree2.InsertNode(PerDragNDropGewählterKnoten.Text, ((Struktur)cobKategorienTyp2.SelectedValue).StrukturID, strukturkat: true);
					}
					else
					{
						tvGrouptree2.InsertNode(PerDragNDropGewählterKnoten.Text, cobKategorienTyp2.SelectedKategorienTyp.ID, strukturkat: false);
					}
				}
				// Cleared so a later drop without a new drag copies nothing.
				PerDragNDropGewählterKnoten = null;
				DragNDropAllesKopieren = false;
				tvGrouptree1.Nodes.Clear();
				if (tvGrouptree1.struktur != null)
				{
					tvGrouptree1.Init((Struktur)cobKategorienTyp1.SelectedValue, -1);
				}
				else
				{
					tvGrouptree1.Init((KategorienTyp)cobKategorienTyp1.SelectedValue, -1);
				}
				InitNodeList1(selectetNodes: false);
				tvGrouptree2.Nodes.Clear();
				if (tvGrouptree2.struktur != null)
				{
					tvGrouptree2.Init((Struktur)cobKategorienTyp2.SelectedValue, -1);
				}
				else
				{
					tvGrouptree2.Init((KategorienTyp)cobKategorienTyp2.SelectedValue, -1);
				}
				InitNodeList2();
			}
			else if (DragNDropAllesKopieren)
			{
				menuDragDrop.Show(tvGrouptree2, tvGrouptree2.PointToClient(new Point(e.X, e.Y)));
				DragNDropAllesKopieren = false;
			}
		}

		/// <summary>
		/// Focusing the target tree fires its Enter handler, so the right side becomes active
		/// during a drag.
		/// </summary>
		private void tvGrouptree2_DragEnter(object sender, DragEventArgs e)
		{
			tvGrouptree2.Focus();
		}

		private void tvGrouptree2_DragOver(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.Copy;
		}

		/// <summary>
		/// Focusing the left tree while the drag is over it makes the left side active again. Copy
		/// is allowed over both trees.
		/// </summary>
		private void tvGrouptree1_DragOver(object sender, DragEventArgs e)
		{
			tvGrouptree1.Focus();
			e.Effect = DragDropEffects.Copy;
		}

		/// <summary>
		/// Runs from menuDragDrop after a right-button drop, and only the right tree is reloaded.
		/// </summary>
		private void miAllesKopieren_Click(object sender, EventArgs e)
		{
			MarkieteKnotenstrukturKopieren();
			DragNDropAllesKopieren = false;
			if (tvGrouptree2.struktur != null)
			{
				tvGrouptree2.Init((Struktur)cobKategorienTyp2.SelectedValue, -1);
			}
			else
			{
				tvGrouptree2.Init((KategorienTyp)cobKategorienTyp2.SelectedValue, -1);
			}
			InitNodeList2();
		}

		/// <summary>
		/// A click beside the nodes clears the selection, so the last selected node survives only in
		/// selectednode. PfadZusammenbauen restores it from there. Windows raises the mouse-up
		/// before it selects the clicked node, Mono after: a click on a node keeps it selected.
		/// </summary>
		private void tvGrouptree1_MouseUp(object sender, MouseEventArgs e)
		{
			if (tvGrouptree1.SelectedNode != null)
			{
				tvGrouptree1.selectednode = tvGrouptree1.SelectedNode;
			}
			if (tvGrouptree1.GetNodeAt(e.X, e.Y) == null)
				tvGrouptree1.SelectedNode = null;
		}

		/// <summary>
		/// Mirrors tvGrouptree1_MouseUp for the right tree.
		/// </summary>
		private void tvGrouptree2_MouseUp(object sender, MouseEventArgs e)
		{
			if (tvGrouptree2.SelectedNode != null)
			{
				tvGrouptree2.selectednode = tvGrouptree2.SelectedNode;
			}
			if (tvGrouptree2.GetNodeAt(e.X, e.Y) == null)
				tvGrouptree2.SelectedNode = null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: the left group box "Quelle" and the right group box "Ziel" each hold a
		/// search row, a combo box and a tree inside a panel whose colour marks the active side.
		/// Both trees are sorted and allow label editing. Drags start on the left tree, and the
		/// DragDrop handler is attached only to the right one. The Nächste buttons start disabled.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WindowsControlLibrary.KategorienControls.KategorienEditDialog));
			this.tvGrouptree1 = new WindowsControlLibrary.KategorienControls.KategorienTreeView();
			this.cobKategorienTyp1 = new WindowsControlLibrary.KategorienControls.KategorienComboBox();
			this.tbSuchen1 = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
			this.buNext1 = new WindowsControlLibrary.BaseControls.FenvitoButton();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.tvGrouptree2 = new WindowsControlLibrary.KategorienControls.KategorienTreeView();
			this.label2 = new System.Windows.Forms.Label();
			this.buNext2 = new WindowsControlLibrary.BaseControls.FenvitoButton();
			this.cobKategorienTyp2 = new WindowsControlLibrary.KategorienControls.KategorienComboBox();
			this.tbSuchen2 = new WindowsControlLibrary.BaseControls.FenvitoTextBox();
			this.tsImport = new System.Windows.Forms.ToolStripButton();
			this.tsExport = new System.Windows.Forms.ToolStripButton();
			this.panel = new System.Windows.Forms.Panel();
			this.buKategorieAllesKopieren = new WindowsControlLibrary.BaseControls.FenvitoButton();
			this.buKategorienEinzelkopieren = new WindowsControlLibrary.BaseControls.FenvitoButton();
			this.menuDragDrop = new System.Windows.Forms.ContextMenu();
			this.miAllesKopieren = new System.Windows.Forms.MenuItem();
			this.groupBox1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel.SuspendLayout();
			base.SuspendLayout();
			this.buAbbrechen.Location = new System.Drawing.Point(604, 380);
			this.buAbbrechen.Size = new System.Drawing.Size(84, 27);
			this.imageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageList.ImageStream");
			this.imageList.Images.SetKeyName(0, "");
			this.imageList.Images.SetKeyName(1, "");
			this.imageList.Images.SetKeyName(2, "");
			this.imageList.Images.SetKeyName(3, "");
			this.imageList.Images.SetKeyName(4, "");
			this.imageList.Images.SetKeyName(5, "");
			this.imageList.Images.SetKeyName(6, "");
			this.imageList.Images.SetKeyName(7, "");
			this.imageList.Images.SetKeyName(8, "");
			this.imageList.Images.SetKeyName(9, "");
			this.imageList.Images.SetKeyName(10, "");
			this.imageList.Images.SetKeyName(11, "");
			this.imageList.Images.SetKeyName(12, "");
			this.imageList.Images.SetKeyName(13, "");
			this.imageList.Images.SetKeyName(14, "");
			this.imageList.Images.SetKeyName(15, "Info2.gif");
			this.imageList.Images.SetKeyName(16, "");
			this.imageList.Images.SetKeyName(17, "");
			this.imageList.Images.SetKeyName(18, "Historie.gif");
			this.imageList.Images.SetKeyName(19, "reload.gif");
			this.imageList.Images.SetKeyName(20, "lkw2.gif");
			this.buErweitern.Location = new System.Drawing.Point(648, 380);
			this.buErweitern.Size = new System.Drawing.Size(37, 27);
			this.buOK.Location = new System.Drawing.Point(604, 380);
			this.buOK.Size = new System.Drawing.Size(84, 27);
			this.tvGrouptree1.AllowDrop = true;
			this.tvGrouptree1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top);
			this.tvGrouptree1.ImageIndex = 0;
			this.tvGrouptree1.LabelEdit = true;
			this.tvGrouptree1.Location = new System.Drawing.Point(4, 4);
			this.tvGrouptree1.Name = "tvGrouptree1";
			this.tvGrouptree1.SelectedImageIndex = 0;
			this.tvGrouptree1.Size = new System.Drawing.Size(384, 241);
			this.tvGrouptree1.Sorted = true;
			this.tvGrouptree1.TabIndex = 52;
			this.tvGrouptree1.User = null;
			this.tvGrouptree1.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(tvGrouptree1_AfterLabelEdit);
			this.tvGrouptree1.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(tvGrouptree1_ItemDrag);
			this.tvGrouptree1.DragOver += new System.Windows.Forms.DragEventHandler(tvGrouptree1_DragOver);
			this.tvGrouptree1.Enter += new System.EventHandler(enterSelectLeft);
			this.tvGrouptree1.MouseUp += new System.Windows.Forms.MouseEventHandler(tvGrouptree1_MouseUp);
			this.cobKategorienTyp1.Anchor = (System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top);
			this.cobKategorienTyp1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cobKategorienTyp1.FormattingEnabled = true;
			this.cobKategorienTyp1.Location = new System.Drawing.Point(8, 44);
			this.cobKategorienTyp1.Name = "cobKategorienTyp1";
			this.cobKategorienTyp1.Size = new System.Drawing.Size(384, 23);
			this.cobKategorienTyp1.TabIndex = 51;
			this.cobKategorienTyp1.SelectedIndexChanged += new System.EventHandler(cobKategorienTyp1_SelectedIndexChanged);
			this.cobKategorienTyp1.Enter += new System.EventHandler(enterSelectLeft);
			this.tbSuchen1.Anchor = (System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top);
			this.tbSuchen1.Location = new System.Drawing.Point(82, 16);
			this.tbSuchen1.Name = "tbSuchen1";
			this.tbSuchen1.Size = new System.Drawing.Size(230, 21);
			this.tbSuchen1.TabIndex = 49;
			this.tbSuchen1.TextChanged += new System.EventHandler(tbSuchen1_TextChanged);
			this.tbSuchen1.Enter += new System.EventHandler(enterSelectLeft);
			this.tbSuchen1.GotFocus += new System.EventHandler(enterSelectLeft);
			this.buNext1.Anchor = (System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
			this.buNext1.Enabled = false;
			this.buNext1.Image = (System.Drawing.Image)resources.GetObject("buNext1.Image");
			this.buNext1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buNext1.Location = new System.Drawing.Point(316, 16);
			this.buNext1.Name = "buNext1";
			this.buNext1.Size = new System.Drawing.Size(76, 23);
			this.buNext1.TabIndex = 50;
			this.buNext1.Text = "Nächste";
			this.buNext1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip.SetToolTip(this.buNext1, "Klicken Sie hier, um zur nächsten zum Suchbegriff passenden Kategorie zu springen.");
			this.buNext1.UseVisualStyleBackColor = true;
			this.buNext1.Click += new System.EventHandler(buNext1_Click);
			this.label1.Location = new System.Drawing.Point(4, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 21);
			this.label1.TabIndex = 51;
			this.label1.Text = "Suche";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.groupBox1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top);
			this.groupBox1.Controls.Add(this.panel1);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.buNext1);
			this.groupBox1.Controls.Add(this.cobKategorienTyp1);
			this.groupBox1.Controls.Add(this.tbSuchen1);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(400, 321);
			this.groupBox1.TabIndex = 57;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Quelle";
			this.panel1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top);
			this.panel1.BackColor = System.Drawing.SystemColors.Highlight;
			this.panel1.Controls.Add(this.tvGrouptree1);
			this.panel1.Location = new System.Drawing.Point(4, 68);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(392, 249);
			this.panel1.TabIndex = 53;
			this.groupBox2.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top);
			this.groupBox2.Controls.Add(this.panel2);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.buNext2);
			this.groupBox2.Controls.Add(this.cobKategorienTyp2);
			this.groupBox2.Controls.Add(this.tbSuchen2);
			this.groupBox2.Location = new System.Drawing.Point(402, 0);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(531, 321);
			this.groupBox2.TabIndex = 58;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Ziel";
			this.panel2.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top);
			this.panel2.Controls.Add(this.tvGrouptree2);
			this.panel2.Location = new System.Drawing.Point(4, 68);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(523, 249);
			this.panel2.TabIndex = 54;
			this.tvGrouptree2.AllowDrop = true;
			this.tvGrouptree2.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top);
			this.tvGrouptree2.ImageIndex = 0;
			this.tvGrouptree2.LabelEdit = true;
			this.tvGrouptree2.Location = new System.Drawing.Point(4, 4);
			this.tvGrouptree2.Name = "tvGrouptree2";
			this.tvGrouptree2.SelectedImageIndex = 0;
			this.tvGrouptree2.Size = new System.Drawing.Size(515, 241);
			this.tvGrouptree2.Sorted = true;
			this.tvGrouptree2.TabIndex = 52;
			this.tvGrouptree2.User = null;
			this.tvGrouptree2.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(tvGrouptree2_AfterLabelEdit);
			this.tvGrouptree2.DragDrop += new System.Windows.Forms.DragEventHandler(tvGrouptree2_DragDrop);
			this.tvGrouptree2.DragEnter += new System.Windows.Forms.DragEventHandler(tvGrouptree2_DragEnter);
			this.tvGrouptree2.DragOver += new System.Windows.Forms.DragEventHandler(tvGrouptree2_DragOver);
			this.tvGrouptree2.Enter += new System.EventHandler(enterSelectRight);
			this.tvGrouptree2.MouseUp += new System.Windows.Forms.MouseEventHandler(tvGrouptree2_MouseUp);
			this.label2.Location = new System.Drawing.Point(4, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 21);
			this.label2.TabIndex = 51;
			this.label2.Text = "Suche";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buNext2.Anchor = (System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top);
			this.buNext2.Enabled = false;
			this.buNext2.Image = (System.Drawing.Image)resources.GetObject("buNext2.Image");
			this.buNext2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buNext2.Location = new System.Drawing.Point(447, 16);
			this.buNext2.Name = "buNext2";
			this.buNext2.Size = new System.Drawing.Size(76, 23);
			this.buNext2.TabIndex = 50;
			this.buNext2.Text = "Nächste";
			this.buNext2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip.SetToolTip(this.buNext2, "Klicken Sie hier, um zur nächsten zum Suchbegriff passenden Kategorie zu springen.");
			this.buNext2.UseVisualStyleBackColor = true;
			this.buNext2.Click += new System.EventHandler(buNext2_Click);
			this.cobKategorienTyp2.Anchor = (System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top);
			this.cobKategorienTyp2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cobKategorienTyp2.FormattingEnabled = true;
			this.cobKategorienTyp2.Location = new System.Drawing.Point(8, 44);
			this.cobKategorienTyp2.Name = "cobKategorienTyp2";
			this.cobKategorienTyp2.Size = new System.Drawing.Size(515, 23);
			this.cobKategorienTyp2.TabIndex = 51;
			this.cobKategorienTyp2.SelectedIndexChanged += new System.EventHandler(cobKategorienTyp2_SelectedIndexChanged);
			this.cobKategorienTyp2.Enter += new System.EventHandler(enterSelectRight);
			this.tbSuchen2.Anchor = (System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top);
			this.tbSuchen2.Location = new System.Drawing.Point(74, 16);
			this.tbSuchen2.Name = "tbSuchen2";
			this.tbSuchen2.Size = new System.Drawing.Size(369, 21);
			this.tbSuchen2.TabIndex = 49;
			this.tbSuchen2.TextChanged += new System.EventHandler(tbSuchen2_TextChanged);
			this.tbSuchen2.Enter += new System.EventHandler(enterSelectRight);
			this.tbSuchen2.GotFocus += new System.EventHandler(enterSelectRight);
			this.tsImport.AutoSize = false;
			this.tsImport.Image = WindowsControlLibrary.Properties.Resources.export;
			this.tsImport.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.tsImport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsImport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsImport.Name = "tsImport";
			this.tsImport.Size = new System.Drawing.Size(70, 36);
			this.tsImport.Text = "Import";
			this.tsImport.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.tsImport.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.tsImport.ToolTipText = "Lädt Kategorien aus einer CSV-Datei";
			this.tsExport.AutoSize = false;
			this.tsExport.Image = WindowsControlLibrary.Properties.Resources.import;
			this.tsExport.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.tsExport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsExport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsExport.Name = "tsExport";
			this.tsExport.Size = new System.Drawing.Size(70, 36);
			this.tsExport.Text = "Export";
			this.tsExport.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.tsExport.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.tsExport.ToolTipText = "Lagert Kategorien in eine CSV-Datei aus";
			this.panel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top);
			this.panel.Controls.Add(this.groupBox1);
			this.panel.Controls.Add(this.groupBox2);
			this.panel.Location = new System.Drawing.Point(0, 40);
			this.panel.Name = "panel";
			this.panel.Size = new System.Drawing.Size(933, 321);
			this.panel.TabIndex = 59;
			this.buKategorieAllesKopieren.Anchor = (System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom);
			this.buKategorieAllesKopieren.Location = new System.Drawing.Point(671, 367);
			this.buKategorieAllesKopieren.MaximumSize = new System.Drawing.Size(124, 40);
			this.buKategorieAllesKopieren.MinimumSize = new System.Drawing.Size(124, 40);
			this.buKategorieAllesKopieren.Name = "buKategorieAllesKopieren";
			this.buKategorieAllesKopieren.Size = new System.Drawing.Size(124, 40);
			this.buKategorieAllesKopieren.TabIndex = 60;
			this.buKategorieAllesKopieren.Text = "Alles Kopieren";
			this.buKategorieAllesKopieren.UseVisualStyleBackColor = true;
			this.buKategorieAllesKopieren.Click += new System.EventHandler(buKategorienAllesKopieren_Click);
			this.buKategorienEinzelkopieren.Anchor = (System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom);
			this.buKategorienEinzelkopieren.Location = new System.Drawing.Point(801, 367);
			this.buKategorienEinzelkopieren.MaximumSize = new System.Drawing.Size(124, 40);
			this.buKategorienEinzelkopieren.MinimumSize = new System.Drawing.Size(124, 40);
			this.buKategorienEinzelkopieren.Name = "buKategorienEinzelkopieren";
			this.buKategorienEinzelkopieren.Size = new System.Drawing.Size(124, 40);
			this.buKategorienEinzelkopieren.TabIndex = 61;
			this.buKategorienEinzelkopieren.Text = "Einzelnes Kopieren";
			this.buKategorienEinzelkopieren.UseVisualStyleBackColor = true;
			this.buKategorienEinzelkopieren.Click += new System.EventHandler(buKategorienEinzelKopieren_Click);
			this.miAllesKopieren.Index = -1;
			this.miAllesKopieren.Text = "Komplette gewählte Baumstruktur Kopieren";
			this.miAllesKopieren.Click += new System.EventHandler(miAllesKopieren_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(934, 417);
			base.Controls.Add(this.buKategorienEinzelkopieren);
			base.Controls.Add(this.buKategorieAllesKopieren);
			base.Controls.Add(this.panel);
			base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			base.MinimumSize = new System.Drawing.Size(717, 444);
			base.Name = "KategorienEditDialog";
			this.Text = "Kategorien";
			base.Controls.SetChildIndex(this.buErweitern, 0);
			base.Controls.SetChildIndex(this.buOK, 0);
			base.Controls.SetChildIndex(this.buAbbrechen, 0);
			base.Controls.SetChildIndex(this.panel, 0);
			base.Controls.SetChildIndex(this.buKategorieAllesKopieren, 0);
			base.Controls.SetChildIndex(this.buKategorienEinzelkopieren, 0);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
