/*
 * Attaches hover tooltips to the check boxes and combo box items of every section in listSections.
 * AddToolTipToControls reads each section's ToolTipDict, so whatever fills it must run first. Each
 * control's tag is looked up in that dictionary, and a match gets a new ToolTip showing "tag:
 * text". Every ToolTip created is also added to listAllToolTips.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using Newtonsoft.Json;
using ModernWpf;
using MessageBox = ModernWpf.MessageBox;

namespace SophiaScriptWrapper
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Not initialised here, so it must be assigned before AddToolTipToControls runs, because
        /// every match is appended to it.
        /// </summary>
        public List<ToolTip> listAllToolTips;

        private void MakeToolTipListAllSections()
        {
            foreach (Section section in listSections)
            {
                section.MakeToolTipList();
            }
        }
        private void MakeToolTipDictAllSections()
        {
            foreach (Section section in listSections)
            {
                section.ListToDict();
            }
        }
        private void AddToolTipToControls()
        {
            foreach (Section section in listSections)
            {
                AddToolTipCmb(section.ComboBoxes, section.ToolTipDict);
                AddToolTipChk(section.CheckBoxes, section.ToolTipDict);
                AddToolTipSChk(section.DictStringListChk, section.ToolTipDict);
            }
        }

        /// <summary>
        /// The group keys of schk are ignored; only each box's own full tag is looked up, and boxes
        /// with no match keep their existing ToolTip.
        /// </summary>
        private void AddToolTipSChk(Dictionary<string, List<CheckBox>> schk, Dictionary<string, string> dct)
        {
            foreach (var item in schk)
            {
                foreach (CheckBox checkBox in item.Value)
                {
                    if (dct.ContainsKey(checkBox.Tag.ToString()))
                    {
                        ToolTip tt = new ToolTip();
                        tt.Content = checkBox.Tag.ToString() + ": " + dct[checkBox.Tag.ToString()];
                        checkBox.ToolTip = tt;
                        listAllToolTips.Add(tt);
                    }
                }
            }
        }

        /// <summary>
        /// Every tag must contain a space, because Substring with the -1 from LastIndexOf throws.
        /// </summary>
        private void AddToolTipChk(List<CheckBox> chkList, Dictionary<string, string> dct)
        {
            foreach (CheckBox checkBox in chkList)
            {
                string sTag = checkBox.Tag.ToString();
                // Drops the last space-separated word, so "Telemetry Disable" becomes "Telemetry"
                // and is tried before the full tag.
                sTag = sTag.Substring(0, sTag.LastIndexOf(" "));
               
                if (dct.ContainsKey(sTag))
                {
                    ToolTip tt = new ToolTip();
                    tt.Content = sTag + ": " + dct[sTag];
                    checkBox.ToolTip =tt;
                    listAllToolTips.Add(tt);
                }
                else if (dct.ContainsKey(checkBox.Tag.ToString()))
                {

                    ToolTip tt = new ToolTip();
                    tt.Content = checkBox.Tag.ToString() + ": " + dct[checkBox.Tag.ToString()];
                    checkBox.ToolTip = tt;
                    listAllToolTips.Add(tt);
                }
            }
        }

        private void AddToolTipCmb(List<ComboBox> cmbList, Dictionary<string, string> dct)
        {
            foreach (ComboBox comboBox in cmbList)
            {
                foreach (ComboBoxItem item in comboBox.Items)
                {                                  
                    // Items tagged with the sSkip marker or with an empty tag never get a tooltip,
                    // even if the dictionary has that key.
                    if (item.Tag.ToString() != sSkip & item.Tag.ToString() != "")
                    {
                        if (dct.ContainsKey(item.Tag.ToString()))
                        {
                            ToolTip tt = new ToolTip();
                            tt.Content = item.Tag.ToString() + ": " + dct[item.Tag.ToString()];
                            item.ToolTip = tt;
                            listAllToolTips.Add(tt);
                        }
                    }

                }
            }
        }
    }
}
