namespace SeismicLog.Imaging
{
    using Ionic.Zip;
    using Fennoro.Components.Imaging;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// The logged images of one folder or ZIP archive, listed by depth, and the user's picks
    /// among them (by depth, by name, or by arrow key) that the image tracks listen to. A folder
    /// is watched, so an image written into it is listed at once.
    /// </summary>
    public class Fennoro_Image_Monitor : IDisposable
    {
        private readonly string location;
        private readonly Func<double, DisplayDepth> depthInfo;
        private List<LogImage> images;
        private FileSystemWatcher watcher;

        public event EventHandler<KeyPressedEventArgs> OnArrowKeyPressed;
        public event EventHandler<KeyPressedEventArgs> OnArrowKeyReleased;
        public event EventHandler<DepthChangedEventArgs> OnImageSelectedAtDepth;
        public event EventHandler<TextEventArgs> OnImageSelectedByName;
        public event EventHandler OnImageAdded;

        public Fennoro_Image_Monitor(string location, Func<double, DisplayDepth> depthInfo)
        {
            this.location = location;
            this.depthInfo = depthInfo;
            images = ReadImages();
            if (Directory.Exists(location))
            {
                watcher = new FileSystemWatcher(location);
                watcher.Created += OnFileCreated;
                watcher.EnableRaisingEvents = true;
            }
        }

        public string GetImageLocation() => location;

        public DisplayDepth GetDepthInfo(double depth) => depthInfo(depth);

        public IEnumerable<LogImage> GetAllImages() => images;

        /// <summary>
        /// Every image but the standard ones: stills and pre/post-test images, in depth order.
        /// </summary>
        public IEnumerable<LogImage> GetStillImages() => images.Where(x => x.ImageType != ImageType.Standard);

        /// <summary>
        /// Names that parse to no image type are left out; images at one depth are in name order. Each image keeps the name it has inside
        /// the folder or archive, and the file's time as its timestamp.
        /// </summary>
        private List<LogImage> ReadImages()
        {
            IEnumerable<LogImage> found;
            if (ZipFile.IsZipFile(location))
            {
                using ZipFile zip = new(location);
                found = zip.Entries
                    .Where(x => !x.IsDirectory)
                    .Select(x => new LogImage(x.FileName, depthInfo) { Timestamp = x.LastModified })
                    .ToList();
            }
            else if (Directory.Exists(location))
                found = Directory.GetFiles(location)
                    .Select(x => new LogImage(Path.GetFileName(x), depthInfo) { Timestamp = File.GetLastWriteTime(x) });
            else
                found = Enumerable.Empty<LogImage>();

            return found.Where(x => x.ImageType != ImageType.Invalid).OrderBy(x => x.Depth).ThenBy(x => x.FilePath).ToList();
        }

        private void OnFileCreated(object sender, FileSystemEventArgs e)
        {
            images = ReadImages();
            OnImageAdded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Hands an arrow key, with its modifiers, to the image tracks; other keys are ignored.
        /// Returns whether the key was an arrow key.
        /// </summary>
        public bool KeyDown(Keys keyData) => RaiseArrowKey(OnArrowKeyPressed, keyData);

        public bool KeyUp(Keys keyData) => RaiseArrowKey(OnArrowKeyReleased, keyData);

        private bool RaiseArrowKey(EventHandler<KeyPressedEventArgs> handler, Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            if (key != Keys.Left && key != Keys.Right && key != Keys.Up && key != Keys.Down)
                return false;
            handler?.Invoke(this, new KeyPressedEventArgs(keyData));
            return true;
        }

        public void SelectImage(double depth) => OnImageSelectedAtDepth?.Invoke(this, new DepthChangedEventArgs(depth));

        public void SelectImage(string name) => OnImageSelectedByName?.Invoke(this, new TextEventArgs(name));

        public void Dispose()
        {
            watcher?.Dispose();
            watcher = null;
        }
    }
}
