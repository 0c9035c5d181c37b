/*
 * Sets up the main window: picks a light or dark theme, tells Windows 10 from Windows 11 by the
 * registry build number, loads the localization and accessibility-scale JSON from the Config
 * folder, chooses a language and builds the Accessibility menu. The scale list is read from the
 * parsed JSON. Menu headers are built from labels in the current language's ui.json, so those
 * labels must be loaded before each menu build. RefreshLanguage switches languages: it resizes the
 * window, reloads the labels, rebuilds the menu, tabs and tooltips, then reapplies the current
 * scale through the same handler the menu items use.
 */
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
        /// <summary>
        /// Parsed contents of wrapper_accessibility_scales.json, held as dynamic so the nested
        /// loops below can read members such as HeightAdjustInPixels by name.
        /// </summary>
        private dynamic arrayJSONWAS;
        /// <summary>
        /// Mirrors the items currently in menuAccessibility and is replaced with a new list on each
        /// menu build.
        /// </summary>
        private List<MenuItem> listMenuItemAS;
        private List<SSWAccessibilityScale> listSSWAccessibilityScale;
        public SSWAccessibilityScale currentSSWAccessibilityScale;
        /// <summary>
        /// Static, so the selected language is shared by every instance of the window.
        /// </summary>
        public static SSWLanguage currentSSWLanguage;
        /// <summary>
        /// Two-letter ISO code of the installed UI culture, for example "en" or "de".
        /// </summary>
        private string OSLanguage;
        /// <summary>
        /// Localized labels from ui.json that prefix the scale menu headers; they stay null until
        /// GetLanguageAndSetCurrentSSWAccessibilityScaleTo100 has run.
        /// </summary>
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
            // Any build below 22000 counts as Windows 10, including the build of 0 that
            // Convert.ToInt32 gives for the "0" default when the registry value is absent.
            windowsOSVersion = currentBuild >= 22000 ? "Windows_11" : "Windows_10";

            listStringSectionsNames = new List<string> { "Privacy & Telemetry", "System", "Start menu", "Context menu" };
            listStackPanels = new List<StackPanel> { stackPanelPrivacyTelemetry, stackPanelSystem, stackPanelStartMenu, stackPanelContextMenu };
            listSections = new List<Section> { new Section(), new Section(), new Section(), new Section() };
            listSSWLanguage = new List<SSWLanguage>();
            listSSWAccessibilityScale = new List<SSWAccessibilityScale>();
            listAllToolTips = new List<ToolTip>();

            string configFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");
            // Neither parse has a try, so a missing or malformed config file throws out of the
            // constructor.
            arrayJSONWL = JArray.Parse(File.ReadAllText(Path.Combine(configFolder, "wrapper_localizations.json")));
            arrayJSONWAS = JArray.Parse(File.ReadAllText(Path.Combine(configFolder, "wrapper_accessibility_scales.json")));

            GetWrapperLocalizationsVariables();
            GetLanguageTwoCharacterOfCurrentOperatingSystem();
            // Falls back to the "en" entry when no language has the OS code. It must be set before
            // the next call, which reads currentSSWLanguage.Folder; if neither code exists it
            // stays null and that read fails.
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
            // An empty or null size keeps the current one. double.Parse uses the current culture,
            // so how a value such as "1200.5" reads depends on the system decimal separator.
            if (!string.IsNullOrEmpty(language.WidthOfWrapperInPixels))
            {
                Width = double.Parse(language.WidthOfWrapperInPixels);
            }
            if (!string.IsNullOrEmpty(language.HeightOfWrapperInPixels))
            {
                Height = double.Parse(language.HeightOfWrapperInPixels);
            }
            // Labels must be reloaded before the menu is rebuilt, since the headers are composed
            // from them.
            GetLanguageAndSetCurrentSSWAccessibilityScaleTo100();
            SetupWrapperAccessibilityScaleMakeMenu();
            CreateAllTabsRefresh("default", windowsOSVersion);
            // Cleared before rebuilding so tooltips from the previous language do not pile up in
            // the list.
            listAllToolTips.Clear();
            MakeToolTipListAllSections();
            MakeToolTipDictAllSections();
            AddToolTipToControls();
            if (currentSSWAccessibilityScale != null)
            {
                // Reapplies the active scale by calling the handler the scale's menu item uses for
                // Click, with the window as sender and null event args.
                currentSSWAccessibilityScale.AccessibilityScaleFunction(this, null);
            }
        }

        private void GetLanguageTwoCharacterOfCurrentOperatingSystem()
        {
            // InstalledUICulture is the language Windows was installed with, not the current
            // user's UI culture.
            OSLanguage = CultureInfo.InstalledUICulture.TwoLetterISOLanguageName;
        }

        private void GetLanguageAndSetCurrentSSWAccessibilityScaleTo100()
        {
            // Reads Localizations/<Folder>/ui.json under the application directory; a missing file
            // throws here.
            JObject ui = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Localizations", currentSSWLanguage.Folder, "ui.json")));
            // A missing key yields null, and string concatenation then treats the label as empty,
            // giving a header such as " 125%".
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
            // Expected shape, traced: [ { "en": { "125": { "HeightAdjustInPixels": "..." } } } ].
            // languages is the object, language the "en" property whose Name becomes the code,
            // scales its value, scale the "125" property whose Name becomes the header, and
            // scaleValues the inner object.
            foreach (var languages in arrayJSONWAS)
            {
                try
                {
                    // Each nesting level has its own try, so a bad entry shows a message box with
                    // its JSON text and the walk moves on to the next sibling.
                    foreach (var language in languages)
                    {
                        try
                        {
                            foreach (var scales in language)
                            {
                                foreach (var scale in scales)
                                {
                                    // One scale entry is added for each scale. If every inner step
                                    // fails, or scale has no children, the default instance is
                                    // added.
                                    SSWAccessibilityScale sSWAccessibilityScale = new SSWAccessibilityScale();
                                    foreach (var scaleValues in scale)
                                    {
                                        try
                                        {
                                            string code = "";
                                            string header = "";
                                            string heightAdjustInPixels = "";
                                            code = language.Name.Trim();
                                            if (scale.Name != null)
                                            {
                                                header = scale.Name;
                                            }
                                            if (scaleValues.HeightAdjustInPixels != null)
                                            {
                                                heightAdjustInPixels = scaleValues.HeightAdjustInPixels;
                                            }
                                            // Each pass through scaleValues replaces the entry, so only
                                            // the last scaleValues that succeeds is kept.
                                            sSWAccessibilityScale = new SSWAccessibilityScale(code, header, heightAdjustInPixels);
                                        }
                                        catch (Exception ex)
                                        {
                                            ModernWpf.MessageBox.Show("Error: " + scales.ToString() + " : " + ex.Message);
                                        }
                                    }
                                    listSSWAccessibilityScale.Add(sSWAccessibilityScale);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ModernWpf.MessageBox.Show("Error: " + language.ToString() + " : " + ex.Message);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ModernWpf.MessageBox.Show("Error: " + languages.ToString() + " : " + ex.Message);
                }
            }
            // Loads the labels, then builds the menu; currentSSWLanguage must already be set for
            // the ui.json path.
            GetLanguageAndSetCurrentSSWAccessibilityScaleTo100();
            SetupWrapperAccessibilityScaleMakeMenu();
        }

        public void SetupWrapperAccessibilityScaleMakeMenu()
        {
            menuAccessibility.Items.Clear();
            listMenuItemAS = new List<MenuItem>();
            // The filter is the OS language, read again here, not currentSSWLanguage, so choosing
            // another language changes the labels but not which scale entries appear.
            GetLanguageTwoCharacterOfCurrentOperatingSystem();
            foreach (SSWAccessibilityScale item in listSSWAccessibilityScale)
            {
                // Example: with OS language "de", entries coded "de" go through this branch and
                // entries coded "en" through the else branch, so both sets appear; entries with
                // any other code are skipped.
                if (OSLanguage.Trim() == item.Code.Trim())
                {
                    MenuItem menuItem = new MenuItem();
                    string header;
                    // Header must parse as an int, otherwise FormatException leaves this method.
                    // "90" gives ScaleDown + " 90%", "100" gives Scale + " 100%", "125" gives
                    // ScaleUp + " 125%".
                    if (int.Parse(item.Header) < 100)
                    {
                        header = sScaleDown + " " + item.Header + "%";
                    }
                    else if (int.Parse(item.Header) == 100)
                    {
                        header = sScale + " " + item.Header + "%";
                    }
                    else
                    {
                        header = sScaleUp + " " + item.Header + "%";
                    }
                    menuItem.Header = header;
                    // The item rides along as DataContext, and Click is wired to that item's own
                    // method, so each menu entry applies its own scale.
                    menuItem.DataContext = item;
                    menuItem.Click += item.AccessibilityScaleFunction;
                    menuAccessibility.Items.Add(menuItem);
                    listMenuItemAS.Add(menuItem);
                }
                else
                {
                    // When the code differs from the OS language, only English entries are kept.
                    if (item.Code.Trim() != "en")
                    {
                        continue;
                    }
                    MenuItem menuItem = new MenuItem();
                    string header;
                    if (int.Parse(item.Header) < 100)
                    {
                        header = sScaleDown + " " + item.Header + "%";
                    }
                    else if (int.Parse(item.Header) == 100)
                    {
                        header = sScale + " " + item.Header + "%";
                    }
                    else
                    {
                        header = sScaleUp + " " + item.Header + "%";
                    }
                    menuItem.Header = header;
                    menuItem.DataContext = item;
                    menuItem.Click += item.AccessibilityScaleFunction;
                    menuAccessibility.Items.Add(menuItem);
                    listMenuItemAS.Add(menuItem);
                }
            }
        }
    }
}
