// Stand-in for the Windows shell's COM interop (Shell32), which has no COM here.
// A link's target is read from the file: "Target=" in the .lnk files that IWshRuntimeLibrary saves,
// "URL=" in .url files ([InternetShortcut]).
using System.IO;
using System.Linq;

namespace Shell32
{
    public class Shell
    {
        public Folder NameSpace(object dir)
        {
            return new Folder(dir.ToString());
        }
    }

    public class Folder
    {
        private readonly string _path;

        public Folder(string path)
        {
            _path = path;
        }

        public FolderItems Items()
        {
            return new FolderItems(_path);
        }
    }

    public class FolderItems
    {
        private readonly string _path;

        public FolderItems(string path)
        {
            _path = path;
        }

        public FolderItem Item(object name)
        {
            return new FolderItem(Path.Combine(_path, name.ToString()));
        }
    }

    public class FolderItem
    {
        public FolderItem(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }

        public object GetLink
        {
            get
            {
                string target = File.ReadAllLines(Path).Select(l => l.Trim())
                    .Where(l => l.StartsWith("Target=") || l.StartsWith("URL="))
                    .Select(l => l.Substring(l.IndexOf('=') + 1)).FirstOrDefault();
                if (target == null) throw new InvalidDataException("Not a shortcut: " + Path);
                return new ShellLinkObject { Target = new FolderItem(target) };
            }
        }
    }

    public class ShellLinkObject
    {
        public FolderItem Target { get; set; }
    }
}
