/*
 * Builds the action menu for an opportunity's detail view from the string manager and the
 * related-entry counts. ShowViewOptionsInActionsDropDown decides where the view links go. The
 * links are the parent entry plus tasks, notes, documents and UDFs, each with its count. They go
 * either into the dropdown or into a separate on-page list. The constructor stores its arguments,
 * then calls setActionsCombo, which fills the inherited actions and actionsOnPage arrays and
 * finally passes them to SetActions.
 */
using RenvaZa;
using Valraria.Data;
using System.Web.UI.MobileControls;
using Valraria.Wireless.DetailsOutput;


namespace Valraria.Wireless.DetailsOutput.Opportunities
{
    public class OpportunityDetailsOutputAssistant : DetailsOutputAssistant
    {
        private Opportunity currentEntry;
        private StrResourceMgr m_StrMgr;
        /// <summary>
        /// Supplies the parent type name used as the first view link and the task, note, document
        /// and non-empty UDF counts shown in the view labels.
        /// </summary>
        private EntryCounts counts;

        public OpportunityDetailsOutputAssistant(Panel DetailsPanel, Opportunity CurrentEntry, EntryCounts Counts, StrResourceMgr strResourceMgr)
            : base(DetailsPanel, strResourceMgr)
        {
            currentEntry = CurrentEntry;
            counts = Counts;

            m_StrMgr = strResourceMgr;

            // setActionsCombo reads counts and m_StrMgr, so both must be assigned before this call
            // or the label lookups would fail.
            setActionsCombo();
        }

        private void setActionsCombo()
        {
            // When true, the view links sit in the dropdown under the View heading and the page
            // gets none. Otherwise the dropdown keeps only the Add and favorite-list groups, and
            // the same five view links move to actionsOnPage.
            if (ShowViewOptionsInActionsDropDown())
            {
                actions = new ActionItem[]
                {
                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
                    new ActionItem(),
                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_VIEW")),
                    new ActionItem(counts.ParentTypeName, "ViewABENTRY", true),
                    new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_TASKS"), itemsCount(counts.TaskCount)), "ViewTASKS", true),
                    new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_NOTES"), itemsCount(counts.NoteCount)), "ViewNOTES", true),
                    new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_DOCUMENTS"), itemsCount(counts.DocumentCount)), "ViewDOCUMENTS", true),
                    new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_UDFS"), itemsCount(counts.UDFNonEmptyCount)), "ViewUDFS", true),
                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD")),
                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NOTE"), "AddNOTE", true),
                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_TASK"), "AddTASK", true),
                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DRAWMAP"), "DrawMap", false),
                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_FAVORITE_LIST")),
                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD_TO_FAVORITE_LIST"), "AddToFavoriteList", true),
                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_REMOVE_FROM_FAVORITE_LIST"), "RemoveFromFavoriteList", true)
                };

                // Set to an empty array, so in this mode the view links appear only in the
                // dropdown.
                actionsOnPage = new ActionItem[0];
            }
            else
            {
                actions = new ActionItem[]
                {
                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
                    new ActionItem(),
                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD")),
                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NOTE"), "AddNOTE", true),
                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_TASK"), "AddTASK", true),
                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DRAWMAP"), "DrawMap", false),
                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_FAVORITE_LIST")),
                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD_TO_FAVORITE_LIST"), "AddToFavoriteList", true),
                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_REMOVE_FROM_FAVORITE_LIST"), "RemoveFromFavoriteList", true)
                };

                // These are the same five view links as the dropdown branch. Each label is a
                // localized format string filled with itemsCount applied to the matching count.
                actionsOnPage = new ActionItem[]
                {
                    new ActionItem(counts.ParentTypeName, "ViewABENTRY", true),
                    new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_TASKS"), itemsCount(counts.TaskCount)), "ViewTASKS", true),
                    new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_NOTES"), itemsCount(counts.NoteCount)), "ViewNOTES", true),
                    new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_DOCUMENTS"), itemsCount(counts.DocumentCount)), "ViewDOCUMENTS", true),
                    new ActionItem(string.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_UDFS"), itemsCount(counts.UDFNonEmptyCount)), "ViewUDFS", true)
                };
            }

            // Runs only after both arrays are assigned for either branch, so it always sees a
            // matching pair.
            SetActions();
        }
    }
}
