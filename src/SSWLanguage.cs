/*
 * Describes one interface language as a set of strings: a code, the folder of its localization
 * files, and pixel sizes for the wrapper window and its labels and combo boxes. LanguageFunction
 * has the signature of a WPF routed event handler and passes the whole object to the main window's
 * RefreshLanguage.
 */
using System.Windows;

namespace SophiaScriptWrapper
{
    public class SSWLanguage
    {
        public string Code { get; set; }
        /// <summary>
        /// Subfolder under Localizations that holds this language's files. Section.MakeToolTipList
        /// reads tooltip.json from the Folder of whichever language MainWindow.currentSSWLanguage
        /// holds.
        /// </summary>
        public string Folder { get; set; }
        /// <summary>
        /// The sizes are stored as text, so code that uses them has to parse them into numbers
        /// first.
        /// </summary>
        public string WidthOfWrapperInPixels { get; set; }
        public string HeightOfWrapperInPixels { get; set; }
        public string WidthLabelInPixels { get; set; }
        public string WidthLabelContextTabInPixels { get; set; }
        public string WidthComboBoxInPixels { get; set; }
        public string WidthComboBoxSystemTabInPixels { get; set; }
        public string WidthComboBoxStartMenuTabInPixels { get; set; }

        public SSWLanguage()
        {
        }

        public SSWLanguage(string code, string folder, string widthOfWrapperInPixels, string heightOfWrapperInPixels, string widthLabelInPixels, string widthLabelContextTabInPixels, string widthComboBoxInPixels, string widthComboBoxSystemTabInPixels, string widthComboBoxStartMenuTabInPixels)
        {
            Code = code;
            Folder = folder;
            WidthOfWrapperInPixels = widthOfWrapperInPixels;
            HeightOfWrapperInPixels = heightOfWrapperInPixels;
            WidthLabelInPixels = widthLabelInPixels;
            WidthLabelContextTabInPixels = widthLabelContextTabInPixels;
            WidthComboBoxInPixels = widthComboBoxInPixels;
            WidthComboBoxSystemTabInPixels = widthComboBoxSystemTabInPixels;
            WidthComboBoxStartMenuTabInPixels = widthComboBoxStartMenuTabInPixels;
        }

        /// <summary>
        /// Makes this language the window's current one and rebuilds the window in it.
        /// </summary>
        public void LanguageFunction(object sender, RoutedEventArgs e)
        {
            ((MainWindow)Application.Current.MainWindow).RefreshLanguage(this);
        }
    }
}
