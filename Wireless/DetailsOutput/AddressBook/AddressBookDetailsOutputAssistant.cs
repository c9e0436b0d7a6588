/*
 * Shows an address-book entry's blocks of fields on a mobile details panel and builds its action
 * menus. The constructor stores the entry, its related-item counts and the string resources. It
 * then calls setActionsCombo, which fills actions and actionsOnPage and hands them to SetActions.
 * Callers ask for each block by a FieldBlock name, and DisplayFieldBlock writes the matching rows.
 * The address block can also return a pipe-joined copy of the address, while e-mail and website
 * values come from user-defined fields looked up by numeric type id in the list the caller passes
 * in.
 */
using System;
using System.Text;
using System.Web.UI;
using System.Web.UI.MobileControls;

using Valraria.Data;
using Valraria.Wireless.DetailsOutput.AddressBook;
using Valraria.Wireless;

using RenvaZa;

namespace Valraria.Wireless.DetailsOutput.AddressBook
{
    /// <summary>
    /// Encapsulates methods and properties for output 
    /// of AddressBook entry data.
    /// </summary>
    public class AddressBookDetailsOutputAssistant : DetailsOutputAssistant
    {
        private AbEntry currentEntry;
        private StrResourceMgr m_StrMgr = null;
        private EntryCounts counts;

        public AddressBookDetailsOutputAssistant(System.Web.UI.MobileControls.Panel DetailsPanel, AbEntry CurrentEntry, EntryCounts Counts, StrResourceMgr strResourceMgr)
            : base(DetailsPanel, strResourceMgr)
        {
            currentEntry = CurrentEntry;
            counts = Counts;

            m_StrMgr = strResourceMgr;

            // Must stay after the assignments, because setActionsCombo reads currentEntry, counts
            // and m_StrMgr.
            setActionsCombo();
        }


        public void DisplayFieldBlock(string fBlock, UdfDefinitionList udfDefList)
        {
            // Overload for callers that do not need the joined address; the string it fills is
            // thrown away.
            string addrStr = "";
            DisplayFieldBlock(fBlock, udfDefList, ref addrStr);
        }

        public void DisplayFieldBlock(string fBlock, UdfDefinitionList udfDefList, ref string addressStr)
        {
            // Matches the FieldBlock string constants. Any other value writes nothing and leaves
            // addressStr unchanged.
            switch (fBlock)
            {
                case FieldBlock.Address:
                    DisplayField(currentEntry.CurrentAddress.AddressLine1);
                    DisplayField(currentEntry.CurrentAddress.AddressLine2);
                    DisplayField(currentEntry.CurrentAddress.City);
                    DisplayField(currentEntry.CurrentAddress.StateProvince);
                    DisplayField(currentEntry.CurrentAddress.ZipCode);
                    DisplayField(currentEntry.CurrentAddress.Country);
                    // AddressLine2 is displayed above but not joined here, so five parts are
                    // joined. Empty parts leave adjacent pipes, e.g. "12 High St|Leeds||LS1|UK"
                    // when the state is empty.
                    addressStr = String.Format("{0}|{1}|{2}|{3}|{4}",
                        currentEntry.CurrentAddress.AddressLine1.Value,
                        currentEntry.CurrentAddress.City.Value,
                        currentEntry.CurrentAddress.StateProvince.Value,
                        currentEntry.CurrentAddress.ZipCode.Value,
                        currentEntry.CurrentAddress.Country.Value);
                    break;
                case FieldBlock.Phones:
                    // Four fixed phone slots, each passed with its own extension and description.
                    DisplayPhoneField(currentEntry.Phone1, currentEntry.Phone1Extension, currentEntry.Phone1Description);
                    DisplayPhoneField(currentEntry.Phone2, currentEntry.Phone2Extension, currentEntry.Phone2Description);
                    DisplayPhoneField(currentEntry.Phone3, currentEntry.Phone3Extension, currentEntry.Phone3Description);
                    DisplayPhoneField(currentEntry.Phone4, currentEntry.Phone4Extension, currentEntry.Phone4Description);
                    break;
                case FieldBlock.Emails:
                    // These ids are the same values as the Email1, Email2 and Email3 type-id
                    // constants in AddressBookEntrySDFs. They are not consecutive because 58851 is
                    // the website. The StringField of each result is read at once.
                    MyUdf email1 = UdfManager.GetMyUdfByID(udfDefList, 58850);
                    MyUdf email2 = UdfManager.GetMyUdfByID(udfDefList, 58852);
                    MyUdf email3 = UdfManager.GetMyUdfByID(udfDefList, 58853);
                    // The addresses come from the UDFs, while the descriptions and the key come
                    // from the address-book entry itself.
                    DisplayEMailField(email1.StringField, currentEntry.EmailAddress1Description, currentEntry.Key);
                    DisplayEMailField(email2.StringField, currentEntry.EmailAddress2Description, currentEntry.Key);
                    DisplayEMailField(email3.StringField, currentEntry.EmailAddress3Description, currentEntry.Key);
                    break;
                case FieldBlock.Website:
                    // Type id 58851 is the same value as the website constant in
                    // AddressBookEntrySDFs.
                    MyUdf website = UdfManager.GetMyUdfByID(udfDefList, 58851);
                    DisplayWebsiteField(website.StringField);
                    break;
            }
        }

