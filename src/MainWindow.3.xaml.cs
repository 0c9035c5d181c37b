using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using Newtonsoft.Json;
using DCheckBox = System.Windows.Controls.CheckBox;
using DComboBox = System.Windows.Controls.ComboBox;
using DLabel = System.Windows.Controls.Label;

namespace SophiaScriptWrapper
{
    public partial class MainWindow : Window
    {
        private List<string> listStringSectionsNames;
        private List<StackPanel> listStackPanels;
        public static List<Section> listSections;

        public static string windowsOSVersion;

        #region reload controlitems 
        /// <summary>
        /// Rebuilds every tab from scratch for the given data and Windows version.
        /// </summary>
        private void CreateAllTabsRefresh(string dataVersion, string winVer)
        {
            ClearStackPanels();

            // Every per-section collection starts empty again, so the refill below does not add to
            // controls and names from the previous build.
            foreach (Section currSection in listSections)
            {
                currSection.ComboBoxes = new List<DComboBox>();
                currSection.Labels = new List<DLabel>();
                currSection.LabelToolTipDict = new Dictionary<string, string>();
                currSection.CheckBoxes = new List<DCheckBox>();
                currSection.DictStringListChk = new Dictionary<string, List<DCheckBox>>();
                currSection.SDictStringListString = new Dictionary<string, List<string>>();
                currSection.DictStringListCmbDOH = new Dictionary<string, List<DComboBox>>();
                currSection.SelectDictStringListCmbDOH = new Dictionary<string, List<string>>();
                currSection.DictStringListChk2PESC = new Dictionary<string, List<DCheckBox>>();
                currSection.SelectDictStringListString2PESC = new Dictionary<string, List<string>>();
                currSection.AllFunctionsList = new List<string>();
                currSection.CommentedUnselectedList = new List<string>();
                currSection.UncommentedSelectedList = new List<string>();

                currSection.SelectDictStringListStringSA = new Dictionary<string, List<string>>();
                currSection.SelectDictStringStringUF = new Dictionary<string, string>();
                currSection.ListStringSpecialFunctions = new List<string>();
                currSection.ListCmbsUF = new List<Cmbs>();
                currSection.ListTboxtboxtboxSA = new List<Tboxtboxtbox>();
                currSection.ListCmbcmbcmbDOH = new List<Cmbcmbcmb>();
                currSection.ListCmbtagSF = new List<Cmbtag>();
                currSection.ListCmbchkPESC = new List<Cmbchk>();

                currSection.ListStringFunctionNamesOnly = new List<string>();
                currSection.ListStringFunctionNamesThatNeedOwnToolTip = new List<string>();

                currSection.DictStringBooleanSpecialFunctions = new Dictionary<string, bool>();
                currSection.ListCmbRequiredIA = new List<CmbRequired>();
                currSection.ListCmbchkalterODAU = new List<Cmbchkalter>();
                currSection.ListChkchkalterUWPFAU = new List<Chkchkalter>();
            }
            GetAllFunctionNamesWithTags(dataVersion, winVer);
            GetAllFunctionNamesOnlyIntoSections_FillGlobalListStringVariableAllFunctionNamesOnly_GetAllFunctionsThatNeedOwnToolTip("default", windowsOSVersion); // fill allFunctionNames Variable
            ClearListStringsSpecialFunctions_CreateDictStringBooleanSpecialFunctions_CreateListStringSpecialFunctions();
            // Runs last because it reads the collections filled by the three steps above.
            AddControlsToAllTabs();
        }
        #endregion
        /// <summary>
        /// Returns "light" or "dark" for the current user's app theme.
        /// </summary>
        private string ReturnLightDarkTheme()
        {
            string lightDarkTheme = "light";

            // A missing AppsUseLightTheme value yields 2, so only a stored 0 gives "dark"; 1, 2 or
            // any other number keeps "light".
            int currentUser = (int)Registry.GetValue("HKEY_CURRENT_USER\\Software\\Microsoft\\Windows\\CurrentVersion\\Themes\\Personalize", "AppsUseLightTheme", 2); // The default value is "2" because it's invalid value here on purpouse
            if (currentUser == 0)
            {
                lightDarkTheme = "dark";
            }

            return lightDarkTheme;
        }
        #region create Tabs
        private void AddControlsToAllTabs()
        {
            // The three lists are paired by index: section i gets name i and panel i. Names and
            // panels need at least as many entries as sections, or the indexer throws.
            for (int i = 0; i < listSections.Count; i++)
            {
                AddControlsToTab(listSections[i], listStringSectionsNames[i], listStackPanels[i]);
            }
        }
        #endregion
    }
}
