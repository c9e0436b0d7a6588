/*
 * Serves XML for merge requests. Depending on the request query value, it returns one of three
 * things: the list of merge fields a record type offers, the merged values for one record, or an
 * empty reply after storing a printed-letter note. Page_Load reads the query string, resolves the
 * login string (optionally from session), dispatches to GenerateFieldListXml, InsertPrintNote or
 * GenerateMergeFieldXml, and writes the element's OuterXml. UDF names given out by the field-list
 * request are built with MergeFieldEncode. A later merge request sends them back, and
 * MergeFieldDecode recovers the folder path used to find the UDF. Merged values come first from
 * the record's contact, then from the record itself, then from the logged-in user's own details.
 */
namespace Valraria.Employee.Services {
    using Valraria.Data;
    using System;
    using System.Text;
    using System.Web;

    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Xml;
    using System.Collections;

    public class Merge : System.Web.UI.Page {

        /// <summary>
        /// Every parameter defaults to an empty string. A missing key makes the indexer return
        /// null, and the ToString or ToUpper call then throws into its empty catch, leaving the
        /// default in place. Without a non-empty login string nothing is generated, and the
        /// response is an empty text/xml body.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e) {
            string keyString = "";
            string noteText  = "";
            string loginString  = "";
            string listOfFields = "";
            string requestType = "";
            try { keyString = Request.QueryString["key"  ] ?? ""; } catch {;}
            // The two marker tokens in the note are turned back into angle brackets before the
            // note text is stored by InsertPrintNote.
            try { noteText  = Request.QueryString["note" ].ToString().Replace("$LT40444692", "<").Replace("$GT40444692", ">"); } catch {;}
            try { loginString  = Request.QueryString["loginString" ] ?? ""; } catch {;}
            try { listOfFields = Request.QueryString["listOfFields"].ToString(); } catch {;}
            // The value is upper-cased, so the StartsWith checks below and the exact comparisons
            // in GenerateFieldListXml ignore the caller's casing.
            try { requestType  = Request.QueryString["request"     ].ToString().ToUpper(); } catch {;}

            // Generate the response Xml.
            //
            string responseXml = "";
            // The literal PERSIST, in any casing, means "use the login string saved in session".
            // If the session has none, Convert.ToString yields an empty string and the request
            // produces nothing.
            if (loginString.ToUpper().CompareTo("PERSIST")==0) {
              loginString = Convert.ToString(Session["loginString"]);
            }
            if (0 < loginString.Length) {
              // Request values are checked in this order: any FIELDLIST prefix, then any NOTEPRINT
              // prefix, then a plain merge request, which also needs a key. The exact FIELDLIST
              // variant is chosen later, inside GenerateFieldListXml.
              if (requestType.StartsWith("FIELDLIST")) {
                XmlElement responseElement = GenerateFieldListXml(loginString, requestType);
                responseXml = responseElement.OuterXml;
              }
              else if (requestType.StartsWith("NOTEPRINT")) {
                InsertPrintNote(loginString, keyString, noteText);
                // The note request only acknowledges with an empty NotePrint element.
                // InsertPrintNote swallows its own errors, so this reply is sent whether or not
                // the note was stored.
                XmlElement responseElement = (new XmlDocument()).CreateElement("NotePrint");
                responseXml = responseElement.OuterXml;
              }
              else if (0 < keyString.Length) {
                    XmlElement responseElement = GenerateMergeFieldXml(keyString, loginString, listOfFields);
                    responseXml = responseElement.OuterXml;
              }
            }

            // Clear any content that may have been generated.
            //
            Response.ClearContent();
            // Headers and content are cleared so that only the XML string below reaches the
            // client, with nothing the page rendered before it.
            Response.ClearHeaders();

            // Send the Xml string to the response.
            //
            Response.AddHeader("Content-Length", responseXml.Length.ToString());
            // Content-Length is the character count of the XML string.
            Response.AddHeader("content-disposition", "inline;filename=MergeData.xml");
            Response.ContentType = "text/xml";
            Response.Write(responseXml);
            Response.Flush();
        }

