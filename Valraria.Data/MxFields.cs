using System;
using System.Globalization;

namespace Valraria.Data
{
    /// <summary>
    /// One value of a library object with its description. The store keeps a field as text:
    /// StoredValue converts between the value and that text.
    /// </summary>
    [Serializable]
    public partial class MxField
    {
        public string Key;
        public bool OptionListDefined = false;
        public bool OptionListExclusive = false;
        public bool Mandatory = false;
        public int OptionListId = 0;
        public string ResourceId;
        public bool Modifiable = true;
        public string FieldLabel = null;
        public string FieldName = null;
        public object Tag;

        internal virtual string StoredValue { get { return null; } set { } }
    }

    [Serializable]
    public partial class MxString : MxField
    {
        public bool MustBeUserOrGroupKey = false;
        public bool MustBeUserKey = false;
        public int MaximumCharacters = 0;
        public int MinimumCharacters = 0;
        public string Value;

        internal override string StoredValue { get { return Value; } set { Value = value; } }
    }

    [Serializable]
    public class MxInteger : MxField
    {
        public int Value;
        public int MaximumValue = 0;
        public int MinimumValue = 0;

        internal override string StoredValue
        {
            get { return Value.ToString(CultureInfo.InvariantCulture); }
            set { Value = string.IsNullOrEmpty(value) ? 0 : int.Parse(value, CultureInfo.InvariantCulture); }
        }
    }

    [Serializable]
    public class MxLong : MxField
    {
        public int MaximumValue = 0;
        public int MinimumValue = 0;
        public int Value;

        internal override string StoredValue
        {
            get { return Value.ToString(CultureInfo.InvariantCulture); }
            set { Value = string.IsNullOrEmpty(value) ? 0 : int.Parse(value, CultureInfo.InvariantCulture); }
        }
    }

    [Serializable]
    public partial class MxDouble : MxField
    {
        public int DecimalPlaces = 0;
        public double MaximumValue = double.MaxValue;   // no upper bound unless a field sets one
        public double MinimumValue = 0;
        public double Value;

        internal override string StoredValue
        {
            get { return Value.ToString("R", CultureInfo.InvariantCulture); }
            set { Value = string.IsNullOrEmpty(value) ? 0 : double.Parse(value, CultureInfo.InvariantCulture); }
        }
    }

    [Serializable]
    public class MxBoolean : MxField
    {
        public bool Value;

        internal override string StoredValue
        {
            get { return Value ? "1" : "0"; }
            set { Value = value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase); }
        }
    }

    /// <summary>
    /// Date and time travel as text: DateValue "yyyy-MM-dd", TimeValue "HH:mm:ss", Value both, as
    /// MxDateTimePattern says.
    /// </summary>
    [Serializable]
    public partial class MxDateTime : MxField
    {
        public const string DatePattern = "yyyy-MM-dd";
        public const string TimePattern = "HH:mm:ss";

        public int NullPossible = 0;
        public string TimeValue = "";
        public string DateValue = "";
        private string value = "";
        private string valueDate = "", valueTime = ""; // DateValue and TimeValue as Value last left them

        /// <summary>
        /// The date and time as text; setting it to a date and time sets DateValue and TimeValue too.
        /// </summary>
        public string Value
        {
            get { return value; }
            set
            {
                this.value = value;
                DateTime parsed;
                if (!string.IsNullOrEmpty(value) && DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
                {
                    DateValue = parsed.ToString(DatePattern, CultureInfo.InvariantCulture);
                    TimeValue = parsed.ToString(TimePattern, CultureInfo.InvariantCulture);
                }
                valueDate = DateValue;
                valueTime = TimeValue;
            }
        }

        public const string MxDateTimePattern = DatePattern + " " + TimePattern;

        internal override string StoredValue
        {
            get
            {
                if (!string.IsNullOrEmpty(Value) && DateValue == valueDate && TimeValue == valueTime)
                    return Value;
                if (string.IsNullOrEmpty(DateValue) && string.IsNullOrEmpty(TimeValue))
                    return null;
                return ((DateValue ?? "") + " " + (TimeValue ?? "")).Trim();
            }
            set
            {
                DateTime parsed;
                if (!string.IsNullOrEmpty(value) && DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
                    SetValue(parsed);
                else
                {
                    DateValue = TimeValue = null;
                    Value = value;
                }
            }
        }

        internal void SetValue(DateTime value)
        {
            DateValue = value.ToString(DatePattern, CultureInfo.InvariantCulture);
            TimeValue = value.ToString(TimePattern, CultureInfo.InvariantCulture);
            Value = DateValue + " " + TimeValue;
        }
    }

    [Serializable]
    public class MxTable : MxField
    {
        public OptionList Items = new OptionList();

        internal override string StoredValue { get { return null; } set { } }
    }

    [Serializable]
    public partial class MxKey
    {
        public MxKey()
        {
        }
    }

    [Serializable]
    public class MxFieldInfo
    {
        public MxFieldInfo()
        {
        }
    }
}
