/*
 * Chooses the image URL for a previous or next arrow button. A button whose unique ID contains
 * "PREV" in any case gets the up arrow and any other button gets the down arrow, each with a
 * disabled variant. SetImagePath supplies the prefix placed before the TabbedDialogs folder; if it
 * is never called, the prefix is empty.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
    public class ArrowImageUrlManager
    {        
        private string m_sImagePath;

        public void SetImagePath(string ImagePath)
        {
            m_sImagePath = ImagePath;
        }

        public string GetImageUrl(ImageButton ArrowButton, bool DoEnable)
        {
            // For example, an ID of "ctl00$btnPrev" upper-cases to contain PREV and so takes the
            // up branch.
            if (ArrowButton.UniqueID.ToUpper().IndexOf("PREV") > -1)
            {
                if (DoEnable)
                {
                    return m_sImagePath + @"TabbedDialogs/" + "btn_toolbar_up.gif";
                }
                else
                {
                    return m_sImagePath + @"TabbedDialogs/" + "btn_toolbar_up_disabled.gif";
                }
            }
            else
            {
                if (DoEnable)
                {
                    return m_sImagePath + @"TabbedDialogs/" + "btn_toolbar_down.gif";
                }
                else
                {
                    return m_sImagePath + @"TabbedDialogs/" + "btn_toolbar_down_disabled.gif";
                }
            }
        }
    }
}