        /// <summary>
        /// Loads the record named by key and returns it, with the search reading the UDFs whose
        /// type ids are in typeIdList. If nothing is found, an empty AbEntry is returned.
        /// closestContact is only overwritten when a contact is actually found, so the caller's
        /// initial value survives otherwise.
        /// </summary>
        private MxAbObject GetEntry(string loginString, string key, ArrayList typeIdList, ref AbEntry closestContact) {
            MxAbObject result = new AbEntry();
            AddressBookMaster master = new AddressBookMaster();
            MxKey mxKey = new MxKey(key);
            // For address-book style keys, the record is its own contact, so the same item fills
            // both the result and closestContact.
            if (mxKey.IsForObject("AbEntry") || mxKey.IsForObject("Company") || mxKey.IsForObject("Individual") || mxKey.IsForObject("Contact")) {
              AbEntryAccess access = master.CreateAbEntryAccess(loginString);
              AbEntryList results = access.ReadListFull(Search.KEY(key), typeIdList, 0);
              if (results.Count > 0) {
                result = results.Item(0);
                closestContact = results.Item(0);
              }
            }
            else if (mxKey.IsForObject("Opportunity")) {
              OpportunityAccess access = master.CreateOpportunityAccess(loginString);
              OpportunityList results = access.ReadListFull(Search.KEY(key), typeIdList, 0);
              if (results.Count > 0) {
                Opportunity opportunity = results.Item(0);
                result = opportunity;
                string contactString = opportunity.ContactKey.Value;
                if (contactString.Length==0) contactString = opportunity.ParentKey;
                if (0 < contactString.Length) {
                  AbEntryAccess entryAccess = master.CreateAbEntryAccess(loginString);
                  AbEntryList entryResults = entryAccess.ReadListFull(Search.KEY(contactString), typeIdList, 0);
                  if (entryResults.Count > 0) {
                    closestContact = entryResults.Item(0);
                  }
                }
              }
            }
            else if (mxKey.IsForObject("CSCase")) {
              CSCaseAccess access = master.CreateCSCaseAccess(loginString);
              CSCaseList results = access.ReadListFull(Search.KEY(key), typeIdList, 0);
              if (results.Count > 0) {
                CSCase    cSCase = results.Item(0);
                result = cSCase;
                string contactString = cSCase.ContactKey.Value;
                if (contactString.Length==0) contactString = cSCase.ParentKey;
                if (0 < contactString.Length) {
                  AbEntryAccess entryAccess = master.CreateAbEntryAccess(loginString);
                  AbEntryList entryResults = entryAccess.ReadListFull(Search.KEY(contactString), typeIdList, 0);
                  if (entryResults.Count > 0) {
                    closestContact = entryResults.Item(0);
                  }
                }
              }
            }
            return result;
        }

