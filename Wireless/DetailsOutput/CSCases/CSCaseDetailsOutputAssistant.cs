/*
 * Builds the action menus for a single case's details page on the mobile site. The constructor
 * stores the case, its access object, its related-item counts and the string manager, then calls
 * setActionsCombo. That method makes two checks: whether the case's status is in the resolve
 * status list, and whether the base class wants view options inside the dropdown. From the answers
 * it fills the inherited actions and actionsOnPage arrays, then calls the base SetActions.
 */
using System;
using System.Web.UI.MobileControls;

using RenvaZa;
using Valraria.Data;

namespace Valraria.Wireless.DetailsOutput.CSCases
{
	public class CSCaseDetailsOutputAssistant : DetailsOutputAssistant
	{
		/// <summary>
		/// Supplies the resolve status option list that the current case's status is matched
		/// against.
		/// </summary>
		private CSCaseAccess csCaseAccess;
		/// <summary>
		/// Its Status.Value decides which branch of setActionsCombo runs, and so whether a
		/// ResolveCase entry is offered.
		/// </summary>
		private CSCase currentCase;
		/// <summary>
		/// Kept here as well as passed to the base, because every menu label in setActionsCombo is
		/// looked up through it.
		/// </summary>
		private StrResourceMgr m_StrMgr;
		/// <summary>
		/// Per-type totals shown in the View entries; for example, AppointmentCount goes through
		/// itemsCount into the MNU_STR_FORMAT_APPTS text.
		/// </summary>
		private EntryCounts counts;

		public CSCaseDetailsOutputAssistant(Panel DetailsPanel, CSCaseAccess caseAccess,
												CSCase CurrentEntry, EntryCounts Counts,
												StrResourceMgr strResourceMgr)
			: base(DetailsPanel, strResourceMgr)
		{
			csCaseAccess = caseAccess;
			currentCase = CurrentEntry;
			counts = Counts;
			m_StrMgr = strResourceMgr;

			// Must stay after the four assignments above, because setActionsCombo reads every one
			// of those fields and would hit nulls if called earlier.
			setActionsCombo();
		}

