using System.Web.UI.WebControls;

namespace Valraria.Employee.Dialogs.AdvSearch
{
    /// <summary>
    /// The folder tree of the list of fields: the dialog builds its tree in a TreeView and keeps no folder
    /// of this kind, so the table that a folder renders as is all it is here.
    /// </summary>
    public class TreeFolder : Table
    {
    }
}
