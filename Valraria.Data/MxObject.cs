using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace Valraria.Data
{
    [Serializable]
    public partial class MxObject
    {
        /// <summary>
        /// Identifier of the record. Until the object is stored, an entry, opportunity or case (not
        /// a default one) has a new record's key, which tells its kind (MxKey.IsForObject); other
        /// objects have none.
        /// </summary>
        public string Key;

        public MxObject()
        {
        }

        /// <summary>
        /// Makes the object stand for the stored one of that key.
        /// </summary>
        public void ResetKey(string key)
        {
            Key = key;
        }
    }

    /// <summary>
    /// An address book object: a set of MxFields (and plain values) that the store saves and loads
    /// by name. Nested objects' fields are named "Outer.Inner".
    /// </summary>
    [Serializable]
    public partial class MxAbObject : MxObject
    {
        public MxAbObject()
        {
            foreach (KeyValuePair<string, MxField> field in Fields())
                if (field.Value.FieldName == null)
                    field.Value.FieldName = field.Key;
            SetFieldLabels();
            if ((this is AbEntry || this is Opportunity || this is CSCase) && !(this is DefaultEntry || this is DefaultOpportunityEntry || this is DefaultCSCaseEntry))
                Key = MxKey.NewKeyOf(GetType()); // a user's default entries are no records
        }

        private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, string> labels = new System.Collections.Concurrent.ConcurrentDictionary<string, string>();

        /// <summary>
        /// The label of a field: its name in words ("StateProvince" is "State Province", "Phone1" "Phone 1").
        /// </summary>
        internal static string LabelOf(string name)
        {
            return labels.GetOrAdd(name, n => System.Text.RegularExpressions.Regex.Replace(n.Substring(n.LastIndexOf('.') + 1),
                "(?<=[a-z])(?=[A-Z0-9])|(?<=[0-9])(?=[A-Za-z])|(?<=[A-Z])(?=[A-Z][a-z])", " "));
        }

        /// <summary>
        /// The stored name of the object's type.
        /// </summary>
        internal virtual string TypeName { get { return GetType().Name; } }

        /// <summary>
        /// Every MxField of the object, nested objects included, by stored name.
        /// </summary>
        internal IEnumerable<KeyValuePair<string, MxField>> Fields()
        {
            foreach (KeyValuePair<string, object> member in Members(this, ""))
                if (member.Value is MxField)
                    yield return new KeyValuePair<string, MxField>(member.Key, (MxField)member.Value);
        }

        /// <summary>
        /// Every stored value of the object by name: MxFields as their text, plain public values
        /// (text, numbers, flags) as theirs.
        /// </summary>
        internal Dictionary<string, string> GetValues()
        {
            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            Collect(this, "", values);
            return values;
        }

        /// <summary>
        /// Sets the values that the store read; names the object doesn't have are passed over.
        /// </summary>
        internal void SetValues(IDictionary<string, string> values)
        {
            foreach (KeyValuePair<string, string> value in values)
                SetValue(value.Key, value.Value);
        }

        /// <summary>
        /// The value of one field by stored name or by a field's FieldName, ignoring case; null when
        /// there is no such field.
        /// </summary>
        public string GetFieldValue(string name)
        {
            if (string.Equals(name, "Key", StringComparison.OrdinalIgnoreCase))
                return Key;
            string value;
            if (GetValues().TryGetValue(name, out value))
                return value;
            foreach (KeyValuePair<string, MxField> field in Fields())
                if (string.Equals(field.Value.FieldName, name, StringComparison.OrdinalIgnoreCase))
                    return field.Value.StoredValue;
            return null;
        }

        /// <summary>
        /// Takes the fields of incoming that callers may change (Modifiable) and that the caller
        /// gave a value (null text means "not sent"); the others keep their value.
        /// </summary>
        internal void MergeFrom(MxAbObject incoming)
        {
            foreach (KeyValuePair<string, MxField> field in incoming.Fields())
            {
                string value = field.Value.StoredValue;
                if (field.Value.Modifiable && value != null)
                    SetValue(field.Key, value);
            }
        }

        /// <summary>
        /// Takes the key and every value of source, an object of the same kind.
        /// </summary>
        internal void CopyFrom(MxAbObject source)
        {
            SetValues(source.GetValues());
            Key = source.Key;
        }

        internal bool SetValue(string name, string value)
        {
            object owner = this;
            string[] path = name.Split('.');
            for (int i = 0; i < path.Length - 1 && owner != null; i++)
            {
                FieldInfo nested = Member(owner, path[i]);
                owner = nested == null ? null : nested.GetValue(owner) as MxAbObject;
            }
            FieldInfo info = owner == null ? null : Member(owner, path[path.Length - 1]);
            if (info == null)
                return false;
            object current = info.GetValue(owner);
            if (current is MxField)
                ((MxField)current).StoredValue = value;
            else if (IsPlain(info.FieldType))
                info.SetValue(owner, FromText(value, info.FieldType));
            else
                return false;
            return true;
        }

        private static FieldInfo Member(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
        }

        private static IEnumerable<KeyValuePair<string, object>> Members(object owner, string prefix)
        {
            foreach (FieldInfo info in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (info.DeclaringType == typeof(MxObject))
                    continue;
                object value = info.GetValue(owner);
                if (value is MxAbObject)
                {
                    foreach (KeyValuePair<string, object> inner in Members(value, prefix + info.Name + "."))
                        yield return inner;
                }
                else if (value is MxField || IsPlain(info.FieldType))
                    yield return new KeyValuePair<string, object>(prefix + info.Name, value);
            }
        }

        private static void Collect(object owner, string prefix, Dictionary<string, string> values)
        {
            foreach (KeyValuePair<string, object> member in Members(owner, prefix))
            {
                MxField field = member.Value as MxField;
                values[member.Key] = field != null ? field.StoredValue : ToText(member.Value);
            }
        }

        private static bool IsPlain(Type type)
        {
            return type == typeof(string) || type == typeof(bool) || type == typeof(int) || type == typeof(long)
                || type == typeof(double) || type == typeof(DateTime) || type.IsEnum;
        }

        private static string ToText(object value)
        {
            if (value == null)
                return null;
            if (value is bool)
                return (bool)value ? "1" : "0";
            if (value is DateTime)
                return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            if (value is Enum)
                return Convert.ToInt32(value).ToString(CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static object FromText(string text, Type type)
        {
            if (type == typeof(string))
                return text;
            if (string.IsNullOrEmpty(text))
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type == typeof(bool))
                return text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
            if (type.IsEnum)
                return Enum.ToObject(type, int.Parse(text, CultureInfo.InvariantCulture));
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// A list of library objects as the Read…List methods return it.
    /// </summary>
    [Serializable]
    public partial class MxList<T> : List<T>
    {
        public MxList()
        {
        }

        /// <summary>
        /// Adds an item and gives its index.
        /// </summary>
        public new int Add(T item)
        {
            base.Add(item);
            return Count - 1;
        }

        public T Item(int index)
        {
            return this[index];
        }
    }
}
