// Stand-in for the outside scanner library TwainDotNet (served by no registry), with only the
// members this program calls. Its scanner is a folder: each scan reads the image files of the
// folder named by the appSetting "scanFolder" (see TwainNative/FolderSource.cs), one
// TransferImage per file in name order, then ScanningComplete.
using System;
using System.Drawing;
using TwainDotNet.TwainNative;

namespace TwainDotNet
{
    /// <summary>
    /// The window the scanner talks through; the folder scanner needs none of its messages.
    /// </summary>
    public interface IWindowsMessageHook
    {
    }

    /// <summary>
    /// What a scan is asked to do: here only the turn of each page, in degrees.
    /// </summary>
    public class ScanSettings
    {
        public int Rotation { get; set; }
    }

    public class TransferImageEventArgs : EventArgs
    {
        public TransferImageEventArgs(Bitmap image)
        {
            Image = image;
        }

        public Bitmap Image { get; private set; }
    }

    public class ScanningCompleteEventArgs : EventArgs
    {
    }

    public class Twain
    {
        private readonly IWindowsMessageHook messageHook;
        private FolderSource source;

        public Twain(IWindowsMessageHook messageHook)
        {
            this.messageHook = messageHook;
        }

        public event EventHandler<TransferImageEventArgs> TransferImage;

        public event EventHandler<ScanningCompleteEventArgs> ScanningComplete;

        /// <summary>
        /// Picks the source: the folder named in the program's config.
        /// </summary>
        public void SelectSource()
        {
            source = FolderSource.FromConfig();
        }

        /// <summary>
        /// Scans every page of the source, raising TransferImage for each, then ScanningComplete.
        /// </summary>
        public void StartScanning(ScanSettings settings)
        {
            if (source == null)
                SelectSource();
            foreach (Bitmap page in source.ReadPages(settings.Rotation))
            {
                if (TransferImage != null)
                    TransferImage(this, new TransferImageEventArgs(page));
            }
            if (ScanningComplete != null)
                ScanningComplete(this, new ScanningCompleteEventArgs());
        }
    }
}
