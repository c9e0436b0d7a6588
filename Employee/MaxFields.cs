/*
 * Builds and queries ordered lists of field descriptors for address-book entries, support cases
 * and opportunities. MaxFields keeps MaxField objects in one ArrayList and sets each field's ID to
 * its position when it is appended; removals and reserved updates recompute IDs from the position
 * of the first field with the same key. Each subclass constructor runs the same sequence: append
 * built-in fields from a literal array, fill reserved entries from UDF definitions read through a
 * detail-field access, then, when UDFReadAllowed is true, append the definitions read through a
 * UDF access, sorted by UDFComparer. Key lookups ignore case.
 */
using System.Collections;
using Valraria.Data;
using Valraria.Employee.Comparers;
using RenvaZa;
using System.Web.SessionState;

namespace Valraria.Employee {
  public class MaxFields {
    /// <summary>
    /// Holds the fields in list order; Sort reorders this list in place but does not reassign any
    /// ID, so after a sort an ID need not equal the position.
    /// </summary>
    private ArrayList Fields;

    public MaxFields() {
      this.Fields = new ArrayList();
    }

    /// <summary>
    /// Filters the copied, optionally name-sorted list down to fields whose IsBasic is set and
    /// returns an enumerator over that new list.
    /// </summary>
    public IEnumerator GetBasicFields(bool DoSort) {
      ArrayList list = new ArrayList();
      // This is a copy, so sorting leaves the order of this.Fields and every field's ID as they
      // are.
      ArrayList fields = new ArrayList(this.Fields);
      if(DoSort)
        fields.Sort(new MaxFieldComparerByName());
      foreach(MaxField field in fields) {
        if(field.IsBasic) list.Add(field);
      }
      return list.GetEnumerator();
    }

    /// <summary>
    /// Takes the fields whose IsBasic is false in list order, then always sorts them with
    /// MaxFieldUDFComparer; the returned list is new, so sorting it leaves this.Fields unchanged.
    /// </summary>
    public ArrayList GetUDFs() {
      ArrayList list = new ArrayList();
      foreach(MaxField field in this.Fields) {
        if(!field.IsBasic) list.Add(field);
      }
      list.Sort(new MaxFieldUDFComparer());
      return list;
    }

    /// <summary>
    /// Upper-cases both sides so "city" matches a key "City"; fields with a null Key are skipped
    /// and the first match wins. FieldCode must not be null, since ToUpper is called on it.
    /// </summary>
    public MaxField GetFieldByCleanCode(string FieldCode) {
      foreach(MaxField field in this.Fields) {
        if(field.Key != null && field.Key.ToUpper().CompareTo(FieldCode.ToUpper()) == 0) {
          return field;
        }
      }
      return null;
    }

    public string GetFieldLabelByCleanCode(string FieldCode) {
      foreach(MaxField field in this.Fields) {
        if(field.Key != null && field.Key.ToUpper().CompareTo(FieldCode.ToUpper()) == 0) {
          return field.Label;
        }
      }
      // With no match the code itself comes back as the label, so an unknown "Foo" yields "Foo".
      return FieldCode;
    }

    public MaxField GetFieldByIndex(int index) {
      // Index is the list position; a value outside 0..Count-1 makes ArrayList throw
      // ArgumentOutOfRangeException.
      return (MaxField) this.Fields[index];
    }

    /// <summary>
    /// Matches on the Key string exactly like GetFieldByCleanCode, ignoring case; the int overload
    /// below matches on UdfTypeId instead.
    /// </summary>
    public MaxField GetFieldByID(string ID) {
      foreach(MaxField field in this.Fields) {
        if(field.Key != null && field.Key.ToUpper().CompareTo(ID.ToUpper()) == 0) {
          return field;
        }
      }
      return null;
    }

    public MaxField GetFieldByID(int UdfID) {
      foreach(MaxField field in this.Fields) {
        // Returns the first field with this type id, whether or not it is reserved.
        if(field.UdfTypeId == UdfID) {
          return field;
        }
      }
      return null;
    }

