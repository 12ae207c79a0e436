namespace WinFavs
{
    /// <summary>
    /// One favourite: the label shown and the folder path it opens.
    /// </summary>
    public class Shortcut
    {
        public string Name { get; set; }
        public string Path { get; set; }
    }
}
