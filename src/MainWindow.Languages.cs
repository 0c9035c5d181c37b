/*
 * Builds the language menu from parsed localization data. Each entry in arrayJSONWL is enumerated,
 * and each of its members becomes a MenuItem headed by that member's Name. Each child definition
 * of a member becomes an SSWLanguage holding a code, a folder and several pixel sizes kept as
 * strings. That object is attached as the item's Click handler and stored in listSSWLanguage, and
 * the item is added to menuLanguage. Errors are shown in a message box at the level where they
 * occur, and processing then moves on to the next entry.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SophiaScriptWrapper
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Dynamic collection of language menu groups that GetWrapperLocalizationsVariables walks.
        /// A null value makes the outer foreach throw out of the method, because that loop sits
        /// outside every try.
        /// </summary>
        private dynamic arrayJSONWL;
        /// <summary>
        /// Receives one SSWLanguage per processed definition. If it is null, the Add call throws,
        /// and the middle catch reports that member.
        /// </summary>
        private List<SSWLanguage> listSSWLanguage;

        /// <summary>
        /// Three nested try blocks let a bad group, member or definition be reported without
        /// stopping the rest of the menu from loading.
        /// </summary>
        private void GetWrapperLocalizationsVariables()
        {
            foreach (dynamic languageMenu in arrayJSONWL)
            {
                try
                {
                    foreach (dynamic variable in languageMenu)
                    {
                        try
                        {
                            // One MenuItem per member, whatever number of definitions the member
                            // holds.
                            MenuItem menuItem = new MenuItem();
                            menuItem.Header = variable.Name;

                            // Declared once per member. If a later definition fails, the object
                            // built for the preceding definition stays in place and is attached
                            // and added again.
                            SSWLanguage sSWLanguage = new SSWLanguage();
                            foreach (var lang in variable)
                            {
                                try
                                {
                                    string code = "";
                                    // Any missing field falls back to an empty string. For
                                    // example, a definition with Code but no Folder yields code
                                    // set to Code's value and folder set to "".
                                    if (lang.Code != null)
                                    {
                                        code = lang.Code;
                                    }

                                    string folder = "";
                                    if (lang.Folder != null)
                                    {
                                        folder = lang.Folder;
                                    }

                                    string widthOfWrapperInPixels = "";
                                    if (lang.WidthOfWrapperInPixels != null)
                                    {
                                        widthOfWrapperInPixels = lang.WidthOfWrapperInPixels;
                                    }

                                    string heightOfWrapperInPixels = "";
                                    if (lang.HeightOfWrapperInPixels != null)
                                    {
                                        heightOfWrapperInPixels = lang.HeightOfWrapperInPixels;
                                    }

                                    string widthLabelInPixels = "";
                                    if (lang.WidthLabelInPixels != null)
                                    {
                                        widthLabelInPixels = lang.WidthLabelInPixels;
                                    }

                                    string widthLabelContextTabInPixels = "";
                                    if (lang.WidthLabelContextTabInPixels != null)
                                    {
                                        widthLabelContextTabInPixels = lang.WidthLabelContextTabInPixels;
                                    }

                                    string widthComboBoxInPixels = "";
                                    if (lang.WidthComboBoxInPixels != null)
                                    {
                                        widthComboBoxInPixels = lang.WidthComboBoxInPixels;
                                    }

                                    string widthComboBoxSystemTabInPixels = "";
                                    if (lang.WidthComboBoxSystemTabInPixels != null)
                                    {
                                        widthComboBoxSystemTabInPixels = lang.WidthComboBoxSystemTabInPixels;
                                    }

                                    string widthComboBoxStartMenuTabInPixels = "";
                                    if (lang.WidthComboBoxStartMenuTabInPixels != null)
                                    {
                                        widthComboBoxStartMenuTabInPixels = lang.WidthComboBoxStartMenuTabInPixels;
                                    }

                                    // Arguments follow the constructor's order: code, folder,
                                    // wrapper width and height, then the label and combo box
                                    // widths.
                                    sSWLanguage = new SSWLanguage(code, folder, widthOfWrapperInPixels, heightOfWrapperInPixels, widthLabelInPixels, widthLabelContextTabInPixels, widthComboBoxInPixels, widthComboBoxSystemTabInPixels, widthComboBoxStartMenuTabInPixels);
                                } catch (Exception ex)
                                {
                                    // The definition's own text is shown with the exception
                                    // message. Execution then continues to the handler and list
                                    // steps below.
                                    ModernWpf.MessageBox.Show("Error: " + lang.ToString() + " : " + ex.Message);
                                }
                                // sSWLanguage starts as a default SSWLanguage, so the handler
                                // and the list always receive an object, even when reading the
                                // definition throws.
                                menuItem.Click += sSWLanguage.LanguageFunction;
                                // The list and the menu grow in step, since each successful Add is
                                // followed by a menu insertion for the same definition.
                                listSSWLanguage.Add(sSWLanguage);
                                this.menuLanguage.Items.Add(menuItem);
                            }
                        } catch (Exception ex)
                        {
                            // Catches failures from building the item or wiring it, including the
                            // Add calls that sit outside the innermost try.
                            ModernWpf.MessageBox.Show("Error: " + variable.ToString() + " : " + ex.Message);
                        }
                    }
                } catch (Exception ex)
                {
                    // Reports a whole group whose members cannot be enumerated, then continues
                    // with the next group.
                    ModernWpf.MessageBox.Show("Error: " + languageMenu.ToString() + " : " + ex.Message);
                }
            }
        }
    }
}
