using System;
using System.Linq;
using Valraria.Data;

namespace RenvaZa
{
	/// <summary>
	/// Class MaxField.
	/// </summary>
	public partial class MaxField {
		/// <summary>
		/// The m_key
		/// </summary>
		private string m_key;
		/// <summary>
		/// The m_b reserved
		/// </summary>
		private bool m_bReserved;
		/// <summary>
		/// The ID
		/// </summary>
		public int ID;
		/// <summary>
		/// The type
		/// </summary>
		public int Type;
		/// <summary>
		/// The class
		/// </summary>
		public int Class; 
		/// <summary>
		/// The UDF type id
		/// </summary>
		public int UdfTypeId; 
		/// <summary>
		/// The no like
		/// </summary>
		public bool NoLike;
		/// <summary>
		/// The is numeric
		/// </summary>
		public bool IsNumeric;
		/// <summary>
		/// The label
		/// </summary>
		public string Label;
		/// <summary>
		/// The folder
		/// </summary>
		public string Folder;
		/// <summary>
		/// The sort index
		/// </summary>
		public string SortIndex;
		/// <summary>
		/// The definition
		/// </summary>
		public UdfDefinition Definition;
		/// <summary>
		/// The entry picker parameter string
		/// </summary>
		public string EntryPickerParameterString;
		/// <summary>
		/// The m_b is date
		/// </summary>
		private bool m_bIsDate;
		/// <summary>
		/// The m_b is ab entry key
		/// </summary>
		private bool m_bIsAbEntryKey;
		/// <summary>
		/// The is not range
		/// </summary>
		public bool IsNotRange;

		/// <summary>
		/// The associated icon
		/// </summary>
		public int AssociatedIcon = 0;

		/// <summary>
		/// The do make range from previous
		/// </summary>
		public bool DoMakeRangeFromPrevious = false;

