/*
 * Holds one search condition: a field taken from a MaxField, an equal or not-equal test, and a
 * list of ValuesRange values joined by AND or OR. BuildListItem renders the condition as a short
 * readable line. Custom ISerializable code writes the fields and each range under fixed keys and
 * reads them back. A helper type resolves to one shared instance that has no value list.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using Valraria.Data;


namespace Valraria.External.Dialogs.AdvSearch {
	[Serializable]
	public class ValueSet : ISerializable
	{
		/// <summary>
		/// True joins values with AND, false with OR, matching MatchAll and MatchOneOrMore.
		/// </summary>
		public bool Conditions;
		public string FieldName;
		public string _fieldCode;
		public bool IsEqual;
		public bool IsTable;
		public bool IsDate;
		public bool NoLike;
		public int MaxFieldID;
		private int _maxFieldType;

		public ArrayList Values; // Collection of ValuesRanges
	
		public const bool MatchAll = true;
		public const bool MatchOneOrMore = false;

		public ValueSet(MaxField maxField)
		{
			IsEqual			= true;

			MaxFieldID		= maxField.ID;
			_maxFieldType	= maxField.Type;
			FieldName		= maxField.Label;
			FieldCode		= maxField.Key;
			Conditions		= false;
			// The field type decides first, but a definition, when present, overrides it by its
			// data type.
			IsTable			= (maxField.Type == MaxFieldType.SimpleTable);
			if (maxField.Definition != null)
				IsTable = (maxField.Definition.DataType == UdfDefinition.dtTABLE);
			IsDate			= maxField.IsDate;
			NoLike			= maxField.NoLike;
			Values			= new ArrayList();
		}
		public string FieldCode
		{
			set { _fieldCode = value; }
			// UDF fields are wrapped for the query, e.g. key abc reads as UDF, "abc"; the setter
			// and serialization keep the bare key.
			get 
			{ 
				if (_maxFieldType == MaxFieldType.UDF)
					return "UDF, \"" + _fieldCode + "\"";
				else
					return _fieldCode; 
			}
		}

		public int Count 
		{
			// Null-safe: the shared instance built by the private constructor has no list and
			// reports 0.
			get { return Values != null ? Values.Count : 0; }
		}
		public void Add (object From, object To)
		{
			Values.Add (new ValuesRange (From, To));
		}
		public void Change (int index, object From, object To)
		{
			// Out-of-range indexes are ignored without error; Remove does the same.
			if (index > -1 && index < Count)
				Values[index] = new ValuesRange (From, To);
		}
		public void Remove (int index)
		{
			if (index > -1 && index < Count)
				Values.RemoveAt (index);
		}
		public void SetConditions(bool Condition)
		{
			Conditions = Condition;
		}
		/// <summary>
		/// Example: field City, IsEqual, values Rome and Oslo, Conditions false gives City = 'Rome'
		/// OR 'Oslo'. Table fields show only From; other fields show From TO To when To is set. A
		/// result over 80 characters is cut to 80 and "..." is appended.
		/// </summary>
		public string BuildListItem()
		{
			string value = FieldName + (IsEqual ? " = " : " <> ");
			
			for (int i= 0; i < Count; i++)
			{
				ValuesRange range = (ValuesRange) Values[i];
				
				if (_maxFieldType == MaxFieldType.SimpleTable || IsTable)
				{
					value += range.From.ToString();
				}
				else
				{
					value += range.DisplayString();
				}
				
				if (i < (Count -1)) 
					value += Conditions ? " AND " : " OR ";
			}
			return value.Length > 80 ? value.Substring(0, 80) + "..." : value ;
		}

		#region Serialization
		private ValueSet()
		{ }

		public static ValueSet GetValueSet()
		{
			return theOneObject;
		}

		/// <summary>
		/// Key names must match GetObjectData; with Count zero, Values is left empty and Count reports
		/// 0.
		/// </summary>
		private ValueSet(SerializationInfo info, StreamingContext context)
		{
			Conditions		= (bool)info.GetValue ("Conditions", typeof (bool));
			FieldName		= (string)info.GetValue ("FieldName", typeof (string));
			_fieldCode		= (string)info.GetValue ("_fieldCode", typeof (string));
			IsEqual			= (bool)info.GetValue ("IsEqual", typeof (bool));
			IsTable			= (bool)info.GetValue ("IsTable", typeof (bool));
			IsDate			= (bool)info.GetValue ("IsDate", typeof (bool));
			NoLike			= (bool)info.GetValue ("NoLike", typeof (bool));
			MaxFieldID		= info.GetInt32 ("MaxFieldID");
			_maxFieldType	= info.GetInt32 ("_maxFieldType");
			
			int count		= info.GetInt32 ("Count");
			this.Values = new ArrayList ();
			
			if (count > 0)
			{
				this.Values = new ArrayList ();
				for (int i = 0; i < count; i++)
				{
					object from = info.GetValue ("From" + i.ToString(), typeof (object));
					object to   = info.GetValue ("To" + i.ToString(), typeof (object));
					this.Values.Add (new ValuesRange (from, to));
				}
			}
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue ("Conditions", Conditions);
			info.AddValue ("FieldName", FieldName);
			info.AddValue ("_fieldCode", _fieldCode);
			info.AddValue ("IsEqual", IsEqual);
			info.AddValue ("IsTable", IsTable);
			info.AddValue ("IsDate", IsDate);
			info.AddValue ("NoLike", NoLike);
			info.AddValue ("Count", Count);
			info.AddValue ("MaxFieldID", MaxFieldID);
			info.AddValue ("_maxFieldType", _maxFieldType);

			
			if (Count > 0)
			{
				for (int i = 0; i < Count; i++)
				{
					// The quoted forms of From and To are stored. On reading, ValuesRange keeps
					// text that is already quoted as it is, so values do not gain extra quotes.
					info.AddValue ("From" + i.ToString(), ((ValuesRange) Values[i]).From.ToString());
					info.AddValue ("To" + i.ToString(), ((ValuesRange) Values[i]).To.ToString());
				}
			}			
		}


		// special instance holder, object will be serialized only by type
		// rather then by binary content
		private static readonly ValueSet theOneObject = new ValueSet();
		#endregion
	}

	[Serializable]
	public sealed class ValueSetSerializationHelper: IObjectReference
	{
		/// <summary>
		/// Any deserialized helper is replaced by the one shared ValueSet instance.
		/// </summary>
		public object GetRealObject (StreamingContext context)   
		{
			return ValueSet.GetValueSet();
		}
	}
}
