using Valraria.Web.UI.WindowTabs;

// What the Employee portal's UDF setup dialog calls of the shared web classes that the rest of
// Valraria.Web doesn't have.
namespace Valraria.Web.UI.WindowTabs
{
    public partial class MaxWindowTabs
    {
        /// <summary>LoadFromXML with every tab of the dialog, whatever right group it names.</summary>
        public MaxWindowTab LoadFromXML(string dialogId, string xmlPath, string tabFolder)
        {
            return LoadFromXML(dialogId, xmlPath, tabFolder, (MaxWindowTabAccessRight[])null);
        }
    }
}
