/*
 * Reads and writes the e-mail and website user-defined fields of one address-book entry. The
 * constructor loads the entry's definition list once through UdfAccess. Each public method is a
 * thin wrapper that passes a fixed type id to a private helper, which scans that list. Reads fall
 * back to false, 0 or an empty string when no definition has the id, and writes update an existing
 * field or insert a new one through the same UdfAccess.
 */
using Valraria.Wireless;
using Valraria.Data;

namespace Valraria.Wireless.DetailsOutput.AddressBook
{
    public class AddressBookEntrySDFs
    {
        private const int c_iTypeIdEmail1   = 58850;
        private const int c_iTypeIdWebsite  = 58851;
        private const int c_iTypeIdEmail2   = 58852;
        private const int c_iTypeIdEmail3   = 58853;

        /// <summary>
        /// Loaded once in the constructor; the helpers below search this list, not the store.
        /// </summary>
        private UdfDefinitionList m_oUdfDefinitionList;
        private UdfAccess m_oDetAccess;
        private string m_sAbEntryKey;

        public AddressBookEntrySDFs(UdfAccess oDetAccess, string sAbEntryKey)
        {
            m_oDetAccess = oDetAccess;
            m_sAbEntryKey = sAbEntryKey;

            m_oUdfDefinitionList = oDetAccess.ReadUdfDefinitionAndUdfList(sAbEntryKey,true);
        }
    
        private bool IsMandatory(int iTypeId)
        {
            // Only the first definition with a matching TypeId counts; with no match the result is
            // false.
            bool bMandatory = false;
            foreach (UdfDefinition UD in m_oUdfDefinitionList) 
            {
                if (iTypeId == UD.TypeId)
                {
                    bMandatory = UD.Mandatory;
                    break;
                }
            }
            return bMandatory;
        }

        private int GetMaxChars(int iTypeId)
        {
            // With no matching definition the result is 0.
            int iMax = 0;
            foreach (UdfDefinition UD in m_oUdfDefinitionList) 
            {
                if (iTypeId == UD.TypeId)
                {
                    iMax = UD.MaximumCharacters;
                    break;
                }
            }
            return iMax;
        }

        private string GetStringValue(int iTypeId)
        {
            // Returns an empty string both when no definition matches and when the matching one
            // has no field yet.
            string sStringField = "";
            foreach (UdfDefinition UD in m_oUdfDefinitionList) 
            {
                if (iTypeId == UD.TypeId)
                {
                    if (null != UD.Field)
                    {
                        sStringField = UD.Field.ToString();
                    }
                    break;
                }
            }
            return sStringField;
        }

        private void SetStringValue(int iTypeId, string sValue)
        {
            foreach (UdfDefinition UD in m_oUdfDefinitionList) 
            {
                // If no definition has this id, nothing is written.
                if (iTypeId == UD.TypeId)
                {
                    // An existing field is changed and sent with Update. Otherwise a new empty
                    // field is created from the definition and sent with Insert for this entry's
                    // key.
                    if (null != UD.Field)
                    {
                        // The cast assumes the field is an MxString; a field of any other type
                        // throws InvalidCastException.
                        MxString str = (MxString) UD.Field;
                        str.Value = sValue;
                        m_oDetAccess.Update(str, m_sAbEntryKey);
                    }
                    else 
                    {
					    MxField mxUdf = UD.NewEmptyField(true);
					    MxString str = (MxString)mxUdf;
					    str.Value = sValue;
					    m_oDetAccess.Insert(str, m_sAbEntryKey);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Each public member below binds one helper to one type-id constant.
        /// </summary>
        public bool IsMandatoryWebsite()
        {
            return IsMandatory(c_iTypeIdWebsite);
        }

        public int GetMaxCharsWebsite()
        {
            return GetMaxChars(c_iTypeIdWebsite);
        }

        public string GetStringValueWebsite()
        {
            return GetStringValue(c_iTypeIdWebsite);
        }
        
        public void SetStringValueWebsite(string sValue)
        {
            SetStringValue(c_iTypeIdWebsite, sValue);
        }
        
        public bool IsMandatoryEmail1()
        {
            return IsMandatory(c_iTypeIdEmail1);
        }

        public int GetMaxCharsEmail1()
        {
            return GetMaxChars(c_iTypeIdEmail1);
        }

        public string GetStringValueEmail1()
        {
            return GetStringValue(c_iTypeIdEmail1);
        }
        
        public void SetStringValueEmail1(string sValue)
        {
            SetStringValue(c_iTypeIdEmail1, sValue);
        }
        
        public bool IsMandatoryEmail2()
        {
            return IsMandatory(c_iTypeIdEmail2);
        }

        public int GetMaxCharsEmail2()
        {
            return GetMaxChars(c_iTypeIdEmail2);
        }

        public string GetStringValueEmail2()
        {
            return GetStringValue(c_iTypeIdEmail2);
        }
        
        public void SetStringValueEmail2(string sValue)
        {
            SetStringValue(c_iTypeIdEmail2, sValue);
        }
        
        public bool IsMandatoryEmail3()
        {
            return IsMandatory(c_iTypeIdEmail3);
        }

        public int GetMaxCharsEmail3()
        {
            return GetMaxChars(c_iTypeIdEmail3);
        }

        public string GetStringValueEmail3()
        {
            return GetStringValue(c_iTypeIdEmail3);
        }
        
        public void SetStringValueEmail3(string sValue)
        {
            SetStringValue(c_iTypeIdEmail3, sValue);
        }
    }
}
