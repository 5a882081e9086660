/*
 * Returns the same text, given to the constructor, for every page number, in a bold 14-point
 * sans-serif font, centred; where and on which pages it appears is up to the code that draws it.
 */
using System.Drawing;

namespace VELLABEX.Nabivalka.Common.Printing.DataGridViewPrint.DotNet2.Tools
{
    /// <summary>
    /// The document's title, printed once, centred, before the table.
    /// </summary>
    public class TitleEndPrintBlock : PrintBlock
    {
        private readonly string _text;

        public TitleEndPrintBlock(string text, Color color)
            : base(new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold), color, StringAlignment.Center)
        {
            _text = text;
        }

        protected override string GetText(int pageNumber)
        {
            return _text;
        }
    }
}