		/// <summary>
		/// Initializes a new instance of the <see cref="MaxField"/> class.
		/// </summary>
		/// <param name="FieldName">Name of the field.</param>
		public  MaxField(string FieldName)
		{
			// Label and key are both the field name, and every flag starts false, so the field is
			// a plain basic field.
			_MaxField(FieldName, FieldName, false, false, false);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MaxField"/> class.
		/// </summary>
		/// <param name="FieldName">Name of the field.</param>
		/// <param name="IsNotRangeValue">if set to <c>true</c> [is not range value].</param>
		public  MaxField(string FieldName, bool IsNotRangeValue)
		{
			// IsNotRange has to be set after _MaxField, because _MaxField always resets it to
			// false.
			_MaxField(FieldName, FieldName, false, false, false);
			IsNotRange = IsNotRangeValue;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MaxField"/> class.
		/// </summary>
		/// <param name="FieldLabel">The field label.</param>
		/// <param name="FieldName">Name of the field.</param>
		public  MaxField(string FieldLabel, string FieldName)
		{
			_MaxField(FieldLabel, FieldName, false, false, false);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MaxField"/> class.
		/// </summary>
		/// <param name="FieldLabel">The field label.</param>
		/// <param name="FieldName">Name of the field.</param>
		/// <param name="iAssociatedIcon">The i associated icon.</param>
		public  MaxField(string FieldLabel, string FieldName, int iAssociatedIcon)
		{
			// AssociatedIcon is set after _MaxField because _MaxField does not touch it.
			_MaxField(FieldLabel, FieldName, false, false, false);
			AssociatedIcon = iAssociatedIcon;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MaxField"/> class.
		/// </summary>
		/// <param name="FieldLabel">The field label.</param>
		/// <param name="FieldName">Name of the field.</param>
		/// <param name="IsDate">if set to <c>true</c> [is date].</param>
		public  MaxField(string FieldLabel, string FieldName, bool IsDate)
		{
			_MaxField(FieldLabel, FieldName, IsDate, false, false);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MaxField"/> class.
		/// </summary>
		/// <param name="FieldLabel">The field label.</param>
		/// <param name="FieldName">Name of the field.</param>
		/// <param name="IsDate">if set to <c>true</c> [is date].</param>
		/// <param name="bNoLike">if set to <c>true</c> [b no like].</param>
		public  MaxField(string FieldLabel, string FieldName, bool IsDate, bool bNoLike)
		{
		   _MaxField(FieldLabel, FieldName, IsDate, bNoLike, false);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MaxField"/> class.
		/// </summary>
		/// <param name="FieldLabel">The field label.</param>
		/// <param name="FieldName">Name of the field.</param>
		/// <param name="IsDate">if set to <c>true</c> [is date].</param>
		/// <param name="bNoLike">if set to <c>true</c> [b no like].</param>
		/// <param name="bIsNumeric">if set to <c>true</c> [b is numeric].</param>
		public  MaxField(string FieldLabel, string FieldName, bool IsDate, bool bNoLike, bool bIsNumeric)
		{
		   _MaxField(FieldLabel, FieldName, IsDate, bNoLike, bIsNumeric);
		}

		/// <summary>
		/// This helper method allows you to define a custom field that will show 
		/// up in the export fields dialog 
		/// </summary>
		/// <param name="FieldLabel">The field label.</param>
		/// <param name="FieldName">Name of the field.</param>
		/// <param name="isDate">if set to <c>true</c> [is date].</param>
		/// <param name="noLike">if set to <c>true</c> [no like].</param>
		/// <param name="bIsNumeric">if set to <c>true</c> [b is numeric].</param>
		public void _MaxField(string FieldLabel, string FieldName, bool isDate, bool noLike, bool bIsNumeric)
		{
			// ID, Class and UdfTypeId of -1 mark a basic field that has no UDF definition behind
			// it.
			ID = -1;
			m_key = FieldName;
			Type = (int)UdfType.BasicField;
			Label = FieldLabel;
			Folder = "";
			Class = -1; 
			m_bIsDate = isDate;
			NoLike = noLike;
			IsNumeric = bIsNumeric;
			SortIndex = "";
			UdfTypeId = -1;
			Definition = null;
			// m_bReserved is not reset here, so it stays at its default of false for basic fields.
			IsAbEntryKey = false;
			IsNotRange = false;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MaxField"/> class.
		/// </summary>
		/// <param name="UDF">The UDF.</param>
		public MaxField(UdfDefinition UDF) { InitUDF(UDF); }
		/// <summary>
		/// Initializes the UDF.
		/// </summary>
		/// <param name="UDF">The UDF.</param>
		public void InitUDF(UdfDefinition UDF) {
			// UDF fields come from the definition; number fields get both NoLike and IsNumeric,
			// and date fields get IsDate.
			m_key = UDF.Key;
			Type = (int)UdfType.UDF;
			Label = UDF.FieldName;
			Folder = UDF.Folder;
			Class = UDF.UserClass;
			SortIndex = UDF.AlternateSortValue;
			Definition = UDF;
			UdfTypeId = UDF.TypeId;
			NoLike = UDF.DataType == (int)UdfCriterionType.Number;
			IsNumeric = UDF.DataType == (int)UdfCriterionType.Number;
			m_bIsDate = UDF.DataType == (int)UdfCriterionType.Date;
			m_bReserved = false;
			IsAbEntryKey = false;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MaxField"/> class.
		/// </summary>
		/// <param name="udfTypeID">The udf type ID.</param>
		public MaxField(int udfTypeID) {
			// This reserved placeholder sets only UdfTypeId, so Key, Label and Folder stay null.
			UdfTypeId = udfTypeID;
			m_bReserved = true;
		}
		/// <summary>
		/// Gets a value indicating whether this instance is reserved.
		/// </summary>
		/// <value><c>true</c> if this instance is reserved; otherwise, <c>false</c>.</value>
		public bool IsReserved {
			get { return m_bReserved;}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is basic.
		/// </summary>
		/// <value><c>true</c> if this instance is basic; otherwise, <c>false</c>.</value>
		public bool IsBasic {
		   get {
			   // A field is basic if its class is Basic, or if its type is BasicField or
			   // BasicOther, so a UDF whose class is Basic also counts.
			   return ( (( Class == (int)UdfClass.Basic) || (Type == (int)UdfType.BasicField)) ||
				   (Type == (int)UdfType.BasicOther));
		   }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is date.
		/// </summary>
		/// <value><c>true</c> if this instance is date; otherwise, <c>false</c>.</value>
		public bool IsDate {
			get { return m_bIsDate;}
			set { m_bIsDate = value;}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is ab entry key.
		/// </summary>
		/// <value><c>true</c> if this instance is ab entry key; otherwise, <c>false</c>.</value>
		public bool IsAbEntryKey {
			get { return m_bIsAbEntryKey;}
			set { m_bIsAbEntryKey = value;}
		}

		/// <summary>
		/// Gets the full folder.
		/// </summary>
		/// <value>The full folder.</value>
		public string FullFolder {
			get {
				// Folder is added after a top-level name. With Folder "Address" this gives "Basic
				// Fields\Address", and with an empty Folder it gives just "Basic Fields\".
				string str = IsBasic ? "Basic Fields\\"  : "User-Defined Fields\\";
				return (str + this.Folder);
			}
		}

		/// <summary>
		/// Gets the key.
		/// </summary>
		/// <value>The key.</value>
		public string Key {
			get { return m_key;}
		}
	}
}
