/*
 * Builds each tab's rows of controls from a JSON config chosen by data version and Windows
 * version, and reads the Windows app theme from the registry. CreateAllTabsRefresh empties every
 * tab panel, gives each section fresh collections, and then runs fixed steps in order: collect
 * "function arg" tags, collect bare names and tooltip names, mark special functions, and add a row
 * of controls per function. The sections, their names and their panels sit in three lists matched
 * by index, so a section, its name and its panel must share a position. The config file is read
 * and parsed once by each of the two collecting steps.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SophiaScriptWrapper
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Section names at the same index as their Section in listSections; FindSection maps a
        /// config entry to its section through this list.
        /// </summary>
        private List<string> listStringSectionsNames;
        /// <summary>
        /// One panel per tab, at the same index as its section and section name.
        /// </summary>
        private List<StackPanel> listStackPanels;
        public static List<Section> listSections;

        public static string windowsOSVersion;

        #region reload controlitems 
        /// <summary>
        /// The collections are reset before any fill step because every fill step only adds, so
        /// without the reset a second refresh would repeat each tag, name and row.
        /// </summary>
        private void CreateAllTabsRefresh(string dataVersion, string winVer)
        {
            // Removes the old rows from the window; the old controls stay out of the sections only
            // because every section list is replaced just below.
            ClearStackPanels();

            foreach (Section currSection in listSections)
            {
                currSection.ComboBoxes = new List<ComboBox>();
                currSection.Labels = new List<Label>();
                currSection.LabelToolTipDict = new Dictionary<string, string>();
                currSection.CheckBoxes = new List<CheckBox>();
                currSection.DictStringListChk = new Dictionary<string, List<CheckBox>>();
                currSection.SDictStringListString = new Dictionary<string, List<string>>();
                currSection.DictStringListCmbDOH = new Dictionary<string, List<ComboBox>>();
                currSection.SelectDictStringListCmbDOH = new Dictionary<string, List<string>>();
                currSection.DictStringListChk2PESC = new Dictionary<string, List<CheckBox>>();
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
            // Step order matters: the multi-arg map filled here and the names filled next are both
            // read by the special-function step, and all three results are read when the controls
            // are built.
            GetAllFunctionNamesWithTags(dataVersion, winVer);
            GetAllFunctionNamesOnlyIntoSections_FillGlobalListStringVariableAllFunctionNamesOnly_GetAllFunctionsThatNeedOwnToolTip(dataVersion, winVer); // fill allFunctionNames Variable
            ClearListStringsSpecialFunctions_CreateDictStringBooleanSpecialFunctions_CreateListStringSpecialFunctions();
            AddControlsToAllTabs();
        }

        private void ClearStackPanels()
        {
            foreach (StackPanel stackPanel in listStackPanels)
            {
                stackPanel.Children.Clear();
            }
        }

        /// <summary>
        /// Reads Config/&lt;dataVersion&gt;_&lt;winVer&gt;.json: one entry a function, with its section, its
        /// kind of control ("cmb" or "chk") and its args.
        /// </summary>
        private JArray ReadFunctions(string dataVersion, string winVer)
        {
            return JArray.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", dataVersion + "_" + winVer + ".json")));
        }

        private Section FindSection(JToken function)
        {
            // A Section value that is not in listStringSectionsNames gives an index of -1, and
            // indexing the list with -1 throws, so every entry must name a known section.
            return listSections[listStringSectionsNames.IndexOf((string)function["Section"])];
        }

        private void GetAllFunctionNamesWithTags(string dataVersion, string winVer)
        {
            foreach (JToken function in ReadFunctions(dataVersion, winVer))
            {
                Section section = FindSection(function);
                string functionName = (string)function["Function"];
                List<string> args = function["Args"].ToObject<List<string>>();
                foreach (string arg in args)
                {
                    // Each arg becomes a tag made of the name, a space and the arg; for example,
                    // function "F" with args ["A", "B"] adds "F A" and "F B".
                    section.AllFunctionsList.Add(functionName + " " + arg);
                }
                // A check box function with several args is special: it gets a check box per arg.
                if ((string)function["Control"] == "chk" && args.Count > 1)
                {
                    // The indexer assignment lets a repeated function name replace the earlier
                    // args instead of throwing.
                    section.SDictStringListString[functionName] = args;
                }
            }
        }

        private void GetAllFunctionNamesOnlyIntoSections_FillGlobalListStringVariableAllFunctionNamesOnly_GetAllFunctionsThatNeedOwnToolTip(string dataVersion, string winVer)
        {
            foreach (JToken function in ReadFunctions(dataVersion, winVer))
            {
                Section section = FindSection(function);
                string functionName = (string)function["Function"];
                // Names are added in file order, which is the order of the rows on the tab; a
                // repeated entry adds the name again and so gives a second row.
                section.ListStringFunctionNamesOnly.Add(functionName);
                // A single check box has its tooltip under the bare function name.
                if ((string)function["Control"] == "chk" && ((JArray)function["Args"]).Count == 1)
                {
                    section.ListStringFunctionNamesThatNeedOwnToolTip.Add(functionName);
                }
            }
        }

        private void ClearListStringsSpecialFunctions_CreateDictStringBooleanSpecialFunctions_CreateListStringSpecialFunctions()
        {
            foreach (Section section in listSections)
            {
                section.ListStringSpecialFunctions.Clear();
                foreach (string functionName in section.ListStringFunctionNamesOnly)
                {
                    // A function is special exactly when the first step stored its args, that is,
                    // a "chk" function with more than one arg; the indexer overwrites any earlier
                    // value.
                    section.DictStringBooleanSpecialFunctions[functionName] = section.SDictStringListString.ContainsKey(functionName);
                    if (section.DictStringBooleanSpecialFunctions[functionName])
                    {
                        section.ListStringSpecialFunctions.Add(functionName);
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Returns "dark" or "light" for the current user's app theme.
        /// </summary>
        private string ReturnLightDarkTheme()
        {
            string lightDarkTheme = "light";

            // A missing AppsUseLightTheme value or Personalize key yields 2, so only a stored 0 gives
            // "dark"; 1, 2 or any other number keeps "light".
            int appsUseLightTheme = (int)(Registry.GetValue("HKEY_CURRENT_USER\\Software\\Microsoft\\Windows\\CurrentVersion\\Themes\\Personalize", "AppsUseLightTheme", 2) ?? 2); // The default value is "2" because it's invalid value here on purpouse
            if (appsUseLightTheme == 0)
            {
                lightDarkTheme = "dark";
            }

            return lightDarkTheme;
        }
        #region create Tabs
        private void AddControlsToAllTabs()
        {
            // Relies on the index match of the three lists; if listSections had more items than
            // either other list, the indexing would throw.
            for (int i = 0; i < listSections.Count; i++)
            {
                AddControlsToTab(listSections[i], listStringSectionsNames[i], listStackPanels[i]);
            }
        }

        /// <summary>
        /// Adds a row per function of the section: a label with its name, then a check box per arg
        /// (special function), one check box (own tooltip) or a combo box that starts at Skip.
        /// </summary>
        private void AddControlsToTab(Section section, string sectionName, StackPanel stackPanel)
        {
            // The "Context menu" tab has its own label width; the widths are strings from the
            // current language and are parsed with the current culture.
            double labelWidth = double.Parse(sectionName == "Context menu" ? currentSSWLanguage.WidthLabelContextTabInPixels : currentSSWLanguage.WidthLabelInPixels);
            string comboBoxWidth = currentSSWLanguage.WidthComboBoxInPixels;
            // Only the "System" and "Start menu" tabs replace the default combo box width.
            if (sectionName == "System")
            {
                comboBoxWidth = currentSSWLanguage.WidthComboBoxSystemTabInPixels;
            }
            else if (sectionName == "Start menu")
            {
                comboBoxWidth = currentSSWLanguage.WidthComboBoxStartMenuTabInPixels;
            }

            foreach (string functionName in section.ListStringFunctionNamesOnly)
            {
                StackPanel row = new StackPanel { Orientation = Orientation.Horizontal };
                Label label = new Label { Content = functionName, Width = labelWidth };
                section.Labels.Add(label);
                row.Children.Add(label);
                // Special functions are tested first, so a multi-arg "chk" function gets one check
                // box per arg and never reaches the single check box case.
                if (section.DictStringBooleanSpecialFunctions[functionName])
                {
                    section.DictStringListChk[functionName] = new List<CheckBox>();
                    foreach (string arg in section.SDictStringListString[functionName])
                    {
                        // The Tag holds the full "name arg" string, the same form as the entries
                        // in AllFunctionsList.
                        CheckBox checkBox = new CheckBox { Content = arg, Tag = functionName + " " + arg };
                        section.DictStringListChk[functionName].Add(checkBox);
                        row.Children.Add(checkBox);
                    }
                }
                else if (section.ListStringFunctionNamesThatNeedOwnToolTip.Contains(functionName))
                {
                    // The single check box's Tag is the first tag beginning with the name and a
                    // space, which is its one arg's tag; Find returns null when no tag matches.
                    CheckBox checkBox = new CheckBox { Tag = section.AllFunctionsList.Find(tag => tag.StartsWith(functionName + " ")) };
                    section.CheckBoxes.Add(checkBox);
                    row.Children.Add(checkBox);
                }
                else
                {
                    // Every remaining function, whatever its control kind, gets a combo box: first
                    // a Skip item, then one item per matching tag. A function with no args gets
                    // only the Skip item.
                    ComboBox comboBox = new ComboBox { Width = double.Parse(comboBoxWidth) };
                    comboBox.Items.Add(new ComboBoxItem { Content = sSkip, Tag = sSkip });
                    foreach (string tag in section.AllFunctionsList)
                    {
                        // The trailing space keeps a name from matching a longer one; for example,
                        // "Foo" does not take "FooBar x". The shown text drops the name and the
                        // space, so "F A" appears as "A".
                        if (tag.StartsWith(functionName + " "))
                        {
                            comboBox.Items.Add(new ComboBoxItem { Content = tag.Substring(functionName.Length + 1), Tag = tag });
                        }
                    }
                    // Index 0 is the Skip item, so every combo box starts at Skip.
                    comboBox.SelectedIndex = 0;
                    section.ComboBoxes.Add(comboBox);
                    row.Children.Add(comboBox);
                }
                stackPanel.Children.Add(row);
            }
        }
        #endregion
    }
}
