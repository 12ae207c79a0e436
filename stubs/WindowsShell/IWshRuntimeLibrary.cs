// Stand-in for the Windows Script Host's COM interop (IWshRuntimeLibrary), which has no COM here.
// A shortcut is saved as a small text file of its own format: "Target=<path>" and "Description=<text>".
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string Description { get; set; }
        void Save();
    }

    public class WshShellClass
    {
        public IWshShortcut CreateShortcut(string pathLink)
        {
            return new WshShortcut(pathLink);
        }

        private class WshShortcut : IWshShortcut
        {
            private readonly string _path;

            public WshShortcut(string path)
            {
                _path = path;
            }

            public string TargetPath { get; set; }
            public string Description { get; set; }

            public void Save()
            {
                File.WriteAllLines(_path, new[] { "Target=" + TargetPath, "Description=" + Description });
            }
        }
    }
}
