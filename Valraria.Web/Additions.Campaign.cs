using System.Web.UI.WebControls;

// What the Employee portal's campaign dialogs and global edit tabs call of the shared web classes
// that the rest of Valraria.Web doesn't have.
namespace Valraria.Web.UI
{
    public partial class MaxContentControl
    {
        /// <summary>Hides a list (and its label) that has no items or that hide asks to hide; else the label shows the text.</summary>
        public static void HideEmptyDropDownList(string labelText, Label label, ListControl list, bool hide)
        {
            HideEmptyDropDownList(labelText, label, list);
            if (hide)
            {
                list.Visible = false;
                label.Visible = false;
            }
        }
    }
}