    /// <summary>
    /// Gives the position of the first field whose key equals this field's key ignoring case, or -1
    /// for a null field, a null key or no match. Two fields sharing a key both get the first one's
    /// position.
    /// </summary>
    private int GetFieldIndex(MaxField fieldToFind) {
      if(fieldToFind == null || fieldToFind.Key == null)
        return -1;
      string strFieldKey = fieldToFind.Key.ToUpper();
      int iCounter = 0;
      foreach(MaxField field in this.Fields) {
        if(field != null && field.Key != null)
          if(field.Key.ToUpper().CompareTo(strFieldKey) == 0)
            return iCounter;
        iCounter++;
      }
      return -1;
    }

    public MaxField GetReservedFieldByTypeID(int typeID) {
      foreach(MaxField field in this.Fields) {
        // Only fields marked IsReserved qualify, so a plain UDF with the same type id is never
        // returned here.
        if(field.IsReserved && (field.UdfTypeId == typeID))
          return field;
      }
      return null;
    }

    public void Add(MaxField field) {
      this.AddFieldToArray(field);
    }

    public void AddList(MaxField[] fields) {
      foreach(MaxField field in fields) {
        // Null entries are skipped, which lets the subclass arrays use null for fields that are
        // switched off.
        if(field != null)
          this.AddFieldToArray(field);
      }
    }

    public void AddList(UdfDefinitionList fields, int Class, bool ReservedOnly) {
      foreach(UdfDefinition field in fields) {
        // In this mode nothing is appended: each definition only completes an existing reserved
        // field with the same TypeId, and definitions with no such field are ignored.
        if(ReservedOnly) {
          MaxField _field;
          _field = GetReservedFieldByTypeID(field.TypeId);
          if(_field != null) {
            _field.InitUDF(field);
            _field.Class = Class;
            // The field keeps its list position, but InitUDF may change its key, so the ID is
            // recomputed from the position of the first field with that key.
            _field.ID = GetFieldIndex(_field);
          }
        } else {
          // Otherwise every definition becomes a new field with the given Class and goes on the
          // end of the list.
          MaxField _field = new MaxField(field);
          _field.Class = Class;
          this.AddFieldToArray(_field);
        }
      }
    }

    public void Sort(IComparer comparer) {
      this.Fields.Sort(comparer);
    }

    private void AddFieldToArray(MaxField field) {
      // ArrayList.Add returns the new element's index, which becomes the ID; the third field added
      // to an empty list gets ID 2. Nothing checks for duplicates.
      int Id = this.Fields.Add(field);
      field.ID = Id;
    }

    protected void RemoveFromList(int iUdfTypeId) {
      // Only the first field with this type id is removed; the break is required because removing
      // during a foreach invalidates the enumerator, and the next MoveNext would throw
      // InvalidOperationException.
      foreach(MaxField item in Fields)
        if(item.UdfTypeId == iUdfTypeId) {
          Fields.Remove(item);
          break;
        }
      // Every remaining ID is recomputed from key position, even when nothing was removed; a field
      // with a null Key gets -1.
      foreach(MaxField item in Fields)
        item.ID = GetFieldIndex(item);
    }
  }

  public class MaxAbEntryFields : MaxFields {

