using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace VELLABEX.Nabivalka.Common.Printing.DataGridViewPrint.DotNet2
{
    /// <summary>
    /// Prints the visible columns and all rows of a grid on a document, page after page, within
    /// the document's margins: the title and subtitle on the first page, the header on the pages
    /// after it, the footer on every page.
    /// </summary>
    public class PrintingDataGridViewProvider
    {
        private readonly DataGridView _grid;
        private readonly bool _repeatColumnHeaders;
        private readonly bool _fitColumnsToPage;
        private readonly bool _drawCellBorders;
        private readonly PrintBlock _title;
        private readonly PrintBlock _subTitle;
        private readonly PrintBlock _header;
        private readonly PrintBlock _footer;
        private readonly int _blockSpacing;
        private readonly int _cellPadding;
        private int _nextRow;
        private int _pageNumber;

        private PrintingDataGridViewProvider(DataGridView grid, bool repeatColumnHeaders, bool fitColumnsToPage, bool drawCellBorders,
            PrintBlock title, PrintBlock subTitle, PrintBlock header, PrintBlock footer, int blockSpacing, int cellPadding)
        {
            _grid = grid;
            _repeatColumnHeaders = repeatColumnHeaders;
            _fitColumnsToPage = fitColumnsToPage;
            _drawCellBorders = drawCellBorders;
            _title = title;
            _subTitle = subTitle;
            _header = header;
            _footer = footer;
            _blockSpacing = blockSpacing;
            _cellPadding = cellPadding;
        }

        /// <summary>
        /// Makes the document print the grid. repeatColumnHeaders prints the column headers on
        /// every page rather than the first only; fitColumnsToPage scales the column widths to the
        /// page width; drawCellBorders frames every cell. blockSpacing is the space between the
        /// blocks and the table, cellPadding the space around the text of a cell, both in
        /// hundredths of an inch. Any block may be null.
        /// </summary>
        public static PrintingDataGridViewProvider Create(PrintDocument document, DataGridView grid,
            bool repeatColumnHeaders, bool fitColumnsToPage, bool drawCellBorders,
            PrintBlock title, PrintBlock subTitle, PrintBlock header, PrintBlock footer, int blockSpacing, int cellPadding)
        {
            var provider = new PrintingDataGridViewProvider(grid, repeatColumnHeaders, fitColumnsToPage, drawCellBorders,
                title, subTitle, header, footer, blockSpacing, cellPadding);
            document.BeginPrint += provider.OnBeginPrint;
            document.PrintPage += provider.OnPrintPage;
            return provider;
        }

        private void OnBeginPrint(object sender, PrintEventArgs e)
        {
            _nextRow = 0;
            _pageNumber = 0;
        }

        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics graphics = e.Graphics;
            Rectangle area = e.MarginBounds;
            _pageNumber++;
            float top = area.Top;
            float bottom = area.Bottom;

            if (_footer != null)
            {
                float height = _footer.GetHeight(graphics, area.Width, _pageNumber);
                _footer.Draw(graphics, new RectangleF(area.Left, bottom - height, area.Width, height), _pageNumber);
                bottom -= height + _blockSpacing;
            }
            foreach (PrintBlock block in _pageNumber == 1 ? new[] { _title, _subTitle } : new[] { _header })
            {
                if (block == null) continue;
                float height = block.GetHeight(graphics, area.Width, _pageNumber);
                block.Draw(graphics, new RectangleF(area.Left, top, area.Width, height), _pageNumber);
                top += height + _blockSpacing;
            }

            DataGridViewColumn[] columns = _grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToArray();
            float scale = _fitColumnsToPage ? (float)area.Width / Math.Max(1, columns.Sum(c => c.Width)) : 1;
            float[] widths = columns.Select(c => c.Width * scale).ToArray();

            if (_pageNumber == 1 || _repeatColumnHeaders)
            {
                using (var headerFont = new Font(_grid.Font, FontStyle.Bold))
                {
                    string[] headers = columns.Select(c => c.HeaderText).ToArray();
                    float height = MeasureRow(graphics, headerFont, widths, headers);
                    DrawRow(graphics, headerFont, area.Left, top, height, widths, headers);
                    top += height;
                }
            }

            // A row taller than the page is still printed, alone, so that every page moves on.
            for (int rowsOnPage = 0; _nextRow < _grid.Rows.Count; rowsOnPage++, _nextRow++)
            {
                DataGridViewRow row = _grid.Rows[_nextRow];
                string[] texts = columns.Select(c => Convert.ToString(row.Cells[c.Index].FormattedValue)).ToArray();
                float height = MeasureRow(graphics, _grid.Font, widths, texts);
                if (rowsOnPage > 0 && top + height > bottom)
                {
                    e.HasMorePages = true;
                    return;
                }
                DrawRow(graphics, _grid.Font, area.Left, top, height, widths, texts);
                top += height;
            }
        }

        private float MeasureRow(Graphics graphics, Font font, float[] widths, string[] texts)
        {
            float height = 0;
            for (int i = 0; i < texts.Length; i++)
                height = Math.Max(height, graphics.MeasureString(texts[i], font, (int)Math.Max(1, widths[i] - 2 * _cellPadding)).Height);
            return height + 2 * _cellPadding;
        }

        private void DrawRow(Graphics graphics, Font font, float left, float top, float height, float[] widths, string[] texts)
        {
            for (int i = 0; i < texts.Length; i++)
            {
                var cell = new RectangleF(left, top, widths[i], height);
                if (_drawCellBorders)
                    graphics.DrawRectangle(Pens.Black, cell.X, cell.Y, cell.Width, cell.Height);
                cell.Inflate(-_cellPadding, -_cellPadding);
                graphics.DrawString(texts[i], font, Brushes.Black, cell);
                left += widths[i];
            }
        }
    }
}
