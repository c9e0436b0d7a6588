using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.SessionState;

using RenvaZa.Comparers;
using Valraria.Data;

namespace RenvaZa.Preferences.KeyFields
{
    public class EntryTypeUdfListDescriptor
    {
        public EntryTypeEnum Type;
        public string SessionID;

        public EntryTypeUdfListDescriptor(EntryTypeEnum type, string sessionID)
        {
            this.Type = type;
            this.SessionID = sessionID;
        }
    };

    public partial class EntryTypeUdfList
    {
        #region constants

        /// <summary>
        /// AddToAssignedFields refuses to add once a list holds exactly this many fields.
        /// </summary>
        private const int MAX_KEY_FIELD_COUNT_PER_LIST = 8;
        /// <summary>
        /// One session Hashtable holds the assigned lists for all KeyFieldListKey values.
        /// </summary>
        private const string AssignedFieldsSessionID = "_AssignedKFFields";

        #endregion
        #region fields

        /// <summary>
        /// indicates which type of entries are fetched by this caching object
        /// </summary>
        public EntryTypeEnum Type;

        /// <summary>
        /// this contains all the UDFs that can be assigned to the entry represented by this object
        /// </summary>
        public UdfDefinitionList UdfList;

        /// <summary>
        /// An object will be considered 'matched' with this session ID if it has the same session ID as 
        /// this object.
        /// </summary>
        private string SessionID;

        /// <summary>
        /// The key of the KeyFieldListKey that was used to retrieve the list of assigned fields.
        /// </summary>
        public string KeyFieldListKey;

        /// <summary>
        /// holds the assigned fields in the session
        /// </summary>
        private Hashtable AssignedFieldsHash;

        /// <summary>
        /// The reference to the Session object.
        /// </summary>
        private System.Web.SessionState.HttpSessionState Session;
        #endregion
        #region constructors

        /// <summary>
        /// UniqueSessionId is also the session key used to cache the UDF list, and with "Key"
        /// appended it stores the KeyFieldListKey.
        /// </summary>
        public EntryTypeUdfList(HttpSessionState SessionObject, EntryTypeEnum EntryType, string UniqueSessionId)
        {
            this.Type = EntryType;
            this.SessionID = UniqueSessionId;

            this.UdfList = null;
            this.Session = SessionObject;
        }
        public EntryTypeUdfList(HttpSessionState SessionObject, EntryTypeUdfListDescriptor Descriptor)
        {
            this.Type = Descriptor.Type;
            this.SessionID = Descriptor.SessionID;

            this.UdfList = null;
            this.Session = SessionObject;
        }
        #endregion
        #region methods

        public void ReadList(UdfAccess udfAccess, DetailFieldAccess dfAccess)
        {
            //check if the list of UDFs have been cached or not
            if (Session[SessionID] != null)
            {
                UdfList = (UdfDefinitionList)Session[SessionID];
                if (Session[SessionID + "Key"] != null)
                {
                    KeyFieldListKey = (string)Session[SessionID + "Key"];
                }
            }
            else
            {
                string entryKey = GetParentKey();
                UdfDefinitionList lstUDFs = udfAccess.ReadUdfDefinitionListForKeyFields(entryKey);
                // Get basic fields from Detail Fields
                UdfDefinitionList basicFields = dfAccess.ReadUdfDefinitionList(entryKey);
                // Merge basic fields and UDFs into a array list
                ArrayList masterList = new ArrayList();
                foreach (UdfDefinition udf in lstUDFs)
                {
                    masterList.Add(udf);
                }
                foreach (UdfDefinition udf in basicFields)
                {
                    // Basic detail fields are filtered, but UDFs from lstUDFs are always kept.
                    if (CanShowThisUDF( udf))
                    { 
                        masterList.Add(udf);
                    }
                }

                masterList.Sort(new UDFComparer());

                //Copy List to UdfDefinitionList
                UdfList = new UdfDefinitionList();
                foreach (UdfDefinition udf in masterList)
                {
                    UdfList.Add(udf);
                }

                //save the UDFs in the session object
                Session[SessionID] = UdfList;
            }
        }


        private bool CanShowThisUDF(UdfDefinition udf)
        {
            int iTypeID =  udf.TypeId;
            bool enabled =  true;
            // This keeps type ids up to Company, except County, EntrySource, IndBirthday,
            // VisitDate and SourceEventDate, and it always rejects Company2.
            if (!(
                ((int)UdfTypeIdEnum.Company >= iTypeID && (int)UdfTypeIdEnum.County != iTypeID && (int)UdfTypeIdEnum.EntrySource != iTypeID && (int)UdfTypeIdEnum.IndBirthday != iTypeID && (int)UdfTypeIdEnum.VisitDate != iTypeID && (int)UdfTypeIdEnum.SourceEventDate != iTypeID)
                && ((int)UdfTypeIdEnum.Company2 != iTypeID)
               ))
            {
                enabled=false;
            }
            return enabled;
        }