    /// <summary>
    /// The session must hold a StrResourceMgr under "StringResourceManager"; a value of another
    /// type makes the cast throw InvalidCastException.
    /// </summary>
    public MaxAbEntryFields(HttpSessionState Session, AddressBookMaster m_maxAb, string LoginString, bool UDFReadAllowed)
      : base() {
      // To determine if the UDFS for Addressbooks / Contacts also should appear in the Company / Activity Fields list:
      DetailFieldAccess m_udfAccess = m_maxAb.CreateDetailFieldAccess(LoginString);
      // Reads the ABENTRY definitions once; they decide below whether the 59900 entry is created
      // and later complete the reserved entries.
      UdfDefinitionList m_udfList = UdfManager.ReadUdfDefinitionList(Session, m_udfAccess, "ABENTRY", string.Empty);
      StrResourceMgr LangResMgr = (StrResourceMgr) Session["StringResourceManager"];
      bool bArrayMandatoryUDFExists = false;

      // The loop stops at the first definition with type id 59900; only then does the array start
      // with an entry for it.
      foreach(UdfDefinition item in m_udfList) {
        if(item.TypeId == 59900) {
          bArrayMandatoryUDFExists = true;
          break;
        }
      }

      // These fresh instances serve only as label sources: SetFieldLabels fills the FieldLabel
      // values read in the array below.
      Company m_company = new Company();
      AbEntry m_abEntry = new AbEntry();
      Contact m_contact = new Contact();
      m_abEntry.SetFieldLabels();
      m_company.SetFieldLabels();
      m_contact.SetFieldLabels();
      bool territoryMgmtAvailable = Editions.isTerritoryManagementAvailable(Session);

      // Array order becomes list order and therefore ID. Null entries are dropped by AddList, so
      // later IDs shift: without the 59900 entry, AccountManager gets ID 0 instead of 1, and
      // without territory management the last two fields move up by two.
      MaxField[] fields = new MaxField[] {
        bArrayMandatoryUDFExists ? new MaxField(59900) : null,
        new MaxFieldUser(m_abEntry.AccountManager.FieldLabel, "AccountManager", m_abEntry.AccountManager),
        new MaxField(m_abEntry.CurrentAddress.AddressLine1.FieldLabel, "AddressLine1"),
        new MaxField(m_abEntry.CurrentAddress.AddressLine2.FieldLabel, "AddressLine2"),
        new MaxField(60030),
        new MaxField(m_abEntry.CurrentAddress.City.FieldLabel, "City"),
        new MaxField(m_contact.CompanyName.FieldLabel, "CompanyName"),
        new MaxField(m_abEntry.CurrentAddress.Country.FieldLabel, "Country"),
        new MaxField(m_contact.CreationDate.FieldLabel, "CreationDate", true),
        new MaxFieldUser(m_abEntry.Creator.FieldLabel, "Creator", m_abEntry.Creator),
        new MaxField(m_contact.Department.FieldLabel, "Department"),
        new MaxField(m_contact.Division.FieldLabel, "Division"),
        new MaxField(60031),
        //email1address
        new MaxField(m_contact.EmailAddress1.FieldLabel, "EmailAddress1"),
        //email2address
        new MaxField(LangResMgr.GetString(-1, "FLD_EMAIL_ADDR2"), "EmailAddress2"),
        //email3address
        new MaxField(LangResMgr.GetString(-1, "FLD_EMAIL_ADDR3"), "EmailAddress3"),
        new MaxField(m_contact.EmailAddress1Description.FieldLabel, "EmailAddress1Description"),
        new MaxField(m_contact.EmailAddress2Description.FieldLabel, "EmailAddress2Description"),
        new MaxField(m_contact.EmailAddress3Description.FieldLabel, "EmailAddress3Description"),
        new MaxField(m_contact.FirstName.FieldLabel, "FirstName"),
        new MaxFieldUser(m_abEntry.Owner.FieldLabel, "Owner", m_abEntry.Owner),
        new MaxField(m_contact.ClientId.FieldLabel, "ClientId"),
        new MaxField(m_abEntry.LastModifyDate.FieldLabel, "LastModifyDate", true),
        new MaxField(m_contact.LastName.FieldLabel, "LastName"),
        new MaxFieldUser(m_abEntry.ModifiedBy.FieldLabel, "ModifiedBy", m_abEntry.ModifiedBy),
        new MaxField(m_contact.MrMs.FieldLabel, "MrMs"),
        new MaxField(m_abEntry.Phone1Extension.FieldLabel, "Phone1Extension"),
        new MaxField(m_abEntry.Phone1.FieldLabel, "Phone1"),
        new MaxField(m_abEntry.Phone1Description.FieldLabel, "Phone1Description"),
        new MaxField(m_abEntry.Phone2Extension.FieldLabel, "Phone2Extension"),
        new MaxField(m_abEntry.Phone2.FieldLabel, "Phone2"),
        new MaxField(m_abEntry.Phone2Description.FieldLabel, "Phone2Description"),
        new MaxField(m_abEntry.Phone3Extension.FieldLabel, "Phone3Extension"),
        new MaxField(m_abEntry.Phone3.FieldLabel, "Phone3"),
        new MaxField(m_abEntry.Phone3Description.FieldLabel, "Phone3Description"),
        new MaxField(m_abEntry.Phone4Extension.FieldLabel, "Phone4Extension"),
        new MaxField(m_abEntry.Phone4.FieldLabel, "Phone4"),
        new MaxField(m_abEntry.Phone4Description.FieldLabel, "Phone4Description"),
        new MaxField(60035),
        new MaxField(m_contact.Position.FieldLabel, "Position"),
        new MaxFieldUser(m_abEntry.ReadAccess.FieldLabel, "ReadAccess", m_abEntry.ReadAccess),
        new MaxField(m_contact.ReportsTo.FieldLabel, "ReportsTo"),
        new MaxField(m_contact.Salutation.FieldLabel, "Salutation"),
        new MaxField(m_abEntry.CurrentAddress.StateProvince.FieldLabel, "StateProvince"),
        territoryMgmtAvailable ? new MaxFieldUser(m_company.Territory.FieldLabel, "Territory", m_company.Territory) : null,
        territoryMgmtAvailable ? new MaxFieldUser(m_company.TerritoryStatus.FieldLabel, "TerritoryStatus", m_company.TerritoryStatus) : null,
        new MaxField(LangResMgr.GetString(-1, "FLD_AB_WEBSITE"), "Website"),
        new MaxField(m_abEntry.CurrentAddress.ZipCode.FieldLabel, "ZipCode")
      };
      this.AddList(fields);
      // Completes the array entries that are reserved and carry a matching type id, using the
      // definitions read above, with Class 1; the list does not grow here.
      this.AddList(m_udfList, 1, true);

      if(UDFReadAllowed) {
        // Avoid error 'Inactive UDF folder not found.'
        UdfAccess m_udfReadAccess = m_maxAb.CreateUdfAccess(LoginString);
        m_udfReadAccess.SetObjectCulture(MaxData.GetPortalCultureString());
        UdfDefinitionList udfList = new UdfDefinitionList();
        // The definitions are copied into an ArrayList so they can be sorted with UDFComparer,
        // then copied back into a UdfDefinitionList, the type PropagateInactiveFolders takes.
        System.Collections.ArrayList list = new System.Collections.ArrayList(UdfManager.ReadUdfDefinitionList(Session, m_udfReadAccess, "ABENTRY", string.Empty));
        list.Sort(new UDFComparer());
        for(int i=0; i < list.Count; i++)
          udfList.Add((UdfDefinition) list[i]);
        m_udfReadAccess.PropagateInactiveFolders(udfList);
        // These fields are appended with Class 0 after every built-in field, so their IDs follow
        // the built-in ones.
        this.AddList(udfList, 0, false);
      }
      // Removal runs after every add, so it can also drop a definition appended above; each call
      // removes only the first field with that type id and renumbers the rest.
      this.RemoveFromList(58850);
      this.RemoveFromList(58852);
      this.RemoveFromList(58853);
      this.RemoveFromList(58851);

    }
  }
  /// <summary>
  /// Builds the case field list with the same steps as MaxAbEntryFields for "CSCASE", with no
  /// conditional entries and no removals.
  /// </summary>
  public class MaxCSCaseFields : MaxFields {
    public MaxCSCaseFields(HttpSessionState Session, AddressBookMaster m_maxAb, string LoginString, bool UDFReadAllowed)
      : base() {
        CSCase m_case = new CSCase();
        m_case.SetFieldLabels();
        // Array order becomes list order and ID; the entries for 60025 and 60028 stay in place and
        // are completed by the reserved pass below.
        MaxField[] fields = new MaxField[] {
          //article number
          new MaxField(m_case.ArticleNumber.FieldLabel, "ArticleNumber", false, true),
          //assigned to
          new MaxFieldUser(m_case.AssignedTo.FieldLabel, "AssignedTo", m_case.AssignedTo),
          //billable time
          new MaxField(m_case.BillableTime.FieldLabel, "BillableTime", false, true, true),
          //billing rate
          new MaxField(m_case.BillingRate.FieldLabel, "BillingRate", false, true, true),
          //fee type
          new MaxFieldUser(m_case.FeeType.FieldLabel, "FeeType", m_case.FeeType),
          //case fee
          new MaxField(m_case.Fee.FieldLabel, "Fee", false, true, true),                    
          //case number
          new MaxField(m_case.CaseNumber.FieldLabel, "CaseNumber"),                    
          //case origin
          new MaxFieldUser(m_case.Origin.FieldLabel, "Origin", m_case.Origin),                    
          //case owner
          new MaxFieldUser(m_case.CaseOwner.FieldLabel, "CaseOwner", m_case.CaseOwner),
          //case queue
          new MaxFieldUser(m_case.Queue.FieldLabel, "Queue", m_case.Queue),         
          //case reason
          new MaxFieldUser(m_case.Reason.FieldLabel, "Reason", m_case.Reason),      
          //case type
          new MaxFieldUser(m_case.Type.FieldLabel, "Type", m_case.Type),      
          new MaxField(60025),
          new MaxField(m_case.ParentName.FieldLabel, "ParentName"),
          new MaxField(m_case.ContactName.FieldLabel, "ContactName", false, false),          
          //creator
          new MaxFieldUser(m_case.Creator.FieldLabel, "Creator", m_case.Creator),           
          new MaxField(m_case.CreationDate.FieldLabel, "CreationDate", true), 
          new MaxField(m_case.Description.FieldLabel, true), 
          new MaxField(m_case.DeadlineDate.FieldLabel, "DeadlineDate", true), 
          new MaxField(m_case.LastModifyDate.FieldLabel, "LastModifyDate", true), 
          //modified by
          new MaxFieldUser(m_case.ModifiedBy.FieldLabel, "ModifiedBy", m_case.ModifiedBy), 
          new MaxFieldUser(m_case.Priority.FieldLabel, "Priority", m_case.Priority), 
          new MaxField(60028),
          new MaxField(m_case.ResolvedDate.FieldLabel, "ResolvedDate", true), 
          new MaxFieldUser(m_case.ResolvedBy.FieldLabel, "ResolvedBy", m_case.ResolvedBy), 
          new MaxFieldUser(m_case.Severity.FieldLabel, "Severity", m_case.Severity), 
          new MaxFieldUser(m_case.Status.FieldLabel, "Status", m_case.Status),                  
          new MaxField(m_case.Subject.FieldLabel)};        
        this.AddList(fields);
        DetailFieldAccess _m_udfAccess;
        _m_udfAccess = m_maxAb.CreateDetailFieldAccess(LoginString);
        // Reserved pass: matching definitions complete existing entries with Class 1 and nothing
        // is appended.
        this.AddList(UdfManager.ReadUdfDefinitionList(Session, _m_udfAccess, "CSCASE", string.Empty), 1, true);

        // Definitions read through the UDF access are sorted, given their inactive folders and
        // appended with Class 0 after the built-in fields.
        if(UDFReadAllowed) {
          UdfAccess _m_udfReadAccess = m_maxAb.CreateUdfAccess(LoginString);
          _m_udfReadAccess.SetObjectCulture(MaxData.GetPortalCultureString());
          UdfDefinitionList _m_udfList = new UdfDefinitionList();
          System.Collections.ArrayList _udfList = new System.Collections.ArrayList(UdfManager.ReadUdfDefinitionList(Session, _m_udfReadAccess, "CSCASE", string.Empty));
          _udfList.Sort(new UDFComparer());
          for(int i=0; i < _udfList.Count; i++)
            _m_udfList.Add((UdfDefinition) _udfList[i]);
          _m_udfReadAccess.PropagateInactiveFolders(_m_udfList);          
          this.AddList(_m_udfList, 0, false);
        }
    }
  }
  /// <summary>
  /// Builds the opportunity field list with the same steps for "OPPORTUNITY"; several labels come
  /// from the session's string resource manager instead of the entity.
  /// </summary>
  public class MaxOpportunityFields : MaxFields {
    public MaxOpportunityFields(HttpSessionState Session, AddressBookMaster m_maxAb, string LoginString, bool UDFReadAllowed)
      : base() {
      Opportunity _m_opportunity = new Opportunity();
      _m_opportunity.SetFieldLabels();
      StrResourceMgr LangResMgr;
      // Requires a StrResourceMgr under "StringResourceManager" in the session, since GetString is
      // called on it while the array is built.
      LangResMgr = (StrResourceMgr) Session["StringResourceManager"];
      MaxField[] fields = new MaxField[] {
        //Parent Name             
        new MaxField(LangResMgr.GetString(-1, "GEN_ABOOK_DIALOG_TITLE"), "ParentName"),
        new MaxField(60025),
        new MaxField(_m_opportunity.CloseDate.FieldLabel, "CloseDate", true),
        new MaxFieldAbEntry(LangResMgr.GetString(-1, "FLD_OPP_COMPETITOR"), "CompetitorOnly", "?type=all&partners=2"),
        new MaxField(_m_opportunity.CompletionComment.FieldLabel, "CompletionComment"),
        new MaxFieldUser(_m_opportunity.Reason.FieldLabel, "Reason", _m_opportunity.Reason),
        new MaxField(60045),
        new MaxField(_m_opportunity.ContactName.FieldLabel, "ContactName"),
        new MaxField(_m_opportunity.Cost.FieldLabel, "Cost", false, true, true),
        new MaxField(_m_opportunity.CreationDate.FieldLabel, "CreationDate", true),
        //creator
        new MaxFieldUser(_m_opportunity.Creator.FieldLabel, "Creator", _m_opportunity.Creator),
        new MaxFieldUser(_m_opportunity.RevenueCurrencyKey.FieldLabel, "RevenueCurrencyKey", _m_opportunity.RevenueCurrencyKey),
        new MaxField(_m_opportunity.Comment.FieldLabel, "Comment"),
        new MaxField(_m_opportunity.OpportunityId.FieldLabel, "OpportunityId", false, true),
        new MaxField(_m_opportunity.LastModifyDate.FieldLabel, "LastModifyDate", true),
        //modified by
        new MaxFieldUser(_m_opportunity.ModifiedBy.FieldLabel, "ModifiedBy", _m_opportunity.ModifiedBy),
        new MaxField(_m_opportunity.NextAction.FieldLabel, "NextAction"),            
        new MaxField(_m_opportunity.Objective.FieldLabel, "Objective"),
        new MaxFieldUser(LangResMgr.GetString(-1, "GEN_QSEARCH_FLD_OPP_LEADER"), "TeamLeader", _m_opportunity.TeamLeader),
        new MaxFieldAbEntry(LangResMgr.GetString(-1, "FLD_OPP_PARTNER"), "PartnerOnly", "?type=all&partners=1"),
        new MaxField(LangResMgr.GetString(-1, "GEN_OPP_PROB_CLOSING"), "ProbabilityClosing", false, true, true), 
        new MaxField(60028),
        new MaxField(LangResMgr.GetString(-1, "GEN_OPP_PROJ_CLOSE_DATE"), "EstimatedCloseDate", true),
        new MaxField(_m_opportunity.ForecastRevenue.FieldLabel, "ActualRevenue", false, true, true),
        //rating
        new MaxFieldUser(_m_opportunity.Rating.FieldLabel, "Rating", _m_opportunity.ProbabilityClosing, true),
        new MaxField(_m_opportunity.StartDate.FieldLabel, "StartDate", true),
        //Strategy
        new MaxFieldUser(_m_opportunity.Strategy.FieldLabel, "StrategyKey", _m_opportunity.Strategy),
        //team
        new MaxFieldUser(LangResMgr.GetString(-1, "GEN_QSEARCH_FLD_TEAM_NAME"), "Team", _m_opportunity.TeamName),
        new MaxField(LangResMgr.GetString(-1, "FLD_OPP_USER_CLOSE_DATE"), "UserCloseDate", true)        
       };
      this.AddList(fields);

      DetailFieldAccess _m_udfAccess;
      _m_udfAccess = m_maxAb.CreateDetailFieldAccess(LoginString);
      // Completes the reserved entries, such as those built for 60025, 60028 and 60045, from
      // matching definitions with Class 1; the list does not grow.
      this.AddList(UdfManager.ReadUdfDefinitionList(Session, _m_udfAccess, "OPPORTUNITY", string.Empty), 1, true);

      if(UDFReadAllowed) {
        UdfAccess _m_udfReadAccess = m_maxAb.CreateUdfAccess(LoginString);
        _m_udfReadAccess.SetObjectCulture(MaxData.GetPortalCultureString());
        UdfDefinitionList _m_udfList = new UdfDefinitionList();
        System.Collections.ArrayList _udfList = new System.Collections.ArrayList(UdfManager.ReadUdfDefinitionList(Session, _m_udfReadAccess, "OPPORTUNITY", string.Empty));
        _udfList.Sort(new UDFComparer());
        for(int i=0; i < _udfList.Count; i++)
          _m_udfList.Add((UdfDefinition) _udfList[i]);
        _m_udfReadAccess.PropagateInactiveFolders(_m_udfList);
        // Appends the sorted definitions with Class 0, so they take the IDs after the last
        // built-in field.
        this.AddList(_m_udfList, 0, false);
      }
    }
  }
}