        /// <summary>
        /// Builds an AbEntries element holding one AbEntry whose attributes are the requested
        /// fields and their merged values. The list is comma-separated; encoded UDF names are
        /// rewritten to U.&lt;typeId&gt; before merging, and the original names are restored as
        /// attribute names. Any exception, including an attribute name that is not a valid XML
        /// name, returns AbEntries without its AbEntry child, because the child is appended only
        /// after the loop completes.
        /// </summary>
        private XmlElement GenerateMergeFieldXml(string key, string loginString, string listOfFields) {
          XmlDocument document = new XmlDocument();
          XmlElement responseMergeFields = document.CreateElement("AbEntries");
          try {
            // Get the column and UDF access required to fine the common set of UDFs
            // that are applicable for generating the working array of UDF typeIds.
            //
            AddressBookMaster master = new AddressBookMaster();
            ColumnSetupAccess columnAccess = master.CreateColumnSetupAccess(loginString);
            UdfAccess         udfAccess    = master.CreateUdfAccess(loginString);

            User loggedInUser = columnAccess.GetLoggedInUser(loginString);

            // Establish the list of UDFs appropriate for the current user.
            //
            string replacedListOfFields = listOfFields.ToString();
            // Empty entries from doubled or trailing commas are skipped in both passes over the
            // list.
            string[] fieldNameList = listOfFields.Split(",".ToCharArray());
            // One UDF definition list is read per record type, plus one for users. The user list
            // is keyed through a User object given the fixed id DUMMY, the same way
            // GenerateFieldListXml builds its user key.
            UdfDefinitionList abEntryUdfs     = udfAccess.ReadUdfDefinitionList(new AbEntry().Key);
            UdfDefinitionList opportunityUdfs = udfAccess.ReadUdfDefinitionList(new Opportunity().Key);
            UdfDefinitionList cSCaseUdfs      = udfAccess.ReadUdfDefinitionList(new CSCase().Key);
            User dummyUser = new User();
            dummyUser.UserId.Value = "DUMMY";
            dummyUser.ComposeKey("User", "DUMMY");
            UdfDefinitionList userUdfs        = udfAccess.ReadUdfDefinitionList(dummyUser.Key);
            ArrayList userUdfTypeIds     = new ArrayList();
            Hashtable replacedNameList   = new Hashtable();
            foreach (string fieldName in fieldNameList) {
              if (0 < fieldName.Length) {
                // These two names are not rewritten; only their fixed type ids are added, so the
                // entry search also loads those fields.
                if (fieldName.CompareTo("S.ProductName")==0) {
                  userUdfTypeIds.Add(60028);
                }
                else if (fieldName.CompareTo("S.CategoryName" )==0) {
                  userUdfTypeIds.Add(60025);
                }
                else {
                  // An encoded UDF name is matched against every definition of that record type by
                  // its Folder\FieldName path. The UDF marker must become a backslash before
                  // decoding; otherwise MergeFieldDecode would read its letters as a hex code.
                  // Example: UC.schrxfbkDueschrx0020Date becomes \Dueschrx0020Date, then \Due
                  // Date, which matches an empty folder with the field Due Date. A name with no
                  // matching definition stays unchanged in the list.
                  if (fieldName.StartsWith("UC.") && 3 < fieldName.Length) {
                    string udfPath = MergeFieldDecode(fieldName.Substring(3, fieldName.Length-3).Replace("schrxfbk", "\\"));
                    foreach (UdfDefinition udfDefinition in abEntryUdfs) {
                      if (udfPath.CompareTo(udfDefinition.Folder + "\\" + udfDefinition.FieldName)==0) {
                        replacedListOfFields = ReplaceListField(replacedListOfFields, fieldName, "U." + udfDefinition.TypeId.ToString());
                        userUdfTypeIds.Add(udfDefinition.TypeId);
                        // The rewritten U.<typeId> name is mapped back to the caller's original
                        // name, so the response attribute carries the name the caller sent.
                        replacedNameList["U." + udfDefinition.TypeId.ToString()] = fieldName;
                        break;
                      }
                    }
                  }
                  else if (fieldName.StartsWith("UO.") && 3 < fieldName.Length) {
                    string udfPath = MergeFieldDecode(fieldName.Substring(3, fieldName.Length-3).Replace("schrxfbk", "\\"));
                    foreach (UdfDefinition udfDefinition in opportunityUdfs) {
                      if (udfPath.CompareTo(udfDefinition.Folder + "\\" + udfDefinition.FieldName)==0) {
                        replacedListOfFields = ReplaceListField(replacedListOfFields, fieldName, "U." + udfDefinition.TypeId.ToString());
                        userUdfTypeIds.Add(udfDefinition.TypeId);
                        replacedNameList["U." + udfDefinition.TypeId.ToString()] = fieldName;
                        break;
                      }
                    }
                  }
                  else if (fieldName.StartsWith("US.") && 3 < fieldName.Length) {
                    string udfPath = MergeFieldDecode(fieldName.Substring(3, fieldName.Length-3).Replace("schrxfbk", "\\"));
                    foreach (UdfDefinition udfDefinition in cSCaseUdfs) {
                      if (udfPath.CompareTo(udfDefinition.Folder + "\\" + udfDefinition.FieldName)==0) {
                        replacedListOfFields = ReplaceListField(replacedListOfFields, fieldName, "U." + udfDefinition.TypeId.ToString());
                        userUdfTypeIds.Add(udfDefinition.TypeId);
                        replacedNameList["U." + udfDefinition.TypeId.ToString()] = fieldName;
                        break;
                      }
                    }
                  }
                  else if (fieldName.StartsWith("UY.") && 3 < fieldName.Length) {
                    string udfPath = MergeFieldDecode(fieldName.Substring(3, fieldName.Length-3).Replace("schrxfbk", "\\"));
                    foreach (UdfDefinition udfDefinition in userUdfs) {
                      if (udfPath.CompareTo(udfDefinition.Folder + "\\" + udfDefinition.FieldName)==0) {
                        replacedListOfFields = ReplaceListField(replacedListOfFields, fieldName, "U." + udfDefinition.TypeId.ToString());
                        userUdfTypeIds.Add(udfDefinition.TypeId);
                        replacedNameList["U." + udfDefinition.TypeId.ToString()] = fieldName;
                        break;
                      }
                    }
                  }
                  else if (fieldName.StartsWith("U." ) && 2 < fieldName.Length) {
                    try {
                      int typeId = int.Parse(fieldName.Replace("U.", ""));
                      userUdfTypeIds.Add(typeId);
                    }
                    catch (System.Exception) { /* ignored */ }
                  }
                }
              }
            }

            // Get the primary Contact query entry.  If this is a Contact then
            // use the found entry for generation.  If not the use the closest
            // contact for contact based query data items.
            //
            AbEntry contact = new AbEntry();
            // The contact starts as a blank AbEntry and stays blank if GetEntry finds none.
            MxAbObject queryEntry = GetEntry(loginString, key, userUdfTypeIds, ref contact);
            // When the record is itself the contact, the query entry is blanked, so the second
            // MergeData pass below has nothing to add for it.
            if (queryEntry.Key.CompareTo(contact.Key)==0) queryEntry = new AbEntry();

            // Generate the sets of user and currency information for merging.
            //
            Hashtable users = columnAccess.GetUsersAndGroupsHash();
            Hashtable currencyInfoHash = columnAccess.GetCurrencyInfoHash();
            Hashtable territoryHash    = columnAccess.GetTerritoryHash();

            // Generate the appropriate response document.
            //
            XmlElement responseMergeField = document.CreateElement("AbEntry");
            // The rewritten list is used here, so UDF fields are merged by their U.<typeId> form.
            string[] fieldList = replacedListOfFields.Split(",".ToCharArray());
            foreach (string fieldName in fieldList) {
              if (0 < fieldName.Length) {

                // Default the resut to be empty.
                //
                string result = "";
                string currencyMask = "";

                // Use the column equation merge methodology to generate the
                // replacement values.
                //
                Column column = new Column();
                column.Text.Value = "{" + fieldName + "}";
                // Each field is merged as a one-token column equation in braces, using the fixed
                // en-US culture. The contact is tried first, and the record only when the contact
                // gave an empty result.
                column.MergeData(contact, null, null, null, users, currencyInfoHash, territoryHash, ref result, ref currencyMask, "en-US");
                if (result.Length==0) column.MergeData(queryEntry, null, null, null, users, currencyInfoHash, territoryHash, ref result, ref currencyMask, "en-US");
                if (result.Length==0) {
                  string mergeString = "{" + fieldName + "}";
                  MergeCurrentUserData(loggedInUser, ref mergeString);
                  // A changed string means a Y. token was recognised and replaced; otherwise the
                  // result stays empty. A recognised token whose value is empty also leaves the
                  // result empty.
                  if (mergeString.CompareTo("{" + fieldName + "}")!=0) {
                    result = mergeString;
                  }
                }
                string fieldNameString = "";
                if (replacedNameList.ContainsKey(fieldName)) {
                  fieldNameString = replacedNameList[fieldName].ToString();
                }
                else {
                  fieldNameString = fieldName.ToString();
                }
                if (0 < fieldNameString.Length) {
                  // Values are written as hex character references; for example, "Hi" becomes
                  // &#x0048;&#x0069;. SetAttribute treats that text literally, so the reader must
                  // decode these references itself.
                  responseMergeField.SetAttribute(fieldNameString, EncodeXmlPropertyValue(result));
                }
              }
            }
            responseMergeFields.AppendChild(responseMergeField);
          }
          catch {;}
          return responseMergeFields;
        }

