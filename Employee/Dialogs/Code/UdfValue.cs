using System;
using System.Globalization;
using System.Web.UI.WebControls;
using Valraria.Data;

namespace Valraria.Employee.Dialogs.UDF
{
    /// <summary>
    /// The value of one user-defined field of a record (UdfValue.aspx?entrykey=…&amp;defkey=…&amp;mode=…), as the UDFs tab
    /// and the global edit dialogs hold it in the session (the record's UDF lists, UDFSessionID): a table field's items
    /// are ticked, any other field's value is typed. OK puts the value into that list, where the record's save (or the
    /// global edit) takes it; in "view" mode it is stored at once. Then the window closes.
    /// </summary>
    public class UdfValue : Valraria.Web.MaxData
    {
        protected Label udfName;
        protected TextBox dlgValue;
        protected CheckBoxList dlgTableValue;
        protected Button OkButton;
        protected Label lblError;

        private UdfDefinition CurrentUdf;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            string entryKey = Request.QueryString["entrykey"] ?? "";
            string listName = UDFSessionID.DefineUDFSessionID(entryKey);
            foreach (string name in new[] { "__addUdfList" + entryKey, listName, listName + "_sys" })
                if (CurrentUdf == null && Session[name] is UdfDefinitionList)
                    foreach (UdfDefinition udf in (UdfDefinitionList)Session[name])
                        if (udf.Key == Request.QueryString["defkey"])
                            CurrentUdf = udf;
            if (CurrentUdf == null)
            {
                lblError.Text = ((RenvaZa.StrResourceMgr)Session["StringResourceManager"]).GetString(-1, "MSG_UDF_VALUE_NOT_OPEN");
                OkButton.Visible = false;
                return;
            }
            udfName.Text = Server.HtmlEncode(CurrentUdf.FieldName);
            bool isTable = CurrentUdf.DataType == UdfDefinition.dtTABLE;
            dlgTableValue.Visible = isTable;
            dlgValue.Visible = !isTable;
            if (!IsPostBack)
            {
                if (isTable)
                {
                    foreach (Option item in CurrentUdf.Items)
                    {
                        ListItem box = new ListItem(item.DisplayValue, item.FieldValue);
                        if (CurrentUdf.Field is MxTable)
                            foreach (Option chosen in ((MxTable)CurrentUdf.Field).Items)
                                box.Selected |= chosen.FieldValue == item.FieldValue;
                        dlgTableValue.Items.Add(box);
                    }
                }
                else if (!(CurrentUdf.Field is MxTable) && CurrentUdf.Field.GetType() != typeof(MxField))
                    dlgValue.Text = CurrentUdf.Field.ToFriendlyString(CultureInfo.InvariantCulture.Name);
            }
        }

        protected void OkButton_Click(object sender, EventArgs e)
        {
            MxField field = CurrentUdf.Field;
            bool isNew = field.GetType() == typeof(MxField);
            if (isNew)
                field = CurrentUdf.NewEmptyField(true);
            try
            {
                if (field is MxTable)
                {
                    ((MxTable)field).Items.Clear();
                    foreach (Option item in CurrentUdf.Items)
                        if (dlgTableValue.Items.FindByValue(item.FieldValue) != null && dlgTableValue.Items.FindByValue(item.FieldValue).Selected)
                            ((MxTable)field).Items.Add(item);
                }
                else if (field is MxString)
                    ((MxString)field).Value = dlgValue.Text;
                else if (field is MxDouble)
                    ((MxDouble)field).Value = dlgValue.Text.Trim().Length == 0 ? 0 : double.Parse(dlgValue.Text, CultureInfo.InvariantCulture);
                else if (field is MxDateTime)
                    ((MxDateTime)field).Value = dlgValue.Text.Trim();
            }
            catch (FormatException)
            {
                lblError.Text = ((RenvaZa.StrResourceMgr)Session["StringResourceManager"]).GetString(-1, "MSG_UDF_VALUE_INVALID");
                return;
            }
            field.Key = CurrentUdf.Key;
            CurrentUdf.Field = field;
            CurrentUdf.UserInt |= isNew ? 1 : 2;
            if (string.Equals(Request.QueryString["mode"], "view", StringComparison.OrdinalIgnoreCase))
            {
                UdfAccess access = Master.CreateUdfAccess(LoginString);
                if (isNew)
                    access.Insert(field, Request.QueryString["entrykey"]);
                else
                    access.Update(field, Request.QueryString["entrykey"]);
                CurrentUdf.UserInt &= ~3;
            }
            ClientScript.RegisterStartupScript(GetType(), "close", "window.returnValue = true; window.close();", true);
        }
    }
}
