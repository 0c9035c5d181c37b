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
        private dynamic arrayJSONWL;
        private List<SSWLanguage> listSSWLanguage;

        private void GetWrapperLocalizationsVariables()
        {
            foreach (dynamic languageMenu in arrayJSONWL)
            {
                try
                {
                    // Each property of a language object becomes one menu entry, with the property
                    // name as its header.
                    foreach (dynamic variable in languageMenu)
                    {
                        try
                        {
                            MenuItem Mi = new MenuItem();
                            Mi.Header = variable.Name;

                            SSWLanguage Q = new SSWLanguage();
                            // Enumerating a Newtonsoft JProperty yields its single value, so this
                            // body runs once for each property and lang is the definition object.
                            foreach (var lang in variable)
                            {
                                try
                                {
                                    // With dynamic access, a field missing from the JSON reads as
                                    // null, so each value falls back to an empty string.
                                    string WindowTitle = "";
                                    if (lang.Code != null)
                                    {
                                        WindowTitle = lang.Code;
                                    }

                                    string LocalizationsFolder = "";
                                    if (lang.Folder != null)
                                    {
                                        LocalizationsFolder = lang.Folder;
                                    }

                                    string WindowContent = "";
                                    if (lang.WidthOfWrapperInPixels != null)
                                    {
                                        WindowContent = lang.WidthOfWrapperInPixels;
                                    }

                                    string WindowFooter = "";
                                    if (lang.HeightOfWrapperInPixels != null)
                                    {
                                        WindowFooter = lang.HeightOfWrapperInPixels;
                                    }

                                    string WindowNotify = "";
                                    if (lang.WidthLabelInPixels != null)
                                    {
                                        WindowNotify = lang.WidthLabelInPixels;
                                    }

                                    string ContextPanel1 = "";
                                    if (lang.WidthLabelContextTabInPixels != null)
                                    {
                                        ContextPanel1 = lang.WidthLabelContextTabInPixels;
                                    }

                                    string ContextPanel2 = "";
                                    if (lang.WidthComboBoxInPixels != null)
                                    {
                                        ContextPanel2 = lang.WidthComboBoxInPixels;
                                    }

                                    string SystemPanel1 = "";
                                    if (lang.WidthComboBoxSystemTabInPixels != null)
                                    {
                                        SystemPanel1 = lang.WidthComboBoxSystemTabInPixels;
                                    }

                                    string SMenuPanel1 = "";
                                    if (lang.WidthComboBoxStartMenuTabInPixels != null)
                                    {
                                        SMenuPanel1 = lang.WidthComboBoxStartMenuTabInPixels;
                                    }

                                    // Layout sizes are kept as strings, exactly as the JSON gives
                                    // them.
                                    Q = new SSWLanguage(WindowTitle, LocalizationsFolder, WindowContent, WindowFooter, WindowNotify, ContextPanel1, ContextPanel2, SystemPanel1, SMenuPanel1);
                                } catch (Exception ex)
                                {
                                    // A failing definition is reported, and the remaining
                                    // definitions are still read. The outer handlers report
                                    // failures at property and object level in the same way.
                                    ModernWpf.MessageBox.Show("Error: " + lang.ToString() + " : " + ex.Message.ToString());
                                }
                                // Q starts as a default SSWLanguage, so the handler and the list
                                // always receive an object, even when reading the definition
                                // throws.
                                Mi.Click += Q.LanguageFunction;
                                // The list and the menu are filled in the same step, so their
                                // entries stay in the same order.
                                listSSWLanguage.Add(Q);
                                this.menuLanguage.Items.Add(Mi);
                            }
                        } catch (Exception ex)
                        {
                            ModernWpf.MessageBox.Show("Error: " + variable.ToString() + " : " + ex.Message.ToString());
                        }
                    }
                } catch (Exception ex)
                {
                    ModernWpf.MessageBox.Show("Error: " + languageMenu.ToString() + " : " + ex.Message.ToString());
                }
            }
        }
    }
}