        /// <summary>
        /// Turns every character into a four-digit upper-case hex reference, such as 'A' to
        /// &amp;#x0041;. An empty input gives an empty string.
        /// </summary>
        private string EncodeXmlPropertyValue(string s) {
          StringBuilder buffer = new StringBuilder();
          foreach (char c in s.ToCharArray()) {
            buffer.Append("&#x");
            buffer.AppendFormat("{0,0:X4}", (int)c);
            buffer.Append(";");
          }
          return buffer.ToString();
        }

        /// <summary>
        /// Each FieldValue here has a matching token replaced in MergeCurrentUserData. The sort
        /// index "0" becomes the dataType attribute when these options are listed by
        /// GenerateFieldListXml.
        /// </summary>
        private OptionList GetUserMergeFieldList() {
          OptionList functionList = new OptionList();
          string sortIndex = "0";
          functionList.Add(new Option(0, "My Address Line 1" ,"Y.AddressLine1"  , sortIndex));
          functionList.Add(new Option(0, "My Address Line 2" ,"Y.AddressLine2"  , sortIndex));
          functionList.Add(new Option(0, "My City" ,"Y.City"  , sortIndex));
          functionList.Add(new Option(0, "My Company" ,"Y.Company"  , sortIndex));
          functionList.Add(new Option(0, "My Country" ,"Y.Country"  , sortIndex));
          functionList.Add(new Option(0, "My Department" ,"Y.Department"  , sortIndex));
          functionList.Add(new Option(0, "My Display Name" ,"Y.DisplayName" , sortIndex));
          functionList.Add(new Option(0, "My Division" ,"Y.Division"  , sortIndex));
          functionList.Add(new Option(0, "My Email Address" ,"Y.EmailAddress" , sortIndex));
          functionList.Add(new Option(0, "My First Name" ,"Y.FirstName" , sortIndex));
          functionList.Add(new Option(0, "My Initial" ,"Y.Initial" , sortIndex));
          functionList.Add(new Option(0, "My Last Name" ,"Y.LastName" , sortIndex));
          functionList.Add(new Option(0, "My Mr/Ms" ,"Y.MrMs" , sortIndex));
          functionList.Add(new Option(0, "My Phone 1" ,"Y.Phone1" , sortIndex));
          functionList.Add(new Option(0, "My Phone 1 Extension" ,"Y.Phone1Extension", sortIndex));
          functionList.Add(new Option(0, "My Phone 2" ,"Y.Phone2" , sortIndex));
          functionList.Add(new Option(0, "My Phone 2 Extension" ,"Y.Phone2Extension", sortIndex));
          functionList.Add(new Option(0, "My Phone 3" ,"Y.Phone3" , sortIndex));
          functionList.Add(new Option(0, "My Phone 3 Extension" ,"Y.Phone3Extension", sortIndex));
          functionList.Add(new Option(0, "My Phone 4" ,"Y.Phone4" , sortIndex));
          functionList.Add(new Option(0, "My Phone 4 Extension" ,"Y.Phone4Extension", sortIndex));
          functionList.Add(new Option(0, "My Position" ,"Y.Position"  , sortIndex));
          functionList.Add(new Option(0, "My Salutation" ,"Y.Salutation"  , sortIndex));
          functionList.Add(new Option(0, "My State/Province" ,"Y.StateProvince" , sortIndex));
          functionList.Add(new Option(0, "My Website" ,"Y.Website" , sortIndex));
          functionList.Add(new Option(0, "My Zip/Postal Code" ,"Y.ZipCode" , sortIndex));
          functionList.Add(new Option(0, "Today's Date" ,"Y.TodayDate" , sortIndex));
          functionList.Add(new Option(0, "Today's Time" ,"Y.TodayTime" , sortIndex));
          return functionList;
        }

