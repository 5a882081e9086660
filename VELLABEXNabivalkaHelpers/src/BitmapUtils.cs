using System;
using System.Drawing;

namespace VELLABEX.Nabivalka.Helpers
{
    public class BitmapUtils
    {
        public static Bitmap Load(string pathToFile)
        {
            try
            {
                // The file stays locked until the bitmap is disposed; a non-bitmap image fails the
                // cast and gives null.
                return (Bitmap)Image.FromFile(pathToFile);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static Icon LoadIcon(string pathToFile)
        {
            // The bitmap is released once the icon handle is made from it. A file that can't be
            // loaded gives no icon, and the form keeps its default one.
            using (Bitmap bitmap = Load(pathToFile))
            {
                return bitmap == null ? null : Icon.FromHandle(bitmap.GetHicon());
            }
        }
    }
}