		/// <summary>
		/// Chooses one of four menu layouts from two yes/no checks. The layouts differ only in two
		/// ways: whether a View block with counts sits in the dropdown, with the same five view
		/// entries going to actionsOnPage otherwise, and whether ResolveCase leads the Action
		/// group. All other entries have the same order and content in all four, so an edit to a
		/// shared entry must be repeated in each copy.
		/// </summary>
		private void setActionsCombo()
		{
			//Get the Status OptionList for the current object
			bool UnresolvedCase = false;
			// Each option's FieldValue is a string, so the loop below compares text against the
			// status number rather than comparing numbers.
			OptionList statusList = csCaseAccess.ReadStatusOptionListForResolve();
			foreach (Option statusItem in statusList)
			{
				int status = currentCase.Status.Value;
				// Example: a Status.Value of 4 becomes "4" and matches only an option whose
				// FieldValue is exactly "4"; a value such as "04" would not match. An empty list
				// leaves the flag false.
				if (status.ToString() == statusItem.FieldValue)
				{
					UnresolvedCase = true;
					break;
				}
			}

			// A status found in the resolve list takes this branch, whose menus leave out the
			// MNU_TXT_RESOLVE/ResolveCase entry. A status not found goes to the else branch, which
			// includes that entry.
			if (UnresolvedCase)
			{
				// Base-class switch. When true, the five view entries go into the dropdown under a
				// MNU_TXT_VIEW heading and actionsOnPage is left empty. When false, those entries
				// move to actionsOnPage instead.
				if (ShowViewOptionsInActionsDropDown())
				{
					// Items built from a single string carry text with no action key and sit above
					// the entries they group; an empty ActionItem follows the MNU_TXT_ACTIONS
					// title. Each View label fills its format string with itemsCount of the
					// matching total, so the counts are fixed when the menu is built and do not
					// change until it is rebuilt.
					actions = new ActionItem[] {
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
				new ActionItem(),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_VIEW")),
				new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_APPTS"), itemsCount(counts.AppointmentCount)),
														"ViewAPPTS", true),
				new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_TASKS"), itemsCount(counts.TaskCount)),
														  "ViewTASKS", true),
				new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_NOTES"), itemsCount(counts.NoteCount)),
														  "ViewNOTES", true),
				new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_DOCUMENTS"), itemsCount(counts.DocumentCount)),
														  "ViewDOCUMENTS", true),
				new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_UDFS"), itemsCount(counts.UDFNonEmptyCount)),
														  "ViewUDFS", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD")), 
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_APPT"), "AddAPPT", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NOTE"), "AddNOTE", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_TASK"), "AddTASK", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTION")), 
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ASSIGN"),  "AssignCase", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ESCALATE"),  "EscalateCase", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_EDIT")),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CONTACT"), "EditContact", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_PRODUCTS"), "EditProducts", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CATEGORIES"), "EditCategories", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_MODIFY"),  "MODIFY", false),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CREATE_CASE"),  "AddCSCASE", false), 
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DELETE"), "DELETE", false),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_FAVORITE_LIST")), 
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD_TO_FAVORITE_LIST"),  "AddToFavoriteList", true), 
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_REMOVE_FROM_FAVORITE_LIST"),  "RemoveFromFavoriteList", true)
							 };

					// An empty array, not null, records that this layout puts no view entries on
					// the page.
					actionsOnPage = new ActionItem[] { };
				}
				else
				{
					// The same dropdown as above, minus the MNU_TXT_VIEW heading and its five
					// counted entries, which appear in actionsOnPage just below.
					actions = new ActionItem[] { 
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
				new ActionItem(),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD")), 
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_APPT"), "AddAPPT", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NOTE"), "AddNOTE", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_TASK"), "AddTASK", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTION")), 
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ASSIGN"),  "AssignCase", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ESCALATE"),  "EscalateCase", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_EDIT")),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CONTACT"), "EditContact", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_PRODUCTS"), "EditProducts", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CATEGORIES"), "EditCategories", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_MODIFY"),  "MODIFY", false),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CREATE_CASE"),  "AddCSCASE", false), 
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DELETE"), "DELETE", false),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_FAVORITE_LIST")), 
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD_TO_FAVORITE_LIST"),  "AddToFavoriteList", true), 
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_REMOVE_FROM_FAVORITE_LIST"),  "RemoveFromFavoriteList", true)
							 };

					// These are the same five counted view entries, with the same keys and labels
					// as the dropdown version, but shown on the page instead.
					actionsOnPage = new ActionItem[]{new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_APPTS"), 
																				  itemsCount(counts.AppointmentCount)), 
																	"ViewAPPTS", true),
											new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_TASKS"), 
																		 itemsCount(counts.TaskCount)), 
																	"ViewTASKS", true),
											new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_NOTES"), 
																		 itemsCount(counts.NoteCount)), 
																	"ViewNOTES", true),
											new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_DOCUMENTS"), 
																		 itemsCount(counts.DocumentCount)), 
																	"ViewDOCUMENTS", true),
											new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_UDFS"), 
																		 itemsCount(counts.UDFNonEmptyCount)), 
																	"ViewUDFS", true)};
				}
			}
			else
			{
				// This branch builds the same two layouts as above, except that each adds
				// MNU_TXT_RESOLVE/ResolveCase as the first entry of the Action group, ahead of
				// Assign and Escalate.
				if (ShowViewOptionsInActionsDropDown())
				{
					// Full dropdown: it holds the counted View block plus the Resolve entry, so
					// nothing is left for the page.
					actions = new ActionItem[] { 
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
				new ActionItem(),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_VIEW")),
				new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_APPTS"), itemsCount(counts.AppointmentCount)),
														"ViewAPPTS", true),
				new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_TASKS"), itemsCount(counts.TaskCount)),
														  "ViewTASKS", true),
				new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_NOTES"), itemsCount(counts.NoteCount)),
														  "ViewNOTES", true),
				new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_DOCUMENTS"), itemsCount(counts.DocumentCount)),
														  "ViewDOCUMENTS", true),
				new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_UDFS"), itemsCount(counts.UDFNonEmptyCount)),
														  "ViewUDFS", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD")), 
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_APPT"), "AddAPPT", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NOTE"), "AddNOTE", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_TASK"), "AddTASK", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTION")), 
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_RESOLVE"),  "ResolveCase", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ASSIGN"),  "AssignCase", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ESCALATE"),  "EscalateCase", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_EDIT")),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CONTACT"), "EditContact", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_PRODUCTS"), "EditProducts", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CATEGORIES"), "EditCategories", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_MODIFY"),  "MODIFY", false),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CREATE_CASE"),  "AddCSCASE", false), 
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DELETE"), "DELETE", false),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_FAVORITE_LIST")), 
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD_TO_FAVORITE_LIST"),  "AddToFavoriteList", true), 
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_REMOVE_FROM_FAVORITE_LIST"),  "RemoveFromFavoriteList", true)
							 };
					actionsOnPage = new ActionItem[] { };
				}
				else
				{
					// Dropdown with the Resolve entry but without the View block; the view entries
					// follow in actionsOnPage.
					actions = new ActionItem[] { 
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTIONS")),
				new ActionItem(),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD")), 
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_APPT"), "AddAPPT", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_NOTE"), "AddNOTE", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_TASK"), "AddTASK", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ACTION")), 
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_RESOLVE"),  "ResolveCase", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ASSIGN"),  "AssignCase", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ESCALATE"),  "EscalateCase", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_EDIT")),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CONTACT"), "EditContact", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_PRODUCTS"), "EditProducts", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CATEGORIES"), "EditCategories", true),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_MODIFY"),  "MODIFY", false),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_CREATE_CASE"),  "AddCSCASE", false), 
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_DELETE"), "DELETE", false),
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_FAVORITE_LIST")), 
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_ADD_TO_FAVORITE_LIST"),  "AddToFavoriteList", true), 
				new ActionItem(m_StrMgr.GetString(-1, "MNU_TXT_REMOVE_FROM_FAVORITE_LIST"),  "RemoveFromFavoriteList", true)
							 };

					// Counted view entries for the page, matching the ones built in the unresolved
					// branch above.
					actionsOnPage = new ActionItem[]{new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_APPTS"), 
																				  itemsCount(counts.AppointmentCount)), 
																	"ViewAPPTS", true),
											new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_TASKS"), 
																		 itemsCount(counts.TaskCount)), 
																	"ViewTASKS", true),
											new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_NOTES"), 
																		 itemsCount(counts.NoteCount)), 
																	"ViewNOTES", true),
											new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_DOCUMENTS"), 
																		 itemsCount(counts.DocumentCount)), 
																	"ViewDOCUMENTS", true),
											new ActionItem(String.Format(m_StrMgr.GetString(-1, "MNU_STR_FORMAT_UDFS"), 
																		 itemsCount(counts.UDFNonEmptyCount)), 
																	"ViewUDFS", true)};
				}
			}

			// Called last so the base SetActions sees the arrays just built; each of the four
			// branches assigns both actions and actionsOnPage before reaching here.
			SetActions();
		}
	}
}
