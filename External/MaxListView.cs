/*
 * Builds a catalogue of searchable fields for the AbEntry and CSCase record kinds. Each subclass
 * constructor first adds a fixed array of built-in fields, whose IDs become their list positions.
 * It then reads reserved detail-field definitions, which only fill placeholders already in the
 * list, and, if allowed, appends user-defined field definitions. MaxField records the label, key,
 * type (0 built-in, 1 from a definition, 2 user-linked), class, folder and flags, and IsBasic
 * splits the catalogue into basic and user-defined fields. IDs are positions at add time, and Sort
 * reorders the list without updating them.
 */
using System;
using System.Web;
using System.Collections;
using System.Collections.Generic;
using Valraria.Web;
using Valraria.Data;

namespace Valraria.External
{
    /// <summary>
    /// Owns the list of fields; each add stamps the field's ID with its list position, and filling
    /// reserved placeholders depends on lookups by Key and by type ID.
    /// </summary>
    public class MaxFields
    {
        /// <summary>
        /// Holds only MaxField instances because AddFieldToArray is the sole adder; the casting
        /// foreach loops below rely on this.
        /// </summary>
        private ArrayList Fields;
		
        public MaxFields()
        {
            Fields = new ArrayList();
        }

        /// <summary>
        /// Basic fields are those of class 1, or of type 0 or 2, less reserved placeholders that no
        /// detail field filled; the caller gets an enumerator over a fresh list, so changing Fields
        /// later does not disturb it.
        /// </summary>
        public IEnumerator GetBasicFields()
        {
            ArrayList fs = new ArrayList();
            foreach (MaxField f in Fields)
            {
				if (f.IsBasic && !f.IsReserved)
					fs.Add(f);
            }
            return fs.GetEnumerator();
        }

        /// <summary>
        /// Returns a fresh list of every non-basic field, that is, Type 1 with a Class other than
        /// 1. A placeholder has Type 0, so it is basic and never appears here.
        /// </summary>
        public IEnumerator GetUDFs()
        {
            ArrayList fs = new ArrayList();
            foreach (MaxField f in Fields)
            {		
				if (!f.IsBasic)
					fs.Add(f);
            }
            return fs.GetEnumerator();
        }

        /// <summary>
        /// There is no bounds check of its own, so an out-of-range index throws from ArrayList;
        /// after Sort, an index and a field's ID may differ.
        /// </summary>
        public MaxField GetFieldByIndex(int index)
        {
            return (MaxField)Fields[index];
        }

        /// <summary>
        /// Matches on Key with an ordinal-insensitive culture compare; returns the first match or
        /// null when none exists. Placeholders not yet filled (no Key) match nothing.
        /// </summary>
        public MaxField GetFieldByID(string ID)
        {
            foreach (MaxField f in Fields)
            {
                if (f.Key != null && f.Key.CompareTo(ID) == 0)
                {                    
                    return f;
                }
            }

            return null;
        }
        /// <summary>
        /// Returns the current position, which can differ from the stored ID once Sort has
        /// reordered the list; -1 when not found. Placeholders not yet filled (no Key) match nothing.
        /// </summary>
        private int GetFieldIndex(MaxField fieldToFind)
        {
            int i = 0;
            foreach (MaxField f in Fields)
            {
                if (f.Key != null && f.Key.CompareTo(fieldToFind.Key) == 0)
                {
                    return i;
                }
                i++;
            }
            return -1;
        }

        /// <summary>
        /// Returns the first still-unfilled placeholder with the given type ID, or null; InitUDF
        /// clears the reserved flag, so a filled placeholder is not returned again.
        /// </summary>
        public MaxField GetReservedFieldByTypeID(int typeID)
        {
            foreach (MaxField f in Fields)
            {
                if (f.IsReserved && f.UdfTypeId == typeID)
                {
                    return f;
                }
            }
            return null;
        }

        public void Add(MaxField field)
        {
            AddFieldToArray(field);
        }

        public void AddList(MaxField[] fields)
        {
            foreach (MaxField field in fields)
            {
                AddFieldToArray(field);
            }
        }

