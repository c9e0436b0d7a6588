/*
 * Holds four string constants, each a double-underscore-prefixed name (roles, factors, steps,
 * activities); the class has no state or behavior.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria;
using Valraria.Web.UI;
using Valraria.External;


namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
    public class StrategyPanel
    {
        public const string Roles = "__Roles";
        public const string Factors = "__Factors";
        public const string Steps = "__Steps";
        public const string Activities = "__Activities";
    }
}
