using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VELLABEX.Tests
{
    /// <summary>
    /// Prints through the form's menu items, its print dialog and its preview, on the CUPS-PDF
    /// printer that .ci/run installs, and reads the table's ruling off the rendered pages.
    /// </summary>
    public class PrintTests : WindowTest
    {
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
                        // The same rendering that the preview shows.
                        timer.Stop();
                        var controller = new PreviewPrintController();
                        preview.Document.PrintController = controller;
                        preview.Document.Print();
                        pages = controller.GetPreviewPageInfo().Select(page => new Bitmap(page.Image)).ToArray();
                        preview.Close();
                        return;
                    }
                    open.AcceptButton?.PerformClick();
                }
            };
            timer.Start();
            Find<MenuStrip>("menuStrip1").Items[menuItem].PerformClick();
            timer.Dispose();
            return pages;
        }

        private static bool Dark(Bitmap page, int x, int y)
        {
            Color color = page.GetPixel(x, y);
            return color.R + color.G + color.B < 200;
        }

        private static int Runs(bool[] lines)
        {
            return lines.Where((line, i) => line && (i == 0 || !lines[i - 1])).Count();
        }

        /// <summary>
        /// The table's rows, from its horizontal rules (the header's two and one under each row),
        /// and its columns, from its vertical rules.
        /// </summary>
        private static (int rows, int columns) Table(Bitmap page)
        {
            bool[] across = Enumerable.Range(0, page.Height).Select(y => Enumerable.Range(0, page.Width).Count(x => Dark(page, x, y)) > page.Width / 2).ToArray();
            int top = Array.IndexOf(across, true), bottom = Array.LastIndexOf(across, true);
            bool[] down = Enumerable.Range(0, page.Width).Select(x => Enumerable.Range(top, bottom - top).All(y => Dark(page, x, y))).ToArray();
            return (Runs(across) - 2, Runs(down) - 1);
        }

        private static bool HasTitle(Bitmap page)
        {
            for (int y = 0; y < page.Height / 4; y++)
                for (int x = 0; x < page.Width; x++)
                    if (page.GetPixel(x, y).ToArgb() == Color.DarkBlue.ToArgb()) return true;
            return false;
        }

        [Fact]
        public void PrintsAllRowsOverThePages()
        {
            Open("mnItmProfDet", "WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 100) " +
                "INSERT INTO tblProfessionDetail SELECT i, 'Должность ' || i, 'Профессия' FROM n;");
            Bitmap[] pages = PrintThroughPreview("mnPrintAllRows");

            Assert.Equal(2, pages.Length);
            Assert.Equal(100, pages.Sum(page => Table(page).rows));
            Assert.All(pages, page => Assert.Equal(3, Table(page).columns));
            Assert.True(HasTitle(pages[0]));
            Assert.False(HasTitle(pages[1]));
        }

        [Fact]
        public void PrintsTheSelectedRowsOnly()
        {
            Open("mnItmSpecialMarks", "WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 10) " +
                "INSERT INTO tblVELLABEXSpecialMark SELECT '2.1', 'Раздел', i, 'Подраздел', i, i, 'Пункт', i, 'Подпункт', i, 'Позиция', '2010-01-01', NULL, 'K' || i, i FROM n;");
            Grid.ClearSelection();
            Grid.Rows[2].Selected = true;
            Grid.Rows[7].Selected = true;
            Bitmap[] pages = PrintThroughPreview("mnPrintSelectedRows");

            Assert.Single(pages);
            Assert.Equal((2, 13), Table(pages[0]));
        }
    }
}
