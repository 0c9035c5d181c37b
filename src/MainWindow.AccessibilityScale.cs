/*
 * Picks the accessibility scale whose menu item header contains "100" and stores it as the current
 * scale.
 */
using System.Linq;
using System.Windows.Controls;
using Newtonsoft.Json;

namespace SophiaScriptWrapper
{
	public partial class MainWindow
	{
		private void SetCurrentSSWAccessibilityScaleTo100()
		{
			foreach (MenuItem menuItemAS in listMenuItemAS)
			{
				// The loop doesn't stop at a match, so the last matching item wins; with no match,
				// the field keeps its value.
				if (menuItemAS.Header.ToString().Contains("100"))
				{
					currentSSWAccessibilityScale = (SSWAccessibilityScale)menuItemAS.DataContext;
				}
			}
		}
	}
}
