// Part of the TwainDotNet stand-in (see Twain.cs): the device side. In place of a scanner it
// reads the image files of a folder, in name order, each turned by the scan's rotation.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;

namespace TwainDotNet.TwainNative
{
    public class FolderSource
    {
        private static readonly string[] ImageExtensions = { ".png", ".jpg", ".jpeg", ".bmp", ".tif", ".tiff", ".gif" };

        public FolderSource(string folder)
        {
            Folder = folder;
        }

        public string Folder { get; private set; }

        /// <summary>
        /// The folder of the appSetting "scanFolder"; a relative path is taken beside the program.
        /// </summary>
        public static FolderSource FromConfig()
        {
            string folder = ConfigurationManager.AppSettings["scanFolder"] ?? "Scan";
            return new FolderSource(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder));
        }

        /// <summary>
        /// One bitmap per image file, in name order; rotation is in degrees, a multiple of 90.
        /// </summary>
        public IEnumerable<Bitmap> ReadPages(int rotation)
        {
            if (!Directory.Exists(Folder))
                yield break;
            var files = Directory.GetFiles(Folder)
                .Where(f => ImageExtensions.Contains(Path.GetExtension(f).ToLowerInvariant()))
                .OrderBy(f => Path.GetFileName(f), StringComparer.Ordinal);
            foreach (string file in files)
            {
                Bitmap page;
                // Copied so that the file is not kept open.
                using (Image image = Image.FromFile(file))
                    page = new Bitmap(image);
                page.RotateFlip(ToRotateFlip(rotation));
                yield return page;
            }
        }

        private static RotateFlipType ToRotateFlip(int rotation)
        {
            switch (((rotation % 360) + 360) % 360)
            {
                case 90: return RotateFlipType.Rotate90FlipNone;
                case 180: return RotateFlipType.Rotate180FlipNone;
                case 270: return RotateFlipType.Rotate270FlipNone;
                default: return RotateFlipType.RotateNoneFlipNone;
            }
        }
    }
}