        /// <summary>
        /// Has two modes. With ReservedOnly, each definition only fills a matching unfilled
        /// placeholder, a definition without one is dropped, and no field is added. Otherwise each
        /// definition becomes a new field appended at the end. In both modes Class is forced to the
        /// given value, overriding the UserClass that InitUDF copied.
        /// </summary>
        public void AddList(UdfDefinitionList fields, int Class, bool ReservedOnly)
        {
            MaxField maxField = null;
            foreach (UdfDefinition field in fields)
            {
                if (ReservedOnly)
                {
                    if ((maxField=GetReservedFieldByTypeID(field.TypeId)) != null)
                    {
                        maxField.InitUDF(field);
                        maxField.Class = Class;
                        // The placeholder had no Key before InitUDF, so its position is found
                        // again through the new Key; this matches its old ID unless Sort ran
                        // earlier.
                        maxField.ID = GetFieldIndex(maxField);
                    }
                }
                else
                {
                    maxField = new MaxField(field);
                    maxField.Class = Class;
                    AddFieldToArray(maxField);
                }
            }
        }

        /// <summary>
        /// Reorders in place but leaves each field's ID at its old position, so
        /// GetFieldByIndex(f.ID) may no longer return f afterwards.
        /// </summary>
        public void Sort(IComparer comparer)
        {
            Fields.Sort(comparer);
        }

        private void AddFieldToArray(MaxField field)
        {			
            // ArrayList.Add returns the new element's index, so IDs run 0, 1, 2 in add order; for
            // example, the fourth field added gets ID 3.
            int Index = Fields.Add(field);
            field.ID = Index;
        }
    }

    public class AbEntryFields : MaxFields
    {
        /// <summary>
        /// Order matters here: the fixed fields, including the three placeholders with type IDs
        /// 60030, 60031 and 60035, must be in the list before the reserved pass, because that pass
        /// only fills existing placeholders.
        /// </summary>
        public AbEntryFields(AddressBookMaster m_maxAb, string LoginString, bool UDFReadAllowed)
        {
            AbEntry o = new AbEntry();
            o.SetFieldLabels();
            Contact c = new Contact();
            c.SetFieldLabels();

            // Labels come from a fresh AbEntry and Contact after SetFieldLabels. Placeholders made
            // with the int constructor have no Key or Label until a detail field fills them.
            MaxField[] mArray = 
			{
				new MaxFieldUser(o.AccountManager.FieldLabel, "AccountManager", o.AccountManager),
				new MaxField(o.CurrentAddress.AddressLine1.FieldLabel, "AddressLine1"),
				new MaxField(o.CurrentAddress.AddressLine2.FieldLabel, "AddressLine2"),
				new MaxField(60030),
				new MaxField(o.CurrentAddress.City.FieldLabel, "City"),
				new MaxField(c.CompanyName.FieldLabel, "CompanyName"),
				new MaxField(o.CurrentAddress.Country.FieldLabel, "Country"),
				new MaxField(o.CreationDate.FieldLabel, "CreationDate", true),	
				new MaxFieldUser(o.Creator.FieldLabel, "Creator", o.Creator),
				new MaxField(o.Department.FieldLabel, "Department"),
				new MaxField(o.Division.FieldLabel, "Division"),
				new MaxField(60031),
				new MaxField(o.EmailAddress1.FieldLabel, "EmailAddress1"),
				new MaxField(o.EmailAddress1Description.FieldLabel, "EmailAddress1Description"),
				new MaxField(o.EmailAddress2Description.FieldLabel, "EmailAddress2Description"),
				new MaxField(o.EmailAddress3Description.FieldLabel, "EmailAddress3Description"),
				new MaxField(c.FirstName.FieldLabel, "FirstName"),
				new MaxField(o.ClientId.FieldLabel, "ClientId"),
				new MaxField(o.LastModifyDate.FieldLabel, "LastModifyDate", true),
				new MaxField(c.LastName.FieldLabel, "LastName"),
				new MaxFieldUser(o.ModifiedBy.FieldLabel, "ModifiedBy", o.ModifiedBy),
				new MaxField(c.MrMs.FieldLabel, "MrMs"),
				new MaxFieldUser(o.Owner.FieldLabel, "Owner", o.Owner),
				new MaxField(o.Phone1Extension.FieldLabel, "Phone1Extension"),
				new MaxField(o.Phone1.FieldLabel, "Phone1"),
				new MaxField(o.Phone1Description.FieldLabel, "Phone1Description"),
				new MaxField(o.Phone2Extension.FieldLabel, "Phone2Extension"),
				new MaxField(o.Phone2.FieldLabel, "Phone2"),
				new MaxField(o.Phone2Description.FieldLabel, "Phone2Description"),
				new MaxField(o.Phone3Extension.FieldLabel, "Phone3Extension"),
				new MaxField(o.Phone3.FieldLabel, "Phone3"),
				new MaxField(o.Phone3Description.FieldLabel, "Phone3Description"),
				new MaxField(o.Phone4Extension.FieldLabel, "Phone4Extension"),
				new MaxField(o.Phone4.FieldLabel, "Phone4"),
				new MaxField(o.Phone4Description.FieldLabel, "Phone4Description"),	
				new MaxField(60035),
				new MaxField(c.Position.FieldLabel, "Position"),
				new MaxField(c.ReportsTo.FieldLabel, "ReportsTo"),
				new MaxField(c.Salutation.FieldLabel, "Salutation"),
				new MaxField(o.CurrentAddress.StateProvince.FieldLabel, "StateProvince"),	
				new MaxField("Website", "Website"),
				new MaxField(o.CurrentAddress.ZipCode.FieldLabel, "ZipCode")
            };
	        
            AddList(mArray);
			
			DetailFieldAccess dfAccess = m_maxAb.CreateDetailFieldAccess(LoginString);
            // The Key of a newly constructed AbEntry is passed as the record-kind argument to both
            // definition reads.
            string key = new AbEntry().Key;
            // Reserved definitions get class 1, so once they fill a placeholder they count as
            // basic fields.
            AddList(dfAccess.ReadUdfDefinitionList(key), 1, true);
            if (UDFReadAllowed)
            {
                UdfAccess udAccess = m_maxAb.CreateUdfAccess(LoginString);
                // User-defined fields are read only when UDFReadAllowed is set; with class 0 and
                // Type 1 they are listed by GetUDFs.
                AddList(udAccess.ReadUdfDefinitionList(key), 0, false);
            }
        }
    }