        /// <summary>
        /// Replaces each Y. token in s with the given user's detail value. Tokens not in this set
        /// are left untouched, which is how the caller tells a recognised user field from an
        /// unknown one.
        /// </summary>
        private void MergeCurrentUserData(User user, ref string s) {
          s = s.Replace("{Y.AddressLine1}" , user.Details.AddressLine1.ToString());
          s = s.Replace("{Y.AddressLine2}" , user.Details.AddressLine2.Value);
          s = s.Replace("{Y.City}"         , user.Details.City.Value);
          s = s.Replace("{Y.Company}"      , user.Details.Company.Value);
          s = s.Replace("{Y.Country}"      , user.Details.Country.Value);
          s = s.Replace("{Y.Department}"   , user.Details.Department.Value);
          s = s.Replace("{Y.DisplayName}"  , user.DisplayName);
          s = s.Replace("{Y.Division}"     , user.Details.Division.Value);
          s = s.Replace("{Y.EmailAddress}" , user.Details.EmailAddress.Value);
          s = s.Replace("{Y.FirstName}"    , user.Details.FirstName.Value);
          s = s.Replace("{Y.Initial}"      , user.Details.Initial.Value);
          s = s.Replace("{Y.LastName}"     , user.Details.LastName.Value);
          s = s.Replace("{Y.MrMs}"         , user.Details.MrMs.Value);
          s = s.Replace("{Y.Phone1}"       , user.Details.Phone1.Value);
          s = s.Replace("{Y.Phone1Extension}", user.Details.Phone1Extension.Value);
          s = s.Replace("{Y.Phone2}"       , user.Details.Phone2.Value);
          s = s.Replace("{Y.Phone2Extension}", user.Details.Phone2Extension.Value);
          s = s.Replace("{Y.Phone3}"       , user.Details.Phone3.Value);
          s = s.Replace("{Y.Phone3Extension}", user.Details.Phone3Extension.Value);
          s = s.Replace("{Y.Phone4}"       , user.Details.Phone4.Value);
          s = s.Replace("{Y.Phone4Extension}", user.Details.Phone4Extension.Value);
          s = s.Replace("{Y.Position}"     , user.Details.Position.Value);
          s = s.Replace("{Y.Salutation}"   , user.Details.Salutation.Value);
          s = s.Replace("{Y.StateProvince}", user.Details.StateProvince.Value);
          s = s.Replace("{Y.Website}"      , user.Details.WebSite.Value);
          s = s.Replace("{Y.ZipCode}"      , user.Details.ZipCode.Value);
          // Date and time are computed only when their token is present. Both use the current time
          // shifted by TimeZoneUtility for this page.
          if (-1 < s.IndexOf("{Y.TodayDate}")) {
            s = s.Replace("{Y.TodayDate}"    , TimeZoneUtility.ApplyTimeZoneOffset(DateTime.Now, this).ToShortDateString());
          }
          if (-1 < s.IndexOf("{Y.TodayTime}")) {
            s = s.Replace("{Y.TodayTime}"    , TimeZoneUtility.ApplyTimeZoneOffset(DateTime.Now, this).ToShortTimeString());
          }
        }

