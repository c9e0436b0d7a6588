/*
 * Describes searchable fields and turns parsed search conditions into grouped value sets. MaxField
 * holds a field's key, label, folder and type flags, built either from a name (Type 0) or from a
 * UdfDefinition (Type 1). MxRemove is a shared symbolic field whose friendly text is always
 * "Remove". SearchStringParser picks a field catalogue by owner type, and its protected overrides
 * take filter boundaries and conditions, resolve the field and display text, and append a
 * ValueRange to the current ValueSet. Conditions on the same field inside one filter scope share a
 * set, and only non-empty sets are added to ValueSetArray.
 */
using System;
using System.Collections;

using Valraria.Data;
using Valraria.Web;

namespace Valraria.Employee
{
    /// <summary>
    /// A MxField class to represent remove (all values assigned) symbolically.
    /// </summary>
    public class MxRemove : MxField
    {
        /// <summary>
        /// Backing field for Instance, created on the first read.
        /// </summary>
        private static MxRemove m_Inst = null;

        public MxRemove()
        {
        }

        public override string ToFriendlyString()
        {
            return "Remove";
        }

        public override string ToFriendlyString(string sCultureString)
        {
            return "Remove";
        }

        public static MxRemove Instance
        {
            get
            {
                // The first access creates the instance and later reads return that same object.
                if (m_Inst == null)
                    m_Inst = new MxRemove();

                return m_Inst;
            }
        }

        public static bool IsMxRemoveField(MxField field)
        {
            // This is an exact type match, so a null field or a subclass of MxRemove gives false.
            if (field != null && typeof(MxRemove) == field.GetType())
                return true;

            return false;
        }
    }

    public class MaxField
    {
        private string m_key;
        private bool m_bReserved;

        public MaxField(string FieldName)
        {
            // Label and key both take FieldName, and all flags are false.
            _MaxField(FieldName, FieldName, false, false, false);
        }

        public MaxField(string FieldName, bool IsNotRangeValue)
        {
            _MaxField(FieldName, FieldName, false, false, false);
            // This is set after _MaxField because that helper resets IsNotRange to false.
            IsNotRange = IsNotRangeValue;
        }

        public MaxField(string FieldLabel, string FieldName)
        {
            _MaxField(FieldLabel, FieldName, false, false, false);
        }

        public MaxField(string FieldLabel, string FieldName, int iAssociatedIcon)
        {
            _MaxField(FieldLabel, FieldName, false, false, false);
            // Only this constructor sets AssociatedIcon; the others leave it at 0.
            this.AssociatedIcon = iAssociatedIcon;
        }

        public MaxField(string FieldLabel, string FieldName, bool IsDate)
        {
            _MaxField(FieldLabel, FieldName, IsDate, false, false);
        }

        public MaxField(string FieldLabel, string FieldName, bool IsDate, bool bNoLike)
        {
            _MaxField(FieldLabel, FieldName, IsDate, bNoLike, false);
        }

        public MaxField(string FieldLabel, string FieldName, bool IsDate, bool bNoLike, bool bIsNumeric)
        {
            _MaxField(FieldLabel, FieldName, IsDate, bNoLike, bIsNumeric);
        }

        /// <summary>
        /// Shared initializer for name-based fields. It marks the field as Type 0, sets ID, Class
        /// and UdfTypeId to -1 and leaves it without a definition, so IsBasic is true and
        /// FullFolder starts with "Basic Fields". The key is FieldName, while Label may differ from
        /// it. It never touches m_bReserved or AssociatedIcon.
        /// </summary>
        public void _MaxField(string FieldLabel, string FieldName, bool isDate, bool noLike, bool bIsNumeric)
        {
            this.ID = -1;
            m_key = FieldName;
            this.Type = 0;
            this.Label = FieldLabel;
            this.Folder = "";
            this.Class = -1;
            this.m_bIsDate = isDate;
            NoLike = noLike;
            IsNumeric = bIsNumeric;
            SortIndex = "";
            UdfTypeId = -1;
            this.Definition = null;
            IsAbEntryKey = false;
            IsNotRange = false;
        }

        public MaxField(UdfDefinition UDF)
        {
            InitUDF(UDF);
        }

