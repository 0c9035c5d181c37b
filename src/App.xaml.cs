using System.Windows;

namespace SophiaScriptWrapper
{
    public partial class App : Application
    {
    }
}
