using Microsoft.Win32;
using ModernWpf;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace SophiaScriptWrapper
{
    public partial class MainWindow : Window
    {
        private dynamic arrayJSONWAS;
        private List<MenuItem> listMenuItemAS;
        private List<SSWAccessibilityScale> listSSWAccessibilityScale;
        public SSWAccessibilityScale currentSSWAccessibilityScale;
        public static SSWLanguage currentSSWLanguage;
        private string OSLanguage;
        private string sScale;
        private string sScaleUp;
        private string sScaleDown;
        private string sSkip;

        public MainWindow()
        {
            InitializeComponent();
            ThemeManager.Current.ApplicationTheme = ReturnLightDarkTheme() == "dark" ? ApplicationTheme.Dark : ApplicationTheme.Light;

            // Environment.OSVersion reports Windows 8 to programs without a manifest, so the build
            // number is read from the registry.
            int currentBuild = Convert.ToInt32(Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion", "CurrentBuild", "0"));
            windowsOSVersion = currentBuild >= 22000 ? "Windows_11" : "Windows_10";

            listStringSectionsNames = new List<string> { "Privacy & Telemetry", "System", "Start menu", "Context menu" };
            listStackPanels = new List<StackPanel> { stackPanelPrivacyTelemetry, stackPanelSystem, stackPanelStartMenu, stackPanelContextMenu };
            listSections = new List<Section> { new Section(), new Section(), new Section(), new Section() };
            listSSWLanguage = new List<SSWLanguage>();
            listSSWAccessibilityScale = new List<SSWAccessibilityScale>();
            listAllToolTips = new List<ToolTip>();

            string configFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");
            arrayJSONWL = JArray.Parse(File.ReadAllText(Path.Combine(configFolder, "wrapper_localizations.json")));
            arrayJSONWAS = JArray.Parse(File.ReadAllText(Path.Combine(configFolder, "wrapper_accessibility_scales.json")));

            GetWrapperLocalizationsVariables();
            GetLanguageTwoCharacterOfCurrentOperatingSystem();
            currentSSWLanguage = listSSWLanguage.Find(language => language.Code == OSLanguage) ?? listSSWLanguage.Find(language => language.Code == "en");
            SetupWrapperAccessibilityScaleListAndMenu();
            RefreshLanguage(currentSSWLanguage);
        }

        /// <summary>
        /// Makes the given language current and rebuilds the window's size, menus, tabs and
        /// tooltips in it, at a scale of 100.
        /// </summary>
        public void RefreshLanguage(SSWLanguage language)
        {
            currentSSWLanguage = language;
            if (!string.IsNullOrEmpty(language.WidthOfWrapperInPixels))
            {
                Width = double.Parse(language.WidthOfWrapperInPixels);
            }
            if (!string.IsNullOrEmpty(language.HeightOfWrapperInPixels))
            {
                Height = double.Parse(language.HeightOfWrapperInPixels);
            }
            GetLanguageAndSetCurrentSSWAccessibilityScaleTo100();
            SetupWrapperAccessibilityScaleMakeMenu();
            CreateAllTabsRefresh("default", windowsOSVersion);
            listAllToolTips.Clear();
            MakeToolTipListAllSections();
            MakeToolTipDictAllSections();
            AddToolTipToControls();
            if (currentSSWAccessibilityScale != null)
            {
                currentSSWAccessibilityScale.AccessibilityScaleFunction(this, null);
            }
        }

        private void GetLanguageTwoCharacterOfCurrentOperatingSystem()
        {
            OSLanguage = CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;
        }

        private void GetLanguageAndSetCurrentSSWAccessibilityScaleTo100()
        {
            JObject ui = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Localizations", currentSSWLanguage.Folder, "ui.json")));
            sScale = (string)ui["Scale"];
            sScaleUp = (string)ui["ScaleUp"];
            sScaleDown = (string)ui["ScaleDown"];
            sSkip = (string)ui["Skip"];
            SetCurrentSSWAccessibilityScaleTo100();
        }

        public void SetupWrapperAccessibilityScaleListAndMenu()
        {
            // The menu, its item list and the scale list are cleared first, so calling this again
            // replaces the entries instead of adding duplicates.
            menuAccessibility.Items.Clear();
            listMenuItemAS = new List<MenuItem>();
            listSSWAccessibilityScale.Clear();
            foreach (var item in arrayJSONWAS)
            {
                try
                {
                    foreach (var item2 in item)
                    {
                        try
                        {
                            foreach (var item3 in item2)
                            {
                                foreach (var item4 in item3)
                                {
                                    // One scale entry is added for each item4. If every inner step
                                    // fails, or item4 has no children, the default instance is
                                    // added.
                                    SSWAccessibilityScale sSWAccessibilityScale = new SSWAccessibilityScale();
                                    foreach (var item5 in item4)
                                    {
                                        try
                                        {
                                            string text = "";
                                            string text2 = "";
                                            string text3 = "";
                                            // The language code comes from the property name at
                                            // the second level, trimmed.
                                            text = item2.Name.ToString().Trim();
                                            if (item4.Name != null)
                                            {
                                                text2 = item4.Name;
                                            }
                                            if (item5.HeightAdjustInPixels != null)
                                            {
                                                text3 = item5.HeightAdjustInPixels;
                                            }
                                            // Each pass through item5 replaces the entry, so only
                                            // the last item5 that succeeds is kept.
                                            sSWAccessibilityScale = new SSWAccessibilityScale(text, text2, text3);
                                        }
                                        catch (Exception ex)
                                        {
                                            // A bad inner record is reported and skipped, and the
                                            // loop carries on with the next one.
                                            ModernWpf.MessageBox.Show("Error: " + item3.ToString() + " : " + ex.Message.ToString());
                                        }
                                    }
                                    listSSWAccessibilityScale.Add(sSWAccessibilityScale);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ModernWpf.MessageBox.Show("Error: " + item2.ToString() + " : " + ex.Message.ToString());
                        }
                    }
                }
                catch (Exception ex)
                {
                    ModernWpf.MessageBox.Show("Error: " + item.ToString() + " : " + ex.Message.ToString());
                }
            }
            // The language is read and the current scale is set to 100 before the menu is built,
            // so the labels use the chosen language.
            GetLanguageAndSetCurrentSSWAccessibilityScaleTo100();
            SetupWrapperAccessibilityScaleMakeMenu();
        }

        public void SetupWrapperAccessibilityScaleMakeMenu()
        {
            menuAccessibility.Items.Clear();
            listMenuItemAS = new List<MenuItem>();
            GetLanguageTwoCharacterOfCurrentOperatingSystem();
            foreach (SSWAccessibilityScale item in listSSWAccessibilityScale)
            {
                // An entry is shown when its code matches the system language after trimming both
                // sides.
                if (OSLanguage.Trim() == item.Code.ToString().Trim())
                {
                    MenuItem menuItem = new MenuItem();
                    string text = "";
                    // The header must parse as an integer, or int.Parse throws. Below 100 it is
                    // labelled as a scale down, exactly 100 as normal, and above 100 as a scale
                    // up. For example, "125" becomes sScaleUp followed by " 125%".
                    if (int.Parse(item.Header.ToString()) < 100)
                    {
                        text = text + sScaleDown + " " + item.Header.ToString() + "%";
                    }
                    else if (int.Parse(item.Header.ToString()) == 100)
                    {
                        text = text + sScale + " " + item.Header.ToString() + "%";
                    }
                    else
                    {
                        text = text + sScaleUp + " " + item.Header.ToString() + "%";
                    }
                    menuItem.Header = text;
                    menuItem.DataContext = item;
                    // The clicked item's DataContext is its scale entry, so the handler can read
                    // the chosen entry from it.
                    menuItem.Click += item.AccessibilityScaleFunction;
                    menuAccessibility.Items.Add(menuItem);
                    listMenuItemAS.Add(menuItem);
                }
                else
                {
                    // Any entry whose code differs from the system language is still shown when
                    // its code is "en", so English entries appear next to entries in the system
                    // language.
                    if (!("en" == item.Code.ToString().Trim()))
                    {
                        continue;
                    }
                    MenuItem menuItem2 = new MenuItem();
                    string text2 = "";
                    if (int.Parse(item.Header.ToString()) < 100)
                    {
                        text2 = text2 + sScaleDown + " " + item.Header.ToString() + "%";
                    }
                    else if (int.Parse(item.Header.ToString()) == 100)
                    {
                        text2 = text2 + sScale + " " + item.Header.ToString() + "%";
                    }
                    else
                    {
                        text2 = text2 + sScaleUp + " " + item.Header.ToString() + "%";
                    }
                    menuItem2.Header = text2;
                    menuItem2.DataContext = item;
                    menuItem2.Click += item.AccessibilityScaleFunction;
                    menuAccessibility.Items.Add(menuItem2);
                    listMenuItemAS.Add(menuItem2);
                }
            }
        }
    }
}
