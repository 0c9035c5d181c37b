// Stand-in for the ModernWpf UI library, which no package registry here serves. It holds only what
// this program calls: a message box that hands on to WPF's own, and a theme switch that puts plain
// light or dark window and text brushes into the application's resources.
using System.Windows;
using System.Windows.Media;

namespace ModernWpf
{
    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText)
        {
            return System.Windows.MessageBox.Show(messageBoxText);
        }
    }

    public enum ApplicationTheme
    {
        Light,
        Dark
    }

    public class ThemeManager
    {
        private ApplicationTheme? applicationTheme;

        public static ThemeManager Current { get; } = new ThemeManager();

        public ApplicationTheme? ApplicationTheme
        {
            get { return applicationTheme; }
            set
            {
                applicationTheme = value;
                bool dark = value == ModernWpf.ApplicationTheme.Dark;
                Application.Current.Resources[SystemColors.WindowBrushKey] = dark ? Brushes.Black : Brushes.White;
                Application.Current.Resources[SystemColors.WindowTextBrushKey] = dark ? Brushes.White : Brushes.Black;
            }
        }
    }
}
