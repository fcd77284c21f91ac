// Stand-in for the Windows API Code Pack's shell objects (the Windows shell, not here): a file's
// thumbnail is made with System.Drawing, an image scaled down or else the file's associated icon.
using System;
using System.Drawing;
using System.IO;

namespace Microsoft.WindowsAPICodePack.Shell
{
    public enum ShellThumbnailFormatOption
    {
        Default
    }

    public class ShellObject : IDisposable
    {
        private ShellObject(string path)
        {
            Thumbnail = new ShellThumbnail(path);
        }

        public static ShellObject FromParsingName(string parsingName)
        {
            // Only existing files are accepted here, so a folder path throws
            // FileNotFoundException, whereas the Code Pack's FromParsingName also takes folders.
            if (!File.Exists(parsingName)) throw new FileNotFoundException("No such file.", parsingName);
            return new ShellObject(parsingName);
        }

        public ShellThumbnail Thumbnail { get; }

        /// <summary>
        /// Releases nothing in this stub, whereas the Code Pack's ShellObject frees its native
        /// shell item here.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class ShellThumbnail
    {
        private const int LargeSize = 96;
        private readonly string path;

        internal ShellThumbnail(string path)
        {
            this.path = path;
        }

        public ShellThumbnailFormatOption FormatOption { get; set; }

        public Bitmap LargeBitmap => MakeBitmap(LargeSize);

        private Bitmap MakeBitmap(int size)
        {
            try
            {
                using (var stream = File.OpenRead(path))
                using (var image = Image.FromStream(stream))
                {
                    double scale = Math.Min(1.0, Math.Min((double)size / image.Width, (double)size / image.Height));
                    var bitmap = new Bitmap(Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale)));
                    using (var g = Graphics.FromImage(bitmap))
                        g.DrawImage(image, 0, 0, bitmap.Width, bitmap.Height);
                    return bitmap;
                }
            }
            catch (ArgumentException)
            {
                // Not an image.
            }
            try
            {
                using (var icon = Icon.ExtractAssociatedIcon(path))
                    return icon.ToBitmap();
            }
            catch (Exception)
            {
                // No associated icon (as under Mono): a plain page with the file's extension.
                var bitmap = new Bitmap(size, size);
                using (var g = Graphics.FromImage(bitmap))
                using (var font = new Font(FontFamily.GenericSansSerif, 12))
                {
                    g.Clear(Color.White);
                    g.DrawRectangle(Pens.Gray, 0, 0, size - 1, size - 1);
                    g.DrawString(Path.GetExtension(path).TrimStart('.').ToUpperInvariant(), font, Brushes.DimGray, 8, size / 2 - 10);
                }
                return bitmap;
            }
        }
    }
}
