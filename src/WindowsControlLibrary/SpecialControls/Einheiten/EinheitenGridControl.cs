/*
 * Shows the units of measure in a read-only grid, grouped under a bold header row per category,
 * and reports the unit the user points at through the DgvCellClick event. LoadContent rebuilds
 * every row from EinheitenTabelle. It keeps only the categories allowed by ExcludedKats and
 * IncludedKats, and only units that are not blocked, have a symbol, and match the prefix filter.
 * Each unit row carries its Einheit in Tag, and its filled cells get alternating highlight colors
 * from the current user's profile. A row matching EinheitID, or exactly equal to the filter, is
 * preselected. Selection changes and double-clicks go through dataGridView_CellClicker, which
 * turns the cell into a unit, a mode and a text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using WindowsControlLibrary.Benutzerverwaltung;
using WindowsControlLibrary.Misc;
using WindowsControlLibrary.FenvitoEinrichtung;

namespace WindowsControlLibrary.SpecialControls.Einheiten
{
    public partial class EinheitenGridControl : UserControl
    {
        /// <summary>
        /// A null list puts no limit on categories: null ExcludedKats excludes nothing, and null
        /// IncludedKats includes every category.
        /// </summary>
        public List<EinheitKategorie> ExcludedKats = null;
        public List<EinheitKategorie> IncludedKats = null;

        /// <summary>
        /// Cast to an int, this picks the grid column to preselect, as the code uses
        /// WaWiEinheitModus values as column indices.
        /// </summary>
        public WaWiEinheitModus Modus = WaWiEinheitModus.Bezeichnung;
        public int EinheitID = 0;

        /// <summary>
        /// Set by the first LoadContent so that the Load handler does not rebuild a grid that was
        /// already filled.
        /// </summary>
        private bool loaded = false;

        /// <summary>
        /// When true, only the symbol cell is highlighted, and clicks count only in column 1.
        /// </summary>
        public bool NurEinheitzeichen = false;

        /// <summary>
        /// Only the Load handler reads this field; the public LoadContent overload passes its
        /// filter on without storing it here.
        /// </summary>
        public string Filter = null;

        public delegate void EinheitenGridControlCellEventHandler(object sender, string CellText, Einheit Einheit, WaWiEinheitModus EinheitModus, bool DblClick);
        public event EinheitenGridControlCellEventHandler DgvCellClick = null;

        /// <summary>
        /// Highlight styles for the filled cells of unit rows; they get profile colors only when a
        /// user is logged in.
        /// </summary>
        private DataGridViewCellStyle dgvcsActLt = new DataGridViewCellStyle();
        private DataGridViewCellStyle dgvcsActDk = new DataGridViewCellStyle();

        public EinheitenGridControl()
        {
            InitializeComponent();

            // With no current user, the designer's default colors stay in place.
            if (User.Current == null) return;
            Profile zp = User.Current.Profile;
            dgvcsActDk.BackColor = zp.FenvitoColorSet[eFenvitoColors.GridColor_AD1];
            dgvcsActLt.BackColor = zp.FenvitoColorSet[eFenvitoColors.GridColor_AH1];
            dataGridView.AlternatingRowsDefaultCellStyle.BackColor = zp.FenvitoColorSet[eFenvitoColors.GridColor_PD1];
            dataGridView.DefaultCellStyle.BackColor = zp.FenvitoColorSet[eFenvitoColors.GridColor_PH1];
        }

        /// <summary>
        /// Stores the category lists in the public fields, then rebuilds, so later loads see the
        /// same lists.
        /// </summary>
        public void LoadContent(List<EinheitKategorie> ExcludedKats, List<EinheitKategorie> IncludedKats, string Filter)
        {
            this.ExcludedKats = ExcludedKats;
            this.IncludedKats = IncludedKats;

            LoadContent(Filter);
        }

        private void LoadContent(string Filter)
        {
            DataGridViewCell firstActivatedCell = null;

            // The grid stays hidden and the control shows a border while rows are rebuilt; both
            // are undone at the end.
            dataGridView.Hide();

            BorderStyle = BorderStyle.FixedSingle;

            while(dataGridView.RowCount > 0)
                dataGridView.Rows.Clear();

            EinheitenTabelle einheiten = EinheitenTabelle.GetEinheiten();
            foreach(EinheitKategorie eKat in EinheitKategorie.GetValues())
            {
                if(ExcludedKats == null || !ExcludedKats.Contains(eKat))
                {
                    if(IncludedKats == null || IncludedKats.Contains(eKat))
                    {
                        // A null filter becomes an empty string, so Trim and StartsWith below
                        // never get null.
                        if(Filter == null) Filter = "";

                        // Header row, with only the category cell filled. It is added even when
                        // none of its units match.
                        int rwIndex = dataGridView.Rows.Add(new object[] { eKat.Bezeichnung });
                        dataGridView.Rows[rwIndex].DefaultCellStyle.Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold);

                        foreach(Einheit e in EinheitenTabelle.GetEinheitenByKategorie(einheiten, eKat))
                        {
                            if(!e.Gesperrt && e.Einheitenzeichen != "")
                            {
                                bool hit = false;
                                bool bEq = false;

                                // A blank or "*" filter lists every unit, but bEq stays false, so
                                // only EinheitID can preselect a row.
                                if(Filter.Trim() == "" || Filter == "*") hit = true;

                                if(!hit)
                                {
                                    foreach(string s in e.Einheitenzeichen_Liste)
                                    {
                                        // Symbols match case-sensitively and names
                                        // case-insensitively. bEq needs exact equality, so filter
                                        // "m" hits symbol "mm" without preselecting it, while "kg"
                                        // against "kg" sets bEq.
                                        if(s.StartsWith(Filter, false, System.Globalization.CultureInfo.InvariantCulture))
                                        {
                                            hit = true;
                                            bEq = (s == Filter);
                                            break;
                                        }
                                    }
                                }
                                if(!hit)
                                {
                                    foreach(string s in e.Bezeichnung_Liste)
                                    {
                                        if(s.StartsWith(Filter, true, System.Globalization.CultureInfo.InvariantCulture))
                                        {
                                            hit = true;
                                            bEq = (s == Filter);
                                            break;
                                        }
                                    }
                                }
                                if(hit)
                                {
                                    string sFaktor = Misc.Format.AnzeigeMaxNKS(e.Faktor, 12);
                                    rwIndex = dataGridView.Rows.Add(new object[]
                                    {      null,
                                                 e.Einheitenzeichen,
                                                 e.Bezeichnung,
                                                 (string.IsNullOrEmpty(e.Bezeichnung_Mehrzahl) ? null : e.Bezeichnung_Mehrzahl),
                                                 sFaktor,
                                                 e.StandardEinheit ? "●" : null
                                    });
                                    // The click handler reads the unit back from Tag.
                                    dataGridView.Rows[rwIndex].Tag = e;

                                    // Parity uses the grid-wide row index, header rows included.
                                    // With the header at row 0, the first unit row (1) gets the
                                    // dark style and the next one (2) the light style.
                                    DataGridViewCellStyle dgvcs = ((rwIndex % 2 == 1) ? dgvcsActDk : dgvcsActLt);
                                    dataGridView.Rows[rwIndex].Cells[(int)WaWiEinheitModus.Einheitenzeichen].Style = dgvcs;
                                    if(!NurEinheitzeichen)
                                    {
                                        if(e.Bezeichnung != "")
                                        {
                                            dataGridView.Rows[rwIndex].Cells[(int)WaWiEinheitModus.Bezeichnung].Style = dgvcs;
                                        }
                                        if(e.Bezeichnung_Mehrzahl != "")
                                        {
                                            dataGridView.Rows[rwIndex].Cells[(int)WaWiEinheitModus.BezeichnungMZ].Style = dgvcs;
                                        }
                                    }

                                    // Later matching rows overwrite firstActivatedCell, so the
                                    // last match in category order is the one selected.
                                    if(EinheitID == e.ID || (Filter != null && Filter != "" && bEq))
                                    {
                                        if((int)Modus >= Enum.GetNames(typeof(WaWiEinheitModus)).Length)
                                        {
                                            Modus = WaWiEinheitModus.Einheitenzeichen;
                                        }
                                        // Walks left from the Modus column and stops at the first
                                        // cell with a value, never reaching column 0. For example,
                                        // Modus BezeichnungMZ with no plural name falls back to
                                        // the Bezeichnung cell. If every cell is empty, the column
                                        // 1 cell is kept.
                                        for(int i = (int)Modus; i > 0; i--)
                                        {
                                            firstActivatedCell = dataGridView.Rows[rwIndex].Cells[i];
                                            if(firstActivatedCell != null && firstActivatedCell.Value != null) break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if(firstActivatedCell != null)
            {
                firstActivatedCell.Selected = true;
                dataGridView.FirstDisplayedCell = firstActivatedCell;
                // Raises DgvCellClick for the preselected cell as a single click, so listeners
                // learn the initial unit.
                dataGridView_CellClicker(this, new DataGridViewCellEventArgs(firstActivatedCell.ColumnIndex, firstActivatedCell.RowIndex), false);
            }

            BorderStyle = BorderStyle.None;

            dataGridView.Show();

            loaded = true;
        }

        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            dataGridView_CellClicker(sender, e, true);
        }

        private void dataGridView_CellClicker(object sender, DataGridViewCellEventArgs e, bool DblClick)
        {
            if(DgvCellClick != null)
            {
                // Row 0 is the first category header and column 0 is the category column, so both
                // are excluded. Only columns 1 to 3 count, or column 1 alone with
                // NurEinheitzeichen.
                if(e.RowIndex > 0 && e.ColumnIndex > 0 && e.ColumnIndex < (NurEinheitzeichen ? 2 : 4))
                {
                    DataGridViewRow rw = dataGridView.Rows[e.RowIndex];
                    object o = rw.Cells[e.ColumnIndex].Value;

                    if(o != null)
                    {
                        // The column index is cast back to WaWiEinheitModus, which tells the
                        // listener which text was chosen.
                        DgvCellClick(sender, o.ToString(), rw.Tag as Einheit, (WaWiEinheitModus)e.ColumnIndex, DblClick);
                    }
                    else
                    {
                        // An empty cell, such as a category header row, is reported as no unit:
                        // null text and null unit, with DblClick false even for a double-click.
                        DgvCellClick(sender, null, null, WaWiEinheitModus.Einheitenzeichen, false);
                    }
                }
                else
                {
                    DgvCellClick(sender, null, null, WaWiEinheitModus.Einheitenzeichen, false);
                }
            }
        }

        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so the first selected cell is the whole selection.
            DataGridViewSelectedCellCollection OSC = dataGridView.SelectedCells;
            if(OSC != null && OSC.Count > 0)
            {
                int nColumn = OSC[0].ColumnIndex;
                int nRow = OSC[0].RowIndex;
                dataGridView_CellClicker(this, new DataGridViewCellEventArgs(nColumn, nRow), false);
            }
        }

        private void EinheitenGridControl_Load(object sender, EventArgs e)
        {
            if(User.Current == null) return;

            // Fills the grid on first show, using the Filter field, unless LoadContent has already
            // run.
            if(!loaded) LoadContent(Filter);
        }
    }
}
