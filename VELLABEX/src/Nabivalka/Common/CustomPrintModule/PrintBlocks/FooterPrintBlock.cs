using System.Drawing;
using VELLABEX.Nabivalka.Common.Printing.DataGridViewPrint.DotNet2;

namespace VELLABEX.Nabivalka.Common.CustomPrintModule.PrintBlocks
{
    /// <summary>
    /// The page number, centred at the bottom of every page.
    /// </summary>
    public class FooterPrintBlock : PrintBlock
    {
        public FooterPrintBlock()
            : base(new Font(FontFamily.GenericSansSerif, 8), Color.Black, StringAlignment.Center)
        {
        }

        protected override string GetText(int pageNumber)
        {
            return $"Страница {pageNumber}";
        }
    }
}
