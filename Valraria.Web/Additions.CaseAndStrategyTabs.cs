using System.Collections;
using System.Web.UI.WebControls;

// What the Employee portal's case and strategy tabs call of the shared web classes that the
// rest of Valraria.Web doesn't have.
namespace Valraria.Web.UI
{
    /// <summary>A plain combo box: a text box whose Text is the value typed.</summary>
    public partial class ComboBox : TextBox
    {
    }

    public partial class MaxCaseContentControl
    {
        /// <summary>
        /// Drops the UDF lists of additional records that the session keeps (keys starting with
        /// "__addUdfList"), so that they are read anew.
        /// </summary>
        protected void ClearAdditionalUdfLists()
        {
            ArrayList removeList = new ArrayList();
            foreach (string key in Session.Keys)
                if (key.StartsWith("__addUdfList"))
                    removeList.Add(key);
            foreach (string key in removeList)
                Session.Remove(key);
        }
    }
}
