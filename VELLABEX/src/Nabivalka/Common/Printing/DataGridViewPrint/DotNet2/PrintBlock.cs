using System.Drawing;

namespace VELLABEX.Nabivalka.Common.Printing.DataGridViewPrint.DotNet2
{
    /// <summary>
    /// A line of text printed beside the table: a title, a page header or a page footer.
    /// </summary>
    public abstract class PrintBlock
    {
        private readonly Font _font;
        private readonly Color _color;
        private readonly StringFormat _format;

        protected PrintBlock(Font font, Color color, StringAlignment alignment)
        {
            _font = font;
            _color = color;
            _format = new StringFormat { Alignment = alignment };
        }

        /// <summary>
        /// The text for the given page, counted from 1.
        /// </summary>
        protected abstract string GetText(int pageNumber);

        public float GetHeight(Graphics graphics, float width, int pageNumber)
        {
            return graphics.MeasureString(GetText(pageNumber), _font, (int)width, _format).Height;
        }

        public void Draw(Graphics graphics, RectangleF bounds, int pageNumber)
        {
            using (var brush = new SolidBrush(_color))
                graphics.DrawString(GetText(pageNumber), _font, brush, bounds, _format);
        }
    }
}