    public class CSCaseFields : MaxFields
    {
        /// <summary>
        /// Follows the same build sequence as AbEntryFields, but its fixed array holds no
        /// placeholders, so in the reserved pass every definition finds no match and is dropped.
        /// </summary>
        public CSCaseFields(AddressBookMaster m_maxAb, string LoginString, bool UDFReadAllowed)
        {
            CSCase o = new CSCase();
            o.SetFieldLabels();

            // Fields built from a single label, Description and Subject, use that label as their
            // Key as well.
            MaxField[] mArray = 
			{
				new MaxFieldUser(o.AssignedTo.FieldLabel, "AssignedTo", o.AssignedTo),
				new MaxField(o.BillableTime.FieldLabel, "BillableTime", false, true),
				new MaxField(o.BillingRate.FieldLabel, "BillingRate", false, true),
				new MaxFieldUser(o.FeeType.FieldLabel, "FeeType", o.FeeType),
				new MaxField(o.CaseNumber.FieldLabel, "CaseNumber"),
				new MaxField(o.Origin.FieldLabel, "Origin"),
				new MaxFieldUser(o.CaseOwner.FieldLabel, "CaseOwner", o.CaseOwner),
				new MaxField(o.Queue.FieldLabel, "Queue"),
				new MaxField(o.Reason.FieldLabel, "Reason"),
				new MaxField(o.Type.FieldLabel, "Type"),
				new MaxFieldUser(o.Category.FieldLabel, "Category", o.Category),
				new MaxField("Company / Individual", "CompanyIndividual"),
				new MaxField(o.ContactName.FieldLabel, "ContactKey", false, true),
				new MaxFieldUser(o.Creator.FieldLabel, "Creator", o.Creator),
				new MaxField(o.CreationDate.FieldLabel, "CreationDate", true),
				new MaxField(o.Description.FieldLabel),
				new MaxField(o.DeadlineDate.FieldLabel, "DeadlineDate", true),
				new MaxField(o.LastModifyDate.FieldLabel, "LastModifyDate", true),
				new MaxFieldUser(o.ModifiedBy.FieldLabel, "ModifiedBy", o.ModifiedBy),
				new MaxFieldUser(o.Priority.FieldLabel, "Priority", o.Priority),
				new MaxFieldUser(o.Product.FieldLabel, "Product", o.Product),
				new MaxField(o.ResolvedDate.FieldLabel, "ResolvedDate", true),
				new MaxFieldUser(o.ResolvedBy.FieldLabel, "ResolvedBy", o.ResolvedBy),
				new MaxFieldUser(o.Severity.FieldLabel, "Severity", o.Severity),
				new MaxField(o.Subject.FieldLabel)
            };
	        
            AddList(mArray);
			
			string key = new CSCase().Key;
            DetailFieldAccess dfAccess = m_maxAb.CreateDetailFieldAccess(LoginString);
            AddList(dfAccess.ReadUdfDefinitionList(key), 1, true);
            if (UDFReadAllowed)
            {
                UdfAccess udAccess = m_maxAb.CreateUdfAccess(LoginString);
                AddList(udAccess.ReadUdfDefinitionList(key), 0, false);
            }
        }
    }

