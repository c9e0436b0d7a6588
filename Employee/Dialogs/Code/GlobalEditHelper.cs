using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;
using Valraria.Web.UI;

namespace Valraria.Employee.Dialogs.TabbedDialogs
{
    /// <summary>What a global edit does with a field's values on each record: adds the chosen
    /// ones, puts them in place of those it has, or removes them.</summary>
    public enum OprAction
    {
        Add,
        Replace,
        Remove,
    }

    /// <summary>
    /// The global edit dialogs' lists and their applying of user-defined field values to each
    /// record. A list's value "___RemoveItem___" (or the remove text) means "remove", an empty
    /// value "no change"; a definition whose Field is MxRemove.Instance removes the value.
    /// </summary>
    public class GlobalEditHelper
    {
        public const string RemoveItemValue = "___RemoveItem___";

        private readonly HttpServerUtility m_Server;
        private readonly Page m_Page;

        public GlobalEditHelper(HttpServerUtility server, Page page)
        {
            m_Server = server;
            m_Page = page;
        }

        #region Lists

        /// <summary>The field's choices, after an empty item and a remove item when asked (no remove item for a mandatory field).</summary>
        public static void BindDropDownList(DropDownList ddl, MxField field, bool isMandatory, bool addEmptyItem, bool addRemoveItem, OptionAccess optAccess, string removeStr)
        {
            BindList(ddl, field, isMandatory, addEmptyItem, addRemoveItem, optAccess, removeStr);
        }

        public static void BindDropDownList(MaxComboBox ddl, MxField field, bool isMandatory, bool addEmptyItem, bool addRemoveItem, OptionAccess optAccess, string removeStr)
        {
            BindList(ddl, field, isMandatory, addEmptyItem, addRemoveItem, optAccess, removeStr);
        }

        /// <summary>The items of the user-defined table field of that type.</summary>
        public static void BindDropDownList(DropDownList ddl, int udfTypeId, bool isMandatory, bool addEmptyItem, bool addRemoveItem, UdfDefinitionList udfDefs, string removeStr)
        {
            StartList(ddl, isMandatory, addEmptyItem, addRemoveItem, removeStr);
            UdfDefinition def = UdfManager.GetUdfDefByID(udfDefs, udfTypeId);
            if (def == null)
                return;
            foreach (Option option in def.Items)
                ddl.Items.Add(new ListItem(option.DisplayValue, option.FieldValue));
        }

        private static void BindList(ListControl list, MxField field, bool isMandatory, bool addEmptyItem, bool addRemoveItem, OptionAccess optAccess, string removeStr)
        {
            StartList(list, isMandatory, addEmptyItem, addRemoveItem, removeStr);
            if (field == null)
                return;
            OptionList options;
            try
            {
                options = optAccess.ReadList(field, true);
            }
            catch (MxException)
            {
                // A field with no list of choices is typed in.
                return;
            }
            foreach (Option option in options)
                list.Items.Add(new ListItem(option.DisplayValue, option.FieldValue));
        }

        private static void StartList(ListControl list, bool isMandatory, bool addEmptyItem, bool addRemoveItem, string removeStr)
        {
            list.Items.Clear();
            if (addEmptyItem)
                list.Items.Add(new ListItem("", ""));
            if (addRemoveItem && !isMandatory)
                list.Items.Add(new ListItem(removeStr, RemoveItemValue));
        }

        /// <summary>The operation a rule list's value names ("Add", "Replace", "Remove").</summary>
        public static OprAction GetOprAction(string opr)
        {
            if (string.Compare(opr, "Replace", true) == 0)
                return OprAction.Replace;
            if (string.Compare(opr, "Remove", true) == 0)
                return OprAction.Remove;
            return OprAction.Add;
        }

        #endregion

        #region Tree of user-defined fields

        /// <summary>
        /// The fields by folder, each with the value the dialog will set (or remove); a click opens
        /// the field's value dialog for the record. Inactive fields only with showHidden.
        /// </summary>
        public void DisplayUdf(TreeView tvw, UdfDefinitionList udfDefs, bool showHidden, string entryKey)
        {
            tvw.Nodes.Clear();
            if (udfDefs == null)
                return;
            string parentKey = m_Server.UrlEncode(entryKey ?? "");
            foreach (UdfDefinition def in udfDefs)
            {
                if (!showHidden && (def.Inactive || def.InInactiveFolder))
                    continue;
                TreeNodeCollection nodes = tvw.Nodes;
                if (!string.IsNullOrEmpty(def.Folder))
                {
                    TreeNode folder = null;
                    foreach (TreeNode node in tvw.Nodes)
                        if (node.Value == def.Folder)
                            folder = node;
                    if (folder == null)
                    {
                        folder = new TreeNode(m_Server.HtmlEncode(def.Folder), def.Folder);
                        folder.SelectAction = TreeNodeSelectAction.Expand;
                        tvw.Nodes.Add(folder);
                    }
                    nodes = folder.ChildNodes;
                }
                string value = "";
                if (MxRemove.IsMxRemoveField(def.Field))
                    value = def.Field.ToFriendlyString();
                else if (def.Field != null && def.Field.Modifiable)
                    value = def.Field.ToFriendlyString();
                string udfKey = m_Server.UrlEncode(def.Key ?? "");
                bool isSimpleType = def.DataType != UdfDefinition.dtTABLE || def.SingleSelect;
                TreeNode udfNode = new TreeNode(m_Server.HtmlEncode(def.FieldName + (value.Length > 0 ? ": " + value : "")), parentKey + udfKey);
                udfNode.NavigateUrl = string.Format("javascript:{0}('{1}', '{2}', 'edit', 'ed-{1}{2}', 'rm-{1}{2}', false);",
                    isSimpleType ? "OpenSimpleUDFValueDlg" : "OpenTableUDFValueDlg", parentKey, udfKey);
                nodes.Add(udfNode);
            }
        }

