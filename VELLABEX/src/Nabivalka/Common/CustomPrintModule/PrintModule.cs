using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace VELLABEX.Nabivalka.Common.CustomPrintModule
{
    public class PrintModule
    {
        /// <summary>
        /// Joins both dialogs to the document that is about to be printed. The print dialog gets
        /// the document's printer settings, where the printer, range and copies chosen in it land:
        /// given the document itself, Mono's dialog also replaces the document's print controller,
        /// and the preview then sends the pages to the printer instead of showing them.
        /// </summary>
        public void InstallPrintProperties(PrintPreviewDialog printPreviewDialog, PrintDialog printDialog, PrintDocument printDocument)
        {
            printPreviewDialog.Document = printDocument;
            printDialog.PrinterSettings = printDocument.PrinterSettings;
        }

        /// <summary>
        /// Copies the printColumns of the grid, in that order and with their headers and widths,
        /// into a new grid. Rows keep the grid's current order and filter and their shown text;
        /// with selected, only the selected rows are copied.
        /// </summary>
        public DataGridView GetDataGridViewForPrintingDictionary(DataGridView grid, string dictionaryName, string[] printColumns, bool selected)
        {
            var printGrid = new DataGridView { Name = dictionaryName, AllowUserToAddRows = false };
            foreach (string name in printColumns)
            {
                DataGridViewColumn column = grid.Columns[name];
                printGrid.Columns.Add(new DataGridViewTextBoxColumn { Name = name, HeaderText = column.HeaderText, Width = column.Width });
            }

            foreach (DataGridViewRow row in grid.Rows)
            {
                if (!selected || row.Selected)
                    printGrid.Rows.Add(printColumns.Select(name => row.Cells[name].FormattedValue).ToArray());
            }
            return printGrid;
        }
    }
}