        /// <summary>
        /// Copies a UDF definition into a Type 1 field keyed by the definition's Key. Numeric UDFs
        /// get both NoLike and IsNumeric, date UDFs get IsDate, and any other data type leaves all
        /// three false. ID and IsNotRange are not set here.
        /// </summary>
        public void InitUDF(UdfDefinition UDF)
        {
            m_key = UDF.Key;
            this.Type = 1;
            this.Label = UDF.FieldName;
            this.Folder = UDF.Folder;
            this.Class = UDF.UserClass;
            this.SortIndex = UDF.AlternateSortValue;
            Definition = UDF;
            UdfTypeId = UDF.TypeId;
            NoLike = UDF.DataType == (int)UdfDefinition.UdfDataType.UB_DATA_NUMERIC;
            IsNumeric = UDF.DataType == (int)UdfDefinition.UdfDataType.UB_DATA_NUMERIC;
            m_bIsDate = UDF.DataType == (int)UdfDefinition.UdfDataType.UB_DATA_DATE;
            m_bReserved = false;
            IsAbEntryKey = false;
        }

        /// <summary>
        /// Reserved placeholder: only UdfTypeId is set, so Key, Label and Folder stay null and Type
        /// stays 0, which makes IsBasic report true.
        /// </summary>
        public MaxField(int udfTypeID)
        {
            UdfTypeId = udfTypeID;
            m_bReserved = true;
        }

        public bool    IsReserved            { get { return m_bReserved; } }
        /// <summary>
        /// A name-built field is basic whatever its class, while a Type 1 UDF is basic only when
        /// its Class is 1.
        /// </summary>
        public bool    IsBasic               { get { return Class == 1 || Type == 0 || Type == 2; } }
        public bool    IsDate                { get { return m_bIsDate; } set { m_bIsDate = value; } }
        public bool    IsAbEntryKey          { get { return m_bIsAbEntryKey; } set { m_bIsAbEntryKey = value; } }
        /// <summary>
        /// For example, a Type 1 field with Class 2 and Folder "Sales" gives "User-Defined
        /// Fields\Sales", and a basic field with an empty Folder gives "Basic Fields\".
        /// </summary>
        public string  FullFolder            { get { string ff = IsBasic ? "Basic Fields\\" : "User-Defined Fields\\"; return ff + Folder; } }
        public string  Key                   { get { return m_key; } }

        public int     ID;
        public int     Type;
        public int     Class;
        public int     UdfTypeId;
        public int     AssociatedIcon;

        public bool    NoLike;
	public bool    IsNumeric;
        public bool    DoMakeRangeFromPrevious; 
        public bool    IsNotRange;

        public string  Label;
        public string  Folder;
        public string  SortIndex;

        public UdfDefinition Definition;

        public string  EntryPickerParameterString;



        private bool m_bIsDate;
        private bool m_bIsAbEntryKey;
    }




    /// <summary>
    /// Builds ValueSetArray from a search string. The constructor loads the string and the field
    /// catalogue, SetFilters runs the inherited SetFiltersGeneric, and the protected overrides
    /// below receive filter boundaries and conditions.
    /// </summary>
    public class SearchStringParser : MxSearchString
    {
        /// <summary>
        /// True between DoStartFilter and DoEndFilter. While it is set, TryToClose keeps the
        /// current set open so that later conditions on the same field can join it.
        /// </summary>
        private bool               ScopeInside;
        private ValueSet           m_pCurrentValueSet;
        private UdfAccess          m_pUdfAccess;
        private DetailFieldAccess  m_pDetFieldAccess;
        private string             m_sOwnerType;
        /// <summary>
        /// Match mode given to each newly opened set; DoStartFilter sets it true only for filter
        /// type 1.
        /// </summary>
        private bool               DoMatchAllCondition = true;

        public ArrayList           ValueSetArray;
        private MaxFields          Fields;

        private MaxDataContainer   m_oMaxDataContainer;
        private OptionAccess       m_oOptionAccess;




        public SearchStringParser(MaxDataContainer MxDataPageContainer, string OwnerType, string SearchString, UdfAccess UdfAccessObject, DetailFieldAccess DetailFieldAccessObject)
        {
            InitString(SearchString);
            ValueSetArray    = new ArrayList();
            m_pUdfAccess     = UdfAccessObject;
            m_pDetFieldAccess= DetailFieldAccessObject;
            m_sOwnerType     = OwnerType;
            m_oMaxDataContainer       = MxDataPageContainer;
            // m_oMaxDataContainer must be assigned before this line and before GetFields, because
            // both read it.
            m_oOptionAccess  = m_oMaxDataContainer.MasterBook.CreateOptionAccess(m_oMaxDataContainer.LoginString);
            GetFields(OwnerType);
        }

