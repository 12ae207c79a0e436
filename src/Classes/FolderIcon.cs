using System.Drawing;
using System.IO;
using WinFavs.Properties;

namespace WinFavs.Classes
{
    public static class FolderIcon
    {
        // A missing folder (a removed drive, for instance) shows the Delete image.
        public static Image GetIcon(string path)
        {
            return Directory.Exists(path) ? Resources.Folder : Resources.Delete;
        }
    }
}