        /// <summary>
        /// Builds a MergeFields element listing the basic fields for the requested record type,
        /// followed by that type's UDFs. requestType must match one of the four names exactly. For
        /// any other FIELDLIST value, columnList stays null, the loop below throws, and the empty
        /// MergeFields element is returned.
        /// </summary>
        private XmlElement GenerateFieldListXml(string loginString, string requestType) {
            XmlDocument document = new XmlDocument();
            XmlElement responseMergeFields = document.CreateElement("MergeFields");

            // Get the group of elements for the data source type.
            //
            AddressBookMaster master = new AddressBookMaster();
            ColumnSetupAccess columnAccess = master.CreateColumnSetupAccess(loginString);
            OptionList columnList = null;
            string udfPrefix = "";
            string udfKey = "";
            // Each type also fixes the UDF prefix that GenerateMergeFieldXml later uses to pick
            // the matching definition list.
            if (requestType.CompareTo("FIELDLISTABENTRY")==0) {
              columnList = Column.GetAbEntryMergeFieldList();
              udfKey    = new AbEntry().Key;
              udfPrefix = "UC.";
            }
            else if (requestType.CompareTo("FIELDLISTOPPORTUNITY")==0) {
              columnList = new OptionList();
              OptionList opportunityList = Column.GetOpportunityMergeFieldList();
              bool multiCurrencyHasBeenEnabled = MaxData.IsMultiCurrencySupportEnabled(columnAccess);
              foreach (Option option in opportunityList) {
                // The three currency fields are offered only when multi-currency support is
                // enabled; every other opportunity field is always listed.
                if (multiCurrencyHasBeenEnabled || 
                    (option.FieldValue.CompareTo("O.RevenueCurrencyKey" )!=0 &&
                     option.FieldValue.CompareTo("O.RevenueCurrencyCode")!=0 &&
                     option.FieldValue.CompareTo("O.CorporateActualRevenue")!=0)) {
                  columnList.Add(option);
                }
              }
              udfKey    = new Opportunity().Key;
              udfPrefix = "UO.";
            }
            else if (requestType.CompareTo("FIELDLISTCSCASE")==0) {
              columnList = Column.GetCSCaseMergeFieldList();
              udfKey    = new CSCase().Key;
              udfPrefix = "US.";
            }
            else if (requestType.CompareTo("FIELDLISTUSER")==0) {
              columnList = GetUserMergeFieldList();
              User dummyUser = new User();
              dummyUser.UserId.Value = "DUMMY";
              dummyUser.ComposeKey("User", "DUMMY");
              udfKey    = dummyUser.Key;
              udfPrefix = "UY.";
            }

            // Loop through each of the core options adding the option element
            // to the listElement.
            //
            try {
              foreach (Option option in columnList) {

                // Append this to the Xml response document.
                //
                if (0 < option.DisplayValue.Length) {
                  AppendMergeFieldXmlElement(document, responseMergeFields, option.FieldValue, option.DisplayValue, 
                                             false, option.AlternateSortValue);
                }
              }
            }
            catch {
              return responseMergeFields;
            }

            // Loop through each of the appropriate UDFs adding the option
            // element to the listElement after the extends.
            //
            UdfAccess udfAccess = master.CreateUdfAccess(loginString);
            udfAccess.SetObjectCulture(MaxData.GetPortalCultureString(this));
            UdfDefinitionList udfDefinitionList = udfAccess.ReadUdfDefinitionList(udfKey);
            try {
              foreach (UdfDefinition udfDefinition in udfDefinitionList) {

                // Append this to the Xml response document.
                //
        try {
          // The four type ids excluded here are never offered as merge fields.
          if (58850!=udfDefinition.TypeId && 58851!=udfDefinition.TypeId && 
              58852!=udfDefinition.TypeId && 58853!=udfDefinition.TypeId) {
                  // The name is the prefix plus the encoded folder path and field name, with
                  // backslashes replaced by the marker. The friendly name uses slashes instead,
                  // with leading slashes trimmed. Example: empty folder, field Due Date gives
                  // UC.schrxfbkDueschrx0020Date and Due Date.
                  AppendMergeFieldXmlElement(document, responseMergeFields, 
                                             udfPrefix + MergeFieldEncode(udfDefinition.Folder.Replace("\\", "schrxfbk") + "schrxfbk" + udfDefinition.FieldName), 
                                             (udfDefinition.Folder.Replace("\\", "/") + "/" + udfDefinition.FieldName).TrimStart("/".ToCharArray()), 
                                             true, udfDefinition.DataType.ToString());
                }
              }
                catch (System.Exception) { /* ignored */ }
              }
            }
            catch {
              return responseMergeFields;
            }

            // Return the built list of Xml elements.
            //
            return responseMergeFields;
        }