    /// <summary>
    /// A searchable field. Type is 0 for built-in fields, 1 after InitUDF and 2 for MaxFieldUser;
    /// Class is -1 for built-ins made by the string constructors and is set by AddList for
    /// definitions.
    /// </summary>
    public class MaxField
    {
        private bool bReserved;
        private string key;
        public int Type;
        public int Class;
        public string SortIndex;
        public UdfDefinition Definition;
        public int UdfTypeId;
        public string Label;
        public string Folder;
        public int ID;
        public Boolean _IsDate;
        public Boolean NoLike;

        /// <summary>
        /// In this single-name form the name serves as both the label and the Key.
        /// </summary>
        public MaxField(string FieldName)
        {
            _MaxField(FieldName, FieldName, false, false);
        }
        public MaxField(string FieldLabel, string FieldName)
        {
            _MaxField(FieldLabel, FieldName, false, false);
        }
        public MaxField(string FieldLabel, string FieldName, bool IsDate)
        {
            _MaxField(FieldLabel, FieldName, IsDate, false);
        }
        public MaxField(string FieldLabel, string FieldName, bool IsDate, bool bNoLike)
        {
            _MaxField(FieldLabel, FieldName, IsDate, bNoLike);
        }
        /// <summary>
        /// Shared initializer for the string constructors. Because it is public, calling it on an
        /// existing field resets that field to a Type 0 built-in. It leaves bReserved unchanged.
        /// </summary>
        public void _MaxField(string FieldLabel, string FieldName, bool isDate, bool noLike)
        {
            Type = 0;
            key = FieldName;
            Label = FieldLabel;
            Folder = "";
            Class = -1;
            Definition = null;
            SortIndex = "";
            ID = -1;
            UdfTypeId = -1;
            _IsDate = isDate;
            NoLike = noLike;
        }

        public MaxField(UdfDefinition UDF)
        {
            InitUDF(UDF);
        }
        /// <summary>
        /// Public so that AddList can turn a reserved placeholder into a real field in place; it
        /// clears bReserved but leaves ID unchanged. NoLike and _IsDate follow the definition's
        /// data type, double and date respectively.
        /// </summary>
        public void InitUDF(UdfDefinition UDF)
        {
            Type = 1;
            key = UDF.Key;
            Label = UDF.FieldName;
            Folder = UDF.Folder;
            Class = UDF.UserClass;
            SortIndex = UDF.AlternateSortValue;
            Definition = UDF;
            UdfTypeId = UDF.TypeId;
            NoLike = UDF.DataType == UdfDefinition.dtDOUBLE;
            _IsDate = UDF.DataType == UdfDefinition.dtDATE;
            bReserved = false;
        }

        /// <summary>
        /// Placeholder constructor: only UdfTypeId, SortIndex and the reserved flag are set. Key,
        /// Label and Folder stay null and Type and Class stay 0, so the field counts as basic and
        /// matches no Key lookup.
        /// </summary>
        public MaxField(int udfTypeID)
        {
            UdfTypeId = udfTypeID;
            SortIndex = "";
            bReserved = true;
        }

        public bool IsReserved
        {
            get { return bReserved; }
        }
        public bool IsBasic
        {
            // For example, a Type 1 field with Class 1 is basic and one with Class 0 is
            // user-defined; Type 0 and Type 2 fields are basic whatever their class.
            get { return Class == 1 || Type == 0 || Type == 2; }
        }
        public bool IsDate
        {
            get { return _IsDate; }
        }
        public string FullFolder
        {
            get
            {
                // For example, a user-defined field in Folder "Sales" yields "User-Defined
                // Fields\Sales"; for a placeholder, Folder is null and the concatenation gives
                // just the prefix.
                string mainFolder = (IsBasic) ? "Basic Fields\\" : "User-Defined Fields\\";
                return mainFolder + Folder;
            }
        }
        public string Key
        {
            get { return key; }
        }
    }

    /// <summary>
    /// A built-in field tied to an MxField; Type 2 keeps it basic while setting it apart from plain
    /// Type 0 fields.
    /// </summary>
    public class MaxFieldUser : MaxField
    {
        public MxField mxField;

        public MaxFieldUser(string FieldLabel, string FieldName, MxField mxfield)
            : base(FieldLabel, FieldName)
        {
            mxField = mxfield;
            // Set after the base constructor, which assigned Type 0.
            Type = 2;
        }
    }
}
