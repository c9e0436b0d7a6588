using System;

namespace Valraria.Data
{
    /// <summary>
    /// A change of one field by a user: whether the value changed, and its record in the
    /// address book of the latest login of this process.
    /// </summary>
    public class LogChange : MxAccess
    {
        private readonly string userName;
        private readonly string fieldName;
        private readonly string oldValue;
        private string newValue;

        public LogChange(string sUserName, string sFieldName, string sOld, string sNew)
        {
            userName = sUserName;
            fieldName = sFieldName;
            oldValue = sOld;
            newValue = sNew;
        }

        /// <summary>
        /// Whether the new value differs from the old one (no value and "" are the same).
        /// </summary>
        public bool IsChanged()
        {
            return !string.Equals(oldValue ?? "", newValue ?? "", StringComparison.Ordinal);
        }

        /// <summary>
        /// Takes the final new value and records the change when there is one.
        /// </summary>
        public void Update(string sNew)
        {
            if (string.IsNullOrEmpty(fieldName))
                throw new MxException("No field was named.", "A change is logged for a field.");
            newValue = sNew;
            if (!IsChanged())
                return;
            LogChangeRecord record = new LogChangeRecord();
            record.UserName.Value = string.IsNullOrEmpty(userName) ? Session.UserId : userName;
            record.FieldName.Value = fieldName;
            record.OldValue.Value = oldValue;
            record.NewValue.Value = newValue;
            record.DateTime.SetValue(System.DateTime.Now);
            InsertObject(record);
        }
    }

    /// <summary>
    /// One logged change of a field.
    /// </summary>
    internal class LogChangeRecord : MxAbObject
    {
        public MxString UserName = new MxString();
        public MxString FieldName = new MxString();
        public MxString OldValue = new MxString();
        public MxString NewValue = new MxString();
        public MxDateTime DateTime = new MxDateTime();
        public MxString Creator = new MxString();
    }
}