        /// <summary>
        /// Swaps one whole comma-separated entry. Padding with commas keeps partial matches from
        /// changing; for example, A,UC.x,B with UC.x replaced by U.12 becomes A,U.12,B. Leading and
        /// trailing commas are then trimmed.
        /// </summary>
        private string ReplaceListField(string list, string fieldName, string replacement) {
          return ("," + list + ",").Replace("," + fieldName + ",", "," + replacement + ",").Trim(",".ToCharArray());
        }

        /// <summary>
        /// Keeps ASCII digits and letters as they are and writes every other character as schrx
        /// plus four hex digits. For example, a space (32) becomes schrx0020. The marker's own
        /// letters pass through unchanged.
        /// </summary>
        private string MergeFieldEncode(string s) {
          StringBuilder buffer = new StringBuilder();
          int intValue;
          foreach (char cValue in s.ToCharArray()) {
            intValue = cValue;
            if (48>intValue || ((57<intValue && 65>intValue) || ((90<intValue && 97>intValue) || (122<intValue)))) {
              buffer.Append("schrx");
              buffer.AppendFormat("{0,0:X4}", intValue);
            }
            else {
              buffer.Append(cValue);
            }
          }
          return buffer.ToString();
        }

        /// <summary>
        /// Reverses MergeFieldEncode. Each schrx token with four following characters is replaced
        /// everywhere by the character those hex digits give; a token whose digits do not parse is
        /// removed. The search restarts after each replacement and stops when no full token is
        /// left. For example, Dueschrx0020Date becomes Due Date.
        /// </summary>
        private string MergeFieldDecode(string s) {
          string result = s;
          int i = result.IndexOf("schrx");
          while (-1!=i) {
            // A token needs the five marker characters plus four digits. A shorter tail is left as
            // it is, and the loop ends.
            if ((i + 8) < result.Length) {
              string v = result.Substring(i+5, 4);
              try {
                char c = (char)((short)Int16.Parse(v, System.Globalization.NumberStyles.HexNumber));
                result = result.Replace("schrx" + v, c.ToString());
              }
              catch (System.Exception) {
                result = result.Replace("schrx" + v, "");
              }
              i = result.IndexOf("schrx");
            }
            else {
              i = -1;
            }
          }
          return result;
        }