        #endregion

        #region Applying values

        /// <summary>
        /// Applies the dialog's values of user-defined fields (handledList: those with a Field set
        /// by the dialog) to the record: a table field's chosen items are added to those it has
        /// (bAdd) or put in their place; other fields get the value; MxRemove removes the value.
        /// The basic-info fields (e-mail addresses, website) are left to UpdateUDFItem.
        /// </summary>
        public static void UpdateUDFList(UdfDefinitionList recordList, UdfDefinitionList handledList, string recordKey, bool bAdd, UdfAccess udfAccess, User user)
        {
            if (handledList == null)
                return;
            foreach (UdfDefinition handled in handledList)
            {
                if (handled.Field == null || (!handled.Field.Modifiable && !MxRemove.IsMxRemoveField(handled.Field)))
                    continue;
                if (handled.TypeId == (int)MxUDF.MXUDF_EMAIL1 || handled.TypeId == (int)MxUDF.MXUDF_EMAIL2 ||
                    handled.TypeId == (int)MxUDF.MXUDF_EMAIL3 || handled.TypeId == (int)MxUDF.MXUDF_WEBSITE)
                    continue;
                UdfDefinition onRecord = FindByKey(recordList, handled.Key);
                if (onRecord == null)
                    continue;
                OprAction action = MxRemove.IsMxRemoveField(handled.Field) ? OprAction.Remove : (bAdd ? OprAction.Add : OprAction.Replace);
                UpdateUDFItem(onRecord, handled, recordKey, action, udfAccess,
                    user.Rights.UdfInsert.Value, user.Rights.UdfModify.Value, user.Rights.UdfDelete.Value);
            }
        }

        /// <summary>
        /// Applies one field's value (inHandle.Field) to the record, whose present value is
        /// onRecord.Field: Remove takes the value away (a table field only the chosen items, or
        /// all of them for MxRemove), Add adds a table field's chosen items to its present ones,
        /// Replace and a field that is no table put the value in place; each as far as the rights
        /// given allow.
        /// </summary>
        public static void UpdateUDFItem(UdfDefinition onRecord, UdfDefinition inHandle, string recordKey, OprAction action, UdfAccess udfAccess, bool insertAllowed, bool modifyAllowed, bool deleteAllowed)
        {
            MxField value = inHandle.Field;
            if (value == null)
                return;
            bool hasValue = HasValue(onRecord.Field);
            MxTable present = onRecord.Field as MxTable;
            MxTable chosen = value as MxTable;

            if (action == OprAction.Remove || MxRemove.IsMxRemoveField(value))
            {
                if (!hasValue || !deleteAllowed)
                    return;
                if (present != null && chosen != null)
                {
                    MxTable rest = (MxTable)onRecord.NewEmptyField(false);
                    foreach (Option option in present.Items)
                        if (!Contains(chosen, option))
                            rest.Items.Add(option);
                    if (rest.Items.Count == present.Items.Count)
                        return;
                    if (rest.Items.Count > 0)
                    {
                        if (modifyAllowed)
                            udfAccess.Update(rest, recordKey);
                        return;
                    }
                }
                udfAccess.Delete(KeyedField(onRecord), recordKey);
                return;
            }

            MxField toWrite = value;
            if (action == OprAction.Add && present != null && chosen != null && hasValue)
            {
                MxTable both = (MxTable)onRecord.NewEmptyField(false);
                foreach (Option option in present.Items)
                    both.Items.Add(option);
                foreach (Option option in chosen.Items)
                    if (!Contains(both, option))
                        both.Items.Add(option);
                toWrite = both;
            }
            toWrite.Key = onRecord.Key;
            if (hasValue)
            {
                if (modifyAllowed)
                    udfAccess.Update(toWrite, recordKey);
            }
            else if (insertAllowed)
            {
                udfAccess.Insert(toWrite, recordKey);
            }
        }

        private static UdfDefinition FindByKey(UdfDefinitionList list, string key)
        {
            if (list != null)
                foreach (UdfDefinition def in list)
                    if (def.Key == key)
                        return def;
            return null;
        }

        private static bool HasValue(MxField field)
        {
            if (field == null || MxRemove.IsMxRemoveField(field))
                return false;
            if (field is MxTable)
                return ((MxTable)field).Items.Count > 0;
            if (field is MxString)
                return !string.IsNullOrEmpty(((MxString)field).Value);
            if (field is MxDateTime)
                return !string.IsNullOrEmpty(((MxDateTime)field).Value);
            // A definition read with no value holds a plain field.
            return field.GetType() != typeof(MxField);
        }

        private static bool Contains(MxTable table, Option option)
        {
            foreach (Option item in table.Items)
                if (item.Key == option.Key || item.FieldValue == option.FieldValue)
                    return true;
            return false;
        }

        private static MxField KeyedField(UdfDefinition def)
        {
            MxField field = def.NewEmptyField(false);
            field.Key = def.Key;
            return field;
        }

        #endregion
    }
}