        private void GetFields (string OwnerType)
        {
            // Any other owner type leaves Fields null.
            switch (OwnerType)
            {
                case "ABENTRY":
                    Fields = new MaxAbEntryFields(m_oMaxDataContainer.Page.Session, m_oMaxDataContainer.MasterBook, m_oMaxDataContainer.LoginString, m_oMaxDataContainer.CurrentUser.Rights.UdfRead.Value);
                    break;
                case "CSCASE":
                    Fields = new MaxCSCaseFields(m_oMaxDataContainer.Page.Session, m_oMaxDataContainer.MasterBook, m_oMaxDataContainer.LoginString, m_oMaxDataContainer.CurrentUser.Rights.UdfRead.Value);
                    break;
                case "OPPORTUNITY":
                    Fields = new MaxOpportunityFields(m_oMaxDataContainer.Page.Session, m_oMaxDataContainer.MasterBook, m_oMaxDataContainer.LoginString, m_oMaxDataContainer.CurrentUser.Rights.UdfRead.Value);
                    break;
                case "TASK":
                    Fields = new MaxTaskFields(m_oMaxDataContainer.Page.Session, m_oMaxDataContainer.MasterBook, m_oMaxDataContainer.LoginString, m_oMaxDataContainer.CurrentUser.Rights.UdfRead.Value);
                    break;
            }
        }



        public void SetFilters ()
        {
            SetFiltersGeneric();
        }




        protected override string VerifyField(string FieldName, int dummy)
        {
            // The field name is accepted unchanged and the int argument is ignored.
            return FieldName;
        }




        private void OpenValueSet(MaxField oMaxField)
        {
           m_pCurrentValueSet = new ValueSet(oMaxField);
           m_pCurrentValueSet.DoMatchAll = DoMatchAllCondition;
        }





        private  void CloseValueSet()
        {
           if (m_pCurrentValueSet != null)
           {
              // Empty sets are discarded, so a set that was opened but never received a value
              // never reaches ValueSetArray.
              if (m_pCurrentValueSet.Count > 0)
              {
                 ValueSetArray.Add(m_pCurrentValueSet);
              }
              m_pCurrentValueSet = null;
           }
        }


        protected override void DoStartFilter(int iType)
        {
           // Type 1 means every condition must match; any other value means any condition may
           // match.
           DoMatchAllCondition = (1 == iType);

           if ((m_pCurrentValueSet != null) && (m_pCurrentValueSet.DoMatchAll != DoMatchAllCondition))
           {  // In the case of a<b or a>c    We do need to close the current valueset and open a new one
              CloseValueSet();
              m_pCurrentValueSet = null;
           }

           ScopeInside = true;
        }

        protected override void DoEndFilter()
        {
           CloseValueSet();
           ScopeInside = false;
        }

        protected override void DoKeyFilter(string sKeyValue)
        {
        }

        protected override void DoEqualFilter(string sFriendlyField, string sField, string sSearch, bool bNeg)
        {
            // This is null when sField is not in the catalogue, and the code then falls back to a
            // plain field built from the label.
            MaxField fld = Fields.GetFieldByID(sField);

            // Equal and not-equal conditions on the same field may not share a set, so a change
            // of sign starts a new one.
            if (m_pCurrentValueSet != null && m_pCurrentValueSet.IsEqual != !bNeg
                && m_pCurrentValueSet.FieldCodeClean == ((fld != null && fld.Type == 2) ? fld.Key : sField))
            {
                CloseValueSet();
            }

            string sSearchDisplay = sSearch;
            string sSearchData = "";
            bool bOptionedSearch = false;

            // Type 2 fields are option fields: the set is keyed by fld.Key, the shown text comes
            // from the option list, and the raw code is kept as data. For example, a search for
            // "3" whose option displays "Hot" stores ValueRange("Hot", "3").
            if ( fld != null && fld.Type == 2 )
            {
                SetCurrentValueSet(fld);

                OptionList oOptList = m_oOptionAccess.ReadSearchList(((MaxFieldUser)fld).mxField);
                sSearchDisplay = GetOptionListItemDisplayValue(oOptList, sSearch);
                sSearchData = sSearch;
                bOptionedSearch = true;
            }

            if (!bOptionedSearch)
            {
                string sFriendlyField2 = Fields.GetFieldLabelByCleanCode(sFriendlyField);
                // Other fields use sField as the key with NoLike set; the display is the raw text
                // and the data stays empty.
                SetCurrentValueSet(new MaxField(sFriendlyField2, sField, false, true));
            }

            m_pCurrentValueSet.IsEqual = !bNeg;

            // A case-insensitive match on the no-value code replaces both display and data,
            // overriding any option lookup done above.
            if (String.Compare(sSearch, NoValueAssignedCode, true) == 0) 
            { 
                sSearchDisplay = NoValueAssignedValue; 
                sSearchData = NoValueAssignedCode; 
            }

            m_pCurrentValueSet.Values.Add(new ValueRange(sSearchDisplay, sSearchData));

            TryToClose();
        }