        /// <summary>
        /// Converts the EntryTypeEnum to the parent key of the entry.  
        /// </summary>
        /// <returns></returns>
        private string GetParentKey()
        {
            return EntryTypeUdfList.GetParentKeyByEntryType(Type);
        }

        public static string GetParentKeyByEntryType(EntryTypeEnum EntryType)
        {
            switch (EntryType)
            {
                case EntryTypeEnum.CompanyLead:
                case EntryTypeEnum.Company:
                    return new Company().Key;
                case EntryTypeEnum.IndividualLead:
                case EntryTypeEnum.Individual:
                    return new Individual().Key;
                case EntryTypeEnum.ContactLead:
                case EntryTypeEnum.Contact:
                    return new Contact().Key;
                case EntryTypeEnum.Opportunity:
                    return new Opportunity().Key;
                case EntryTypeEnum.Campaign:
                    return new Campaign().Key;
                case EntryTypeEnum.CSCase:
                    return new CSCase().Key;
                default:
                    // Any entry type without a case here throws, including lead types other than
                    // the three listed.
                    throw new InvalidEntryTypeException();
            }
        }

        public static void ClearAssignedFields(HttpSessionState Session)
        {
            // This clears the assigned lists for every key field list in the session, not only
            // one.
            Session.Remove(EntryTypeUdfList.AssignedFieldsSessionID);
        }

        /// <summary>
        /// sets the assigned fields in the session
        /// </summary>
        /// <param name="AssignedFields"></param>
        public void SetAssignedFields(UdfDefinitionList AssignedFields)
        {
            InitAssignedFieldsHash();
            // SetAssignedFields stores under KeyFieldListKey, so that key must be set first; a
            // null key makes the Hashtable throw.
            Session[SessionID + "Key"] = KeyFieldListKey; // remember the KeyFieldListKey
            AssignedFieldsHash[KeyFieldListKey] = AssignedFields;
            Session[AssignedFieldsSessionID] = AssignedFieldsHash; // save it to session
        }

        private void InitAssignedFieldsHash()
        {
            if (AssignedFieldsHash == null || (object)AssignedFieldsHash != Session[EntryTypeUdfList.AssignedFieldsSessionID])
            {
                // if there is nothing in the session, give this member a fresh, new hashtable
                if (Session[EntryTypeUdfList.AssignedFieldsSessionID] == null)
                {
                    AssignedFieldsHash = new Hashtable();
                }
                else
                {
                    // otherwise, associate this member with whatever is already being stored in the session
                    AssignedFieldsHash = (Hashtable)Session[AssignedFieldsSessionID];
                }
            }
        }

        /// <summary>
        /// gets the assigned fields from the session
        /// </summary>
        /// <returns></returns>
        public UdfDefinitionList GetAssignedFields()
        {
            InitAssignedFieldsHash();
            if (this.KeyFieldListKey != null)
            {
                // If the key is null or not stored yet, this returns a new empty list that is not
                // put in the session.
                if (AssignedFieldsHash.ContainsKey(KeyFieldListKey))
                {
                    return (UdfDefinitionList)AssignedFieldsHash[KeyFieldListKey];
                }
            }
            return new UdfDefinitionList();
        }

        /// <summary>
        /// adds the specified UDF key to session
        /// </summary>
        /// <param name="UdfKey"></param>
        public void AddToAssignedFields(string UdfKey)
        {
            InitAssignedFieldsHash();
            UdfDefinitionList assignedFields = GetAssignedFields();
            // The check uses equality, so a list that is already over the limit is not refused
            // here.
            if (assignedFields.Count == EntryTypeUdfList.MAX_KEY_FIELD_COUNT_PER_LIST)
            {
                throw new KeyFieldListIsFullException(EntryTypeUdfList.MAX_KEY_FIELD_COUNT_PER_LIST);
            }
            foreach (UdfDefinition udf in UdfList)
            {
                // Only the first matching UDF is added. There is no duplicate check, and an
                // unknown key adds nothing but still saves the list.
                if (udf.Key == UdfKey)
                {
                    assignedFields.Add(udf);
                    break;
                }
            }
            SetAssignedFields(assignedFields);
        }

        /// <summary>
        /// removes the specified UDF key from session
        /// </summary>
        /// <param name="UdfKey"></param>
        public void RemoveFromAssignedFields(string UdfKey)
        {
            InitAssignedFieldsHash();
            UdfDefinitionList assignedFields = GetAssignedFields();
            for (int c = 0; c < assignedFields.Count; c++)
            {
                if (assignedFields[c].Key == UdfKey)
                {
                    // Only the first occurrence is removed.
                    assignedFields.Remove(c);
                    break;
                }
            }
            SetAssignedFields(assignedFields);
        }
        #endregion
    }
}
