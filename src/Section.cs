/*
 * Groups, for one tab, the WPF controls, function-name lists and dictionaries the window works
 * with, and loads the tooltips for that tab's functions. MakeToolTipList reads the current
 * language's tooltip.json into a list of key/value pairs, and ListToDict then turns that list into
 * ToolTipDict, so MakeToolTipList must run first. Before that call, ListStringFunctionNamesOnly
 * and ListStringFunctionNamesThatNeedOwnToolTip must already be filled. The small classes at the
 * end have no members.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Controls;
using Newtonsoft.Json;

namespace SophiaScriptWrapper
{
    /// <summary>
    /// The functions, controls and tooltips of one tab.
    /// </summary>
    public class Section
    {
        public List<ComboBox> ComboBoxes;
        public List<Label> Labels;
        public Dictionary<string, string> LabelToolTipDict;
        public List<CheckBox> CheckBoxes;
        public Dictionary<string, List<CheckBox>> DictStringListChk;
        public Dictionary<string, List<string>> SDictStringListString;
        public Dictionary<string, List<ComboBox>> DictStringListCmbDOH;
        public Dictionary<string, List<string>> SelectDictStringListCmbDOH;
        public Dictionary<string, List<CheckBox>> DictStringListChk2PESC;
        public Dictionary<string, List<string>> SelectDictStringListString2PESC;
        public List<string> AllFunctionsList;
        public List<string> CommentedUnselectedList;
        public List<string> UncommentedSelectedList;

        public Dictionary<string, List<string>> SelectDictStringListStringSA;
        public Dictionary<string, string> SelectDictStringStringUF;
        public List<string> ListStringSpecialFunctions;
        public List<Cmbs> ListCmbsUF;
        public List<Tboxtboxtbox> ListTboxtboxtboxSA;
        public List<Cmbcmbcmb> ListCmbcmbcmbDOH;
        public List<Cmbtag> ListCmbtagSF;
        public List<Cmbchk> ListCmbchkPESC;

        public List<string> ListStringFunctionNamesOnly;
        public List<string> ListStringFunctionNamesThatNeedOwnToolTip;

        public Dictionary<string, bool> DictStringBooleanSpecialFunctions;
        public List<CmbRequired> ListCmbRequiredIA;
        public List<Cmbchkalter> ListCmbchkalterODAU;
        public List<Chkchkalter> ListChkchkalterUWPFAU;

        public List<KeyValuePair<string, string>> ToolTipList;
        public Dictionary<string, string> ToolTipDict;

        /// <summary>
        /// Keeps the tooltips of the current language that belong to this section's functions: a
        /// function with its own tooltip by its bare name, any other by its tags ("Name Arg").
        /// </summary>
        public void MakeToolTipList()
        {
            ToolTipList = new List<KeyValuePair<string, string>>();
            // The path is built from the executable's folder, then Localizations, then the current
            // language's Folder, so File.ReadAllText throws if that language has no tooltip.json.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Localizations", MainWindow.currentSSWLanguage.Folder, "tooltip.json");
            Dictionary<string, string> toolTips = JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path));
            foreach (string functionName in ListStringFunctionNamesOnly)
            {
                bool ownToolTip = ListStringFunctionNamesThatNeedOwnToolTip.Contains(functionName);
                foreach (KeyValuePair<string, string> toolTip in toolTips)
                {
                    // Take a function Foo without its own tooltip: the keys "Foo Enable" and "Foo
                    // Disable" match, but "FooBar x" and a bare "Foo" do not. If Foo has its own
                    // tooltip, only the exact key "Foo" matches. A key can match more than one
                    // listed name, as "A B C" does for both "A" and "A B", and is then added once
                    // for each match.
                    if (ownToolTip ? toolTip.Key == functionName : toolTip.Key.StartsWith(functionName + " "))
                    {
                        ToolTipList.Add(toolTip);
                    }
                }
            }
        }

        public void ListToDict()
        {
            ToolTipDict = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> toolTip in ToolTipList)
            {
                // Assigning through the indexer instead of calling Add means a key that appears
                // more than once in ToolTipList keeps its last value rather than throwing.
                ToolTipDict[toolTip.Key] = toolTip.Value;
            }
        }
    }

    public class Cmbs
    {
    }

    public class Tboxtboxtbox
    {
    }

    public class Cmbcmbcmb
    {
    }

    public class Cmbtag
    {
    }

    public class Cmbchk
    {
    }

    public class CmbRequired
    {
    }

    public class Cmbchkalter
    {
    }

    public class Chkchkalter
    {
    }
}