        protected override void DoEqualFilterUDF(string sFieldKey, string sSearch, bool bNeg)
        {
           // This is null when neither UDF access nor detail-field access knows the key. The
           // condition is then dropped, but TryToClose still runs.
           UdfDefinition udfDef = GetUdfDefinition(sFieldKey);

           if (udfDef != null)
           {
               // A set with the same key but the opposite sign is closed, so equal and not-equal
               // values stay in separate sets.
               if (m_pCurrentValueSet != null && m_pCurrentValueSet.FieldCodeClean == udfDef.Key && m_pCurrentValueSet.IsEqual != !bNeg)
               {
                   CloseValueSet();
                   m_pCurrentValueSet = null;
               }

               // A new MaxField is built on each call, but SetCurrentValueSet reuses the open set
               // when its key matches.
               SetCurrentValueSet(new MaxField(udfDef));

               m_pCurrentValueSet.IsEqual = !bNeg;
               string sSearchD = GetUdfDefinitionItemDisplayValue(udfDef, sSearch);

               // Only the display text is replaced here; the raw code stays as data.
               if (String.Compare(sSearch, NoValueAssignedCode, true) == 0) 
                 sSearchD = NoValueAssignedValue;

               m_pCurrentValueSet.Values.Add(new ValueRange(sSearchD, sSearch));
           }
           TryToClose();
        }

        protected override void DoLikeFilter(string sFriendlyField, string sField, string sSearch, bool bNeg)
        {
            string sFriendlyField2 = Fields.GetFieldLabelByCleanCode(sFriendlyField);

            SetCurrentValueSet(new MaxField(sFriendlyField2, sField, false, false));

            m_pCurrentValueSet.IsEqual = !bNeg;
            // Only one trailing % is removed, so "Smi%" becomes "Smi". The pattern is stored as
            // display text with empty data.
            if (sSearch.EndsWith("%"))
            {
                sSearch = sSearch.Substring(0, sSearch.Length - 1);
            }
            m_pCurrentValueSet.Values.Add(new ValueRange(sSearch, ""));
            TryToClose();
        }

        protected override void DoLikeFilterUDF(string sFieldKey, string sSearch, bool bNeg)
        {
           UdfDefinition udfDef = GetUdfDefinition(sFieldKey);
           if (udfDef != null)
           {
               SetCurrentValueSet(new MaxField(udfDef));

               m_pCurrentValueSet.IsEqual = !bNeg;
               string sSearchD = GetUdfDefinitionItemDisplayValue(udfDef, sSearch);
               // The trim applies to the display value found for the pattern, not to the raw
               // input.
               if (sSearchD.EndsWith("%"))
               {
                   sSearchD = sSearchD.Substring(0, sSearchD.Length - 1);
               }
               m_pCurrentValueSet.Values.Add(new ValueRange(sSearchD, ""));
           }
           TryToClose();
        }

        protected override void DoRangeFilter(string sFriendlyField, string sField, string sMin, string sMax, bool bNeg)
        {
           string sFriendlyField2 = Fields.GetFieldLabelByCleanCode(sFriendlyField);

           MaxField oMaxField = new MaxField(sFriendlyField2, sField, false, true);
           SetCurrentValueSet(oMaxField);

           m_pCurrentValueSet.IsEqual = !bNeg;
           // A range is stored as one ValueRange with min and max as its two parts; for example,
           // bounds 10 and 20 become ValueRange("10", "20").
           m_pCurrentValueSet.IsRange = true; 
           m_pCurrentValueSet.Values.Add(new ValueRange(sMin, sMax));

           TryToClose();
        }

