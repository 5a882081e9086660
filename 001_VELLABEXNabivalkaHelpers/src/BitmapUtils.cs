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
            return Icon.FromHandle(Load(pathToFile).GetHicon());
        }
    }
}