        /// <summary>
        /// Adds one MergeField element. Only the friendly name is hex-encoded; name is written raw
        /// because encoding already limits it to letters, digits and the prefix's dot. dataType
        /// carries the UDF data type, or the option's sort value for basic fields.
        /// </summary>
        private void AppendMergeFieldXmlElement(XmlDocument doc, XmlElement parent, string name, string friendlyName, bool isUdf, string dataType) {
          XmlElement mergeFieldElement = doc.CreateElement("MergeField");
          mergeFieldElement.SetAttribute("name", name );
          mergeFieldElement.SetAttribute("friendlyName", EncodeXmlPropertyValue(friendlyName));
          mergeFieldElement.SetAttribute("fieldType", isUdf ? "udf" : "basic");
          mergeFieldElement.SetAttribute("dataType", dataType);
          parent.AppendChild(mergeFieldElement);
        }

        /// <summary>
        /// Stores a note of type 1 on the record named by key, prefixed with "Letter Printed: ".
        /// Any failure, such as an unreadable key or a missing user, is swallowed, and no note is
        /// stored.
        /// </summary>
        private void InsertPrintNote(string loginString, string key, string note) {
          try {
            AddressBookMaster master = new AddressBookMaster();
            NoteAccess noteAccess = master.CreateNoteAccess(loginString);
            Note printNote = new Note(key);
            printNote.Type.Value     = 1;
            printNote.Text.Value     = "Letter Printed: " + note;
            // The logged-in user comes from session when present and is read through user access
            // otherwise. The offset is refreshed for that user before it is applied to the note's
            // timestamp on the next line.
            TimeZoneUtility.RefreshTimeZoneOffset(master.CreateUserAccess(loginString), ((User)Session["loggedInUser"] ?? master.CreateUserAccess(loginString).ReadLoggedInUser()).UserId.ToString(), this);
            printNote.DateTime.Value = TimeZoneUtility.ApplyTimeZoneOffset(DateTime.Now, this).ToString(MxDateTime.MxDateTimePattern);
            noteAccess.Insert(printNote);
          }
          catch (System.Exception) { /* ignored */ }
        }
    }
}