        protected override void DoRangeFilterUDF(string sFieldKey, string sMin, string sMax, bool bNeg)
        {
           UdfDefinition pUdfDef = GetUdfDefinition(sFieldKey);
           if (pUdfDef != null)
           {
               SetCurrentValueSet(new MaxField(pUdfDef));

               m_pCurrentValueSet.IsEqual = !bNeg;
               m_pCurrentValueSet.IsRange = true;
               // Each bound is mapped to its option display text separately, and a bound with no
               // matching option passes through unchanged.
               string sSearchDMin = GetUdfDefinitionItemDisplayValue(pUdfDef, sMin);
               string sSearchDMax = GetUdfDefinitionItemDisplayValue(pUdfDef, sMax);
               m_pCurrentValueSet.Values.Add(new ValueRange(sSearchDMin, sSearchDMax));
           }
           TryToClose();
        }

        /// <summary>
        /// Opens a set when none exists. Otherwise it replaces the open set if the set's
        /// FieldCodeClean differs from the field's Key. When the keys match, the passed field is
        /// discarded, so the set keeps the label and flags of the field that opened it.
        /// </summary>
        private void SetCurrentValueSet(MaxField oMaxField)
        {
            if (m_pCurrentValueSet == null)
                OpenValueSet(oMaxField);

            // if FieldClass is the same, then it's used by a single value set.
            if (m_pCurrentValueSet.FieldCodeClean != oMaxField.Key)
            {
                CloseValueSet();
                OpenValueSet(oMaxField);
            }
        }

        /// <summary>
        /// Outside a filter scope, each condition becomes its own closed set at once. Inside a
        /// scope, the set stays open until a different field, a mode change or DoEndFilter closes
        /// it.
        /// </summary>
        private void TryToClose()
        {
            if (ScopeInside)
                return;

            if (m_pCurrentValueSet != null)
            {
                CloseValueSet();
            }
        }

        /// <summary>
        /// Returns the Key of a freshly created record of the owner type, which scopes UDF
        /// definition lookups. Any other owner type throws.
        /// </summary>
        private string GetParentKey()
        {
            switch (m_sOwnerType)
            {
                case "ABENTRY":
                    return (new AbEntry()).Key;
                case "CSCASE":
                    return (new CSCase()).Key;
                case "OPPORTUNITY":
                    return (new Opportunity()).Key;
                case "TASK":
                    return (new Data.Task()).Key;
            }
            throw new Exception("SearchStringParser :: Invalid OwnerType. Only AbEntry, CSCase, or Opportunity objects are supported.");

        }


        /// <summary>
        /// UDF definitions are searched first and detail fields second. The first match is used,
        /// and null means neither source had one.
        /// </summary>
        private UdfDefinition GetUdfDefinition(string Key)
        {
            UdfDefinitionList udfDefList = m_pUdfAccess.ReadUdfDefinitionList(this.GetParentKey(), Key);
            if (udfDefList.Count == 0)
            {
                udfDefList = m_pDetFieldAccess.ReadUdfDefinitionList(this.GetParentKey(), Key);
                if (udfDefList.Count == 0)
                    return null;
            }

            return udfDefList.Item(0);
        }

        private string GetUdfDefinitionItemDisplayValue(UdfDefinition UdfDef, string FieldValue)
        {
            // Returns the option's display text for an exact, case-sensitive value match, and
            // otherwise the value itself; a null definition also returns the value.
            if ( UdfDef != null )
            {
                foreach (Option op in UdfDef.Items)
                {
                    if ( op.FieldValue == FieldValue )
                        return op.DisplayValue;
                }
            }

            return FieldValue;
        }

        private string GetOptionListItemDisplayValue(OptionList List, string FieldValue)
        {
            // Same lookup as for UDF options, but over an option list read for an option field.
            foreach (Option op in List)
            {
                if (op.FieldValue == FieldValue)
                    return op.DisplayValue;
            }

            return FieldValue;
        }
    }
}
