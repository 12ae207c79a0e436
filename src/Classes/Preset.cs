using System.Collections.Generic;

namespace WinFavs.Classes
{
    public class Preset
    {
        public string Name { get; set; }
        /// <summary>
        /// FrmEdit sets this to the preset's .wfp path, built from Name.
        /// </summary>
        public string FileName { get; set; }
        public List<Shortcut> Entries { get; set; }
        public bool HasFailedLoading { get; set; }
    }
}
