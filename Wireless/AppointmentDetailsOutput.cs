/*
 * Builds the mobile details view for one appointment. The constructor stores the appointment, its
 * entry counts and the string resources, then fills the base class's action list before anything
 * is displayed. DisplayEMailField adds one labelled link row per e-mail address. Which action list
 * is built depends on whether the counts report a parent type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI.MobileControls;
using System.Collections;

using Valraria.Data;
using RenvaZa;

using Valraria.Wireless;
using Valraria.Wireless.DetailsOutput;


namespace Valraria.Wireless
{

    /// <summary>
    /// Encapsulates methods and properties for output 
    /// of Appointments entry data.
    /// </summary>
    public class AppointmentDetailsOutput : DetailsOutputAssistant
    {
        private Appointment currentAppt;
        private StrResourceMgr m_StrMgr = null;
        /// <summary>
        /// Read only by setActionsCombo, where ParentTypeName chooses which action list is built.
        /// </summary>
        private EntryCounts counts;

        public AppointmentDetailsOutput(Panel DetailsPanel, Appointment CurrentAppt, EntryCounts Counts, StrResourceMgr strResourceMgr)
            : base(DetailsPanel, strResourceMgr)
        {
            currentAppt = CurrentAppt;
            counts = Counts;

            m_StrMgr = strResourceMgr;

            // Must run last, because setActionsCombo reads counts, currentAppt and m_StrMgr, all
            // of which are assigned above.
            setActionsCombo();
        }

        public void DisplayEMailField(MxString field, MxString desc, string sKey)
        {
            // No row is added when either argument is null or the address is empty. An empty
            // description still gives a row, with the GEN_TXT_EMAIL resource text as its label,
            // followed by a colon.
            if ((null != desc) && (null != field) && (0 < field.Value.Length))
            {
                Label label = new Label();
                label.Wrapping = Wrapping.NoWrap;
                label.Font.Bold = BooleanOption.True;
                label.Text = (0 < desc.Value.Length ? desc.Value : m_StrMgr.GetString(-1, "GEN_TXT_EMAIL")) + ":";

                Encodable newMsgParams = new Encodable(detailsPanel.MobilePage,
                    "key",
                    true,
                    sKey
                    );

                // Each call overwrites this session value, so after several rows it holds the
                // address of the last row displayed.
                base.detailsPanel.MobilePage.Session["__email_to_field"] = field.Value;

                Link link = new Link();
                link.Wrapping = Wrapping.NoWrap;
                link.NavigateUrl = UrlManagement.AppointmentWriteEmail(newMsgParams, field.Value);
                link.Text = field.Value;

                this.DisplayRow(label, link);
            }
        }

        private void setActionsCombo()
        {
            // With a parent type, one ViewABENTRY item per name in AbEntryNames is placed between
            // the fixed items and the new/modify pair. For two names the list has 5 + 2 + 2 = 9
            // items, against 7 in the else branch.
            if (counts.ParentTypeName.Length > 0)
            {
                actions = new ActionItem[] { new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
                        new ActionItem(),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_EDIT_PRODUCTS"), "EditProducts"),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_EDIT_CATEGORIES"), "EditCategories"),
                        new ActionItem()
                    };

                ArrayList multiActions = new ArrayList(actions);
                IList abEntries = currentAppt.AbEntryNames;
                for (int i = 0; i < abEntries.Count; ++i)
                {
                    String member = abEntries[i].ToString();
                    multiActions.Add(new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_VIEW_ABENTRY") + member, "ViewABENTRY"));
                }

                multiActions.Add(new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NEW_APPT"), "AddAPPT"));
                multiActions.Add(new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_MODIFY"), "MODIFY"));
                
                // ArrayList.ToArray with the element type turns the list back into an ActionItem[]
                // for the actions field.
                actions = (ActionItem[])multiActions.ToArray(typeof(ActionItem));
            }
            else
            {
                actions = new ActionItem[] { new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
                        new ActionItem(),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_EDIT_PRODUCTS"), "EditProducts"),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_EDIT_CATEGORIES"), "EditCategories"),
                        new ActionItem(),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NEW_APPT"), "AddAPPT"),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_MODIFY"), "MODIFY")
                    };
            }
            // Called after actions is assigned in either branch, so SetActions sees the final
            // list.
            SetActions();
        }
    }
}