        private void setActionsCombo()
        {
            // There are four menu layouts. Contacts and other entries differ in the view items
            // offered, with non-contacts also getting cases and opportunities.
            // ShowViewOptionsInActionsDropDown decides whether the view items sit in the dropdown
            // or in actionsOnPage.
            if (MaxData.IsContact(currentEntry))
            {
                if (ShowViewOptionsInActionsDropDown())
                {                


                    // The explicit size 20 must equal the number of initializers or the code does
                    // not compile, so adding or removing an item here means changing it too. The
                    // order is a header, an argument-less item, then the View, Add,
                    // modify/delete/map and favourite-list groups.
                    actions = new ActionItem[20] {new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
                        new ActionItem(),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_VIEW")),
                        new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_APPTS"), itemsCount(counts.AppointmentCount)), "ViewAPPTS", true),
                        new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_TASKS"), itemsCount(counts.TaskCount)), "ViewTASKS", true),
                        new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_NOTES"), itemsCount(counts.NoteCount)), "ViewNOTES", true),
                        new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_DOCUMENTS"), itemsCount(counts.DocumentCount)), "ViewDOCUMENTS", true),
                        new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_UDFS"), itemsCount(counts.UDFNonEmptyCount)), "ViewUDFS", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD")),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_APPT"), "AddAPPT", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NOTE"), "AddNOTE", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_TASK"), "AddTASK", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CONTACT"), "AddCONTACT", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CASE"), "AddCSCASE", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_MODIFY"), "MODIFY", false),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DELETE"), "DELETE", false),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DRAWMAP"), "DrawMap", false),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_FAVORITE_LIST")),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD_TO_FAVORITE_LIST"), "AddToFavoriteList", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_REMOVE_FROM_FAVORITE_LIST"), "RemoveFromFavoriteList", true)
                    };


                    // Left empty because every view item is already in the dropdown.
                    actionsOnPage = new ActionItem[] { };
                }
                else
                {
                    // The add, modify, delete, map and favourite-list tail is repeated in all four
                    // arrays, so a change to it has to be made in each. This list has 14 items.
                    actions = new ActionItem[] {new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
                        new ActionItem(),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD")),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_APPT"), "AddAPPT", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NOTE"), "AddNOTE", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_TASK"), "AddTASK", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CONTACT"), "AddCONTACT", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CASE"), "AddCSCASE", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_MODIFY"), "MODIFY", false),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DELETE"), "DELETE", false),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DRAWMAP"), "DrawMap", false),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_FAVORITE_LIST")),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD_TO_FAVORITE_LIST"), "AddToFavoriteList", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_REMOVE_FROM_FAVORITE_LIST"), "RemoveFromFavoriteList", true)
                    };

                    // Five view items are shown on the page instead of in the dropdown. Each
                    // caption fills a resource format string with the count passed through
                    // itemsCount.
                    actionsOnPage = new ActionItem[] {new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_APPTS"), itemsCount(counts.AppointmentCount)), "ViewAPPTS", true),
                        new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_TASKS"), itemsCount(counts.TaskCount)), "ViewTASKS", true),
                        new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_NOTES"), itemsCount(counts.NoteCount)), "ViewNOTES", true),
                        new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_DOCUMENTS"), itemsCount(counts.DocumentCount)), "ViewDOCUMENTS", true),
                        new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_UDFS"), itemsCount(counts.UDFNonEmptyCount)), "ViewUDFS", true),
                    };
                }
            }
            else
            {
                if (ShowViewOptionsInActionsDropDown())
                {

                    // Non-contact entries also get case and opportunity view items, giving 22
                    // items here.
                    actions = new ActionItem[] {
                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
                    new ActionItem(),
                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_VIEW")),
                        new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_APPTS"), itemsCount(counts.AppointmentCount)), "ViewAPPTS", true),
                        new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_TASKS"), itemsCount(counts.TaskCount)), "ViewTASKS", true),
                        new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_NOTES"), itemsCount(counts.NoteCount)), "ViewNOTES", true),
                        new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_DOCUMENTS"), itemsCount(counts.DocumentCount)), "ViewDOCUMENTS", true),
                        new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_CSCASES"), itemsCount(counts.CSCaseCount)), "ViewCSCASES", true),
                        new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_OPPS"), itemsCount(counts.OpportunityCount)), "ViewOPPTS", true),
                        new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_UDFS"), itemsCount(counts.UDFNonEmptyCount)), "ViewUDFS", true),
                    new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD")),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_APPT"), "AddAPPT", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NOTE"), "AddNOTE", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_TASK"), "AddTASK", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CONTACT"), "AddCONTACT", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CASE"), "AddCSCASE", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_MODIFY"), "MODIFY", false),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DELETE"), "DELETE", false),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DRAWMAP"), "DrawMap", false),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_FAVORITE_LIST")),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD_TO_FAVORITE_LIST"), "AddToFavoriteList", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_REMOVE_FROM_FAVORITE_LIST"), "RemoveFromFavoriteList", true)
                    };

                    // Left empty because all seven view items are in the dropdown above.
                    actionsOnPage = new ActionItem[] { };

                }
                else
                {
                    actions = new ActionItem[] {new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
                        new ActionItem(),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD")),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_APPT"), "AddAPPT", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NOTE"), "AddNOTE", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_TASK"), "AddTASK", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CONTACT"), "AddCONTACT", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CASE"), "AddCSCASE", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_MODIFY"), "MODIFY", false),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DELETE"), "DELETE", false),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DRAWMAP"), "DrawMap", false),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_FAVORITE_LIST")),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD_TO_FAVORITE_LIST"), "AddToFavoriteList", true),
                        new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_REMOVE_FROM_FAVORITE_LIST"), "RemoveFromFavoriteList", true)
                    };
                    // The same seven view items as the dropdown variant, placed on the page, while
                    // the dropdown keeps the 14-item list.
                    actionsOnPage = new ActionItem[] {new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_APPTS"), itemsCount(counts.AppointmentCount)), "ViewAPPTS", true),
                        new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_TASKS"), itemsCount(counts.TaskCount)), "ViewTASKS", true),
                        new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_NOTES"), itemsCount(counts.NoteCount)), "ViewNOTES", true),
                        new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_DOCUMENTS"), itemsCount(counts.DocumentCount)), "ViewDOCUMENTS", true),
                        new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_CSCASES"), itemsCount(counts.CSCaseCount)), "ViewCSCASES", true),
                        new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_OPPS"), itemsCount(counts.OpportunityCount)), "ViewOPPTS", true),
                        new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_UDFS"), itemsCount(counts.UDFNonEmptyCount)), "ViewUDFS", true),
                    };
                }
            }            

            // Runs once, after both arrays are set in whichever branch was taken.
            SetActions();
        }
    }
}
