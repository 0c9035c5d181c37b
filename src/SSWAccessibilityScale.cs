using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SophiaScriptWrapper
{
    public class SSWAccessibilityScale
    {
        public string Code { get; set; }
        public string Header { get; set; }
        public string HeightAdjustInPixels { get; set; }

        public SSWAccessibilityScale()
        {
        }

        public SSWAccessibilityScale(string code, string header, string heightAdjustInPixels)
        {
            Code = code;
            Header = header;
            HeightAdjustInPixels = heightAdjustInPixels;
        }

        /// <summary>
        /// Makes this scale the window's current one: the window's content and every tooltip are
        /// scaled to Header percent, and HeightAdjustInPixels is kept free below the content.
        /// </summary>
        public void AccessibilityScaleFunction(object sender, RoutedEventArgs e)
        {
            MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;
            mainWindow.currentSSWAccessibilityScale = this;
            double scale = double.Parse(Header) / 100;
            ScaleTransform scaleTransform = new ScaleTransform(scale, scale);
            mainWindow.dockPanelRoot.LayoutTransform = scaleTransform;
            mainWindow.dockPanelRoot.Margin = new Thickness(0, 0, 0, double.Parse(HeightAdjustInPixels));
            // Tooltips open in popups of their own, outside the window's transform.
            foreach (ToolTip toolTip in mainWindow.listAllToolTips)
            {
                toolTip.LayoutTransform = scaleTransform;
            }
        }
    }
}
