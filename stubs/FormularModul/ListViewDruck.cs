// Stand-in for the list print of the forms module (FormularModul.dll, not in this repository), which
// the lists call with Ctrl+D or "Listendruck" (FenvitoListView.ListenDruck). It prints the list as it
// stands, title, column headers and rows, page by page, in the print preview.
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using WindowsControlLibrary;

namespace FormularModul
{
    public static class ListViewDruck
    {
        public static void ListViewDrucken(FenvitoListView listView)
        {
            using (PrintDocument doc = Dokument(listView))
            using (var vorschau = new PrintPreviewDialog { Document = doc })
                vorschau.ShowDialog(listView.FindForm());
        }

        static PrintDocument Dokument(FenvitoListView listView)
        {
            string titel = listView.ListenDruckTitel != "" ? listView.ListenDruckTitel : listView.FindForm()?.Text ?? "";
            int zeile = 0;
            var doc = new PrintDocument { DocumentName = titel };
            doc.BeginPrint += (s, e) => zeile = 0;
            doc.PrintPage += (s, e) =>
            {
                Font font = listView.Font;
                float höhe = font.GetHeight(e.Graphics) + 2, y = e.MarginBounds.Top;
                float faktor = (float)e.MarginBounds.Width / System.Math.Max(1, Breite(listView));
                e.Graphics.DrawString(titel, new Font(font, FontStyle.Bold), Brushes.Black, e.MarginBounds.Left, y);
                y += 2 * höhe;
                Zeile(e, font, y, faktor, i => listView.Columns[i].Text, listView);
                y += höhe;
                for (; zeile < listView.Items.Count && y + höhe <= e.MarginBounds.Bottom; zeile++, y += höhe)
                {
                    ListViewItem item = listView.Items[zeile];
                    Zeile(e, font, y, faktor, i => i < item.SubItems.Count ? item.SubItems[i].Text : "", listView);
                }
                e.HasMorePages = zeile < listView.Items.Count;
            };
            return doc;
        }

        static int Breite(ListView listView)
        {
            int breite = 0;
            foreach (ColumnHeader spalte in listView.Columns)
                breite += spalte.Width;
            return breite;
        }

        static void Zeile(PrintPageEventArgs e, Font font, float y, float faktor, System.Func<int, string> text, ListView listView)
        {
            float x = e.MarginBounds.Left;
            foreach (ColumnHeader spalte in listView.Columns)
            {
                float breite = spalte.Width * faktor;
                e.Graphics.DrawString(text(spalte.Index), font, Brushes.Black, new RectangleF(x, y, breite, font.GetHeight(e.Graphics) + 2));
                x += breite;
            }
        }
    }
}
