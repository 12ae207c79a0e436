namespace WinFavs.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal Resources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("WinFavs.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap Search_Find
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Search_Find"); }
        }

        internal static global::System.Drawing.Bitmap Delete
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Delete"); }
        }

        internal static global::System.Drawing.Bitmap Folder
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Folder"); }
        }
    }
}
