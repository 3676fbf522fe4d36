using System.Drawing;
using System.Windows.Forms;

namespace WindowsControlLibrary.SpecialControls.Einheiten
{
    /// <summary>
    /// The units of an article to choose from (EinheitenPicker2 outside the store mode). Whoever
    /// handles EinheitenPicker2.Suchen2 may set the dialog up before it is shown; after OK,
    /// Einheit and EinheitModus hold the chosen cell.
    /// </summary>
    public class ArtikelEinheitenDlg : Form
    {
        public Einheit Einheit;
        public WaWiEinheitModus EinheitModus = WaWiEinheitModus.Einheitenzeichen;
        public readonly EinheitenGridControl EinheitenGC = new EinheitenGridControl();

        public ArtikelEinheitenDlg()
        {
            EinheitenGC.Dock = DockStyle.Fill;
            EinheitenGC.DgvCellClick += EinheitenGC_DgvCellClick;
            Controls.Add(EinheitenGC);
            EinheitenGC.LoadContent(null, null, null);
            ClientSize = new Size(450, 300);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.Manual;
            Text = "Einheiten";
        }

        private void EinheitenGC_DgvCellClick(object sender, string CellText, Einheit Einheit, WaWiEinheitModus EinheitModus, bool DblClick)
        {
            this.Einheit = Einheit;
            this.EinheitModus = EinheitModus;
            if (Einheit != null && DblClick) DialogResult = DialogResult.OK;
        }
    }
}
