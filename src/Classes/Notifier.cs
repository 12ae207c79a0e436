using System.Windows.Forms;

namespace WinFavs.Classes
{
    public static class Notifier
    {
        /// <summary>
        /// Shows the message in a box captioned with the application's product name.
        /// </summary>
        public static void Show(string message)
        {
            MessageBox.Show(message, Application.ProductName);
        }
    }
}
