using System.Drawing;
using VELLABEX.Nabivalka.Common.Printing.DataGridViewPrint.DotNet2;

namespace VELLABEX.Nabivalka.Common.CustomPrintModule.PrintBlocks
{
    /// <summary>
    /// Printed at the top right of each page after the first.
    /// </summary>
    public class HeaderPrintBlock : PrintBlock
    {
        public HeaderPrintBlock()
            : base(new Font(FontFamily.GenericSansSerif, 8, FontStyle.Italic), Color.Black, StringAlignment.Far)
        {
        }

        public string Text { get; set; }

        protected override string GetText(int pageNumber)
        {
            return Text;
        }
    }
}
