/*
 * Each test seeds a dictionary, clicks a print menu item and lets a WinForms timer step through
 * the dialogs that open until the print preview appears. The preview's pages are then captured as
 * bitmaps and measured. Table counts rows and columns from the dark rules of the cell borders, and
 * HasTitle looks for the title's colour near the top of a page.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VELLABEX.Tests
{
    /// <summary>
    /// Prints through the form's menu items, its print dialog and its preview, on the CUPS-PDF
    /// printer that .ci/run installs, and reads the table's ruling off the pages the preview shows.
    /// </summary>
    public class PrintTests : WindowTest
    {
        /// <summary>
        /// The menu click returns only after the dialogs it opens have closed, so the timer,
        /// started before it and ticking every 200 ms inside their message loop, does the clicking;
        /// pages stays null if no preview ever appears.
        /// </summary>
        private Bitmap[] PrintThroughPreview(string menuItem)
        {
            Bitmap[] pages = null;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (open is PrintPreviewDialog preview)
                    {
                        timer.Stop();
                        pages = PreviewPages(preview.PrintPreviewControl);
                        preview.Close();
                        return;
                    }
                    // Every other open form that has an AcceptButton is accepted; forms without
                    // one are left as they are.
                    open.AcceptButton?.PerformClick();
                }
            };
            timer.Start();
            Find<MenuStrip>("menuStrip1").Items[menuItem].PerformClick();
            timer.Dispose();
            return pages;
        }

        /// <summary>
        /// Each page as the preview draws it. StartPage stops at the last page, and below each
        /// page the preview shows the top of the next, which is cut off.
        /// </summary>
        private static Bitmap[] PreviewPages(PrintPreviewControl control)
        {
            control.Dock = DockStyle.None;
            control.Size = new Size(1300, 1300);
            control.Zoom = 1;
            control.StartPage = int.MaxValue;
            return Enumerable.Range(0, control.StartPage + 1).Select(i =>
            {
                control.StartPage = i;
                var view = new Bitmap(control.Width, control.Height);
                control.DrawToBitmap(view, new Rectangle(Point.Empty, control.Size));
                // Down the middle column, the first pixel unlike the one at the top marks the
                // page's top edge and the next background pixel the gap above the following page;
                // with no gap, FirstOrDefault gives 0 and the crop runs to the bottom of the view.
                int x = view.Width / 2, background = view.GetPixel(x, 0).ToArgb();
                int top = Enumerable.Range(0, view.Height).First(y => view.GetPixel(x, y).ToArgb() != background);
                int bottom = Enumerable.Range(top, view.Height - top).FirstOrDefault(y => view.GetPixel(x, y).ToArgb() == background);
                return view.Clone(new Rectangle(0, top, view.Width, (bottom > 0 ? bottom : view.Height) - top), view.PixelFormat);
            }).ToArray();
        }

        private static bool Dark(Bitmap page, int x, int y)
        {
            Color color = page.GetPixel(x, y);
            // A pixel is dark when its three channels sum to under 200 of a possible 765.
            return color.R + color.G + color.B < 200;
        }

        private static int Runs(bool[] lines)
        {
            // Counts groups of consecutive true entries: false, true, true, false, true gives 2.
            return lines.Where((line, i) => line && (i == 0 || !lines[i - 1])).Count();
        }

        /// <summary>
        /// The table's rows, from its horizontal rules (the header's two and one under each row),
        /// and its columns, from its vertical rules.
        /// </summary>
        private static (int rows, int columns) Table(Bitmap page)
        {
            int[] dark = Enumerable.Range(0, page.Height).Select(y => Enumerable.Range(0, page.Width).Count(x => Dark(page, x, y))).ToArray();
            // A pixel row counts as a rule when more than nine tenths of the darkest row's count
            // is dark there, which keeps full-width rules and leaves out lines of text.
            bool[] across = dark.Select(count => count > dark.Max() * 9 / 10).ToArray();
            int top = Array.IndexOf(across, true), bottom = Array.LastIndexOf(across, true);
            // A pixel column is a vertical rule only when it is dark all the way from the first
            // rule to the last, so text does not count; n columns give n + 1 rules, hence the
            // minus 1.
            bool[] down = Enumerable.Range(0, page.Width).Select(x => Enumerable.Range(top, bottom - top).All(y => Dark(page, x, y))).ToArray();
            return (Runs(across) - 2, Runs(down) - 1);
        }

        private static bool HasTitle(Bitmap page)
        {
            // Any exact Color.DarkBlue pixel in the top quarter of the page counts as the title.
            for (int y = 0; y < page.Height / 4; y++)
                for (int x = 0; x < page.Width; x++)
                    if (page.GetPixel(x, y).ToArgb() == Color.DarkBlue.ToArgb()) return true;
            return false;
        }

        [Fact]
        public void PrintsAllRowsOverThePages()
        {
            // A recursive CTE inserts 100 rows, which are expected to fill two pages, with the
            // title on the first page only.
            Open("mnItmProfDet", "WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 100) " +
                "INSERT INTO tblProfessionDetail SELECT i, 'Должность ' || i, 'Профессия' FROM n;");
            Bitmap[] pages = PrintThroughPreview("mnPrintAllRows");

            var tables = pages.Select(Table).ToArray();
            Assert.Equal(2, pages.Length);
            Assert.Equal(100, tables.Sum(table => table.rows));
            Assert.All(tables, table => Assert.Equal(3, table.columns));
            Assert.True(HasTitle(pages[0]));
            Assert.False(HasTitle(pages[1]));
        }

        [Fact]
        public void PrintsTheSelectedRowsOnly()
        {
            Open("mnItmSpecialMarks", "WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 10) " +
                "INSERT INTO tblVELLABEXSpecialMark SELECT '2.1', 'Раздел', i, 'Подраздел', i, i, 'Пункт', i, 'Подпункт', i, 'Позиция', '2010-01-01', NULL, 'K' || i, i FROM n;");
            // Any selection the grid starts with is cleared so that only rows 2 and 7 are
            // selected; the single page is expected to hold those 2 rows across 13 columns.
            Grid.ClearSelection();
            Grid.Rows[2].Selected = true;
            Grid.Rows[7].Selected = true;
            Bitmap[] pages = PrintThroughPreview("mnPrintSelectedRows");

            Assert.Single(pages);
            Assert.Equal((2, 13), Table(pages[0]));
        }
    }
}
