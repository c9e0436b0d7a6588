/*
 * Reads the customization list for the login string through the address-book master and returns it
 * to the web caller as a new Customization array through the ref parameter. The access object is
 * created from the login, field labels are turned off, and the list is read. Each entry then gets
 * fresh XmlTag names and five data fields copied in. Success is reported by the bool result, and
 * an MxException becomes an ErrorMessage.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

public partial class ValrariaWebServiceData  : WebService {
     [WebMethod]
		public bool CustomizationAccessReadCustomizationList(string sLoginString, ref Customization[] ReturnValue, out ErrorMessage errMsg)
		{
			// The result stays true and errMsg stays null unless an MxException is caught below.
			bool ret = true;
			errMsg = null;
			try{
				AddressBookMaster aMaster = GetAddressBookMaster();

				CustomizationAccess cusAcc = aMaster.CreateCustomizationAccess (sLoginString);
				cusAcc.PopulateFieldLabels = false;

				CustomizationList cusList = cusAcc.ReadCustomizationList();
				// The array is sized to the list count, so an empty list gives an empty array and
				// the loop never runs.
				ReturnValue = new Customization[cusList.Count];
				int i = 0;
				while(i < cusList.Count)
				{
					ReturnValue[i] = new Customization();

					// The tag names come from static members of Valraria.Data.Customization, so
					// every element carries the same set.
					ReturnValue[i].XmlTag_Customization = Valraria.Data.Customization.XmlTag_Customization;
					ReturnValue[i].XmlTag_Customization_ID = Valraria.Data.Customization.XmlTag_Customization_ID;
					ReturnValue[i].XmlTag_Description = Valraria.Data.Customization.XmlTag_Description;
					ReturnValue[i].XmlTag_Customization_Entities = Valraria.Data.Customization.XmlTag_Customization_Entities;
					ReturnValue[i].XmlTag_Customization_Entity = Valraria.Data.Customization.XmlTag_Customization_Entity;
					ReturnValue[i].XmlTag_Class = Valraria.Data.Customization.XmlTag_Class;
					ReturnValue[i].XmlTag_String = Valraria.Data.Customization.XmlTag_String;
					ReturnValue[i].XmlTag_Resource_Category = Valraria.Data.Customization.XmlTag_Resource_Category;
					ReturnValue[i].XmlTag_Resource_ID = Valraria.Data.Customization.XmlTag_Resource_ID;
					ReturnValue[i].XmlTag_Default_Value = Valraria.Data.Customization.XmlTag_Default_Value;
					ReturnValue[i].XmlTag_Custom_Value = Valraria.Data.Customization.XmlTag_Custom_Value;
					ReturnValue[i].XmlTag_Comment = Valraria.Data.Customization.XmlTag_Comment;
					ReturnValue[i].XmlTag_Modify_By = Valraria.Data.Customization.XmlTag_Modify_By;
					ReturnValue[i].XmlTag_Last_Modify_Date = Valraria.Data.Customization.XmlTag_Last_Modify_Date;
					ReturnValue[i].XmlTag_Customization_Strings = Valraria.Data.Customization.XmlTag_Customization_Strings;
					ReturnValue[i].XmlTag_Type = Valraria.Data.Customization.XmlTag_Type;
					ReturnValue[i].XmlTag_Version = Valraria.Data.Customization.XmlTag_Version;

					// Only these five data fields are taken from each list entry.
					ReturnValue[i].LastModifyDate = cusList[i].LastModifyDate;
					ReturnValue[i].ModifiedBy = cusList[i].ModifiedBy;
					ReturnValue[i].Description = cusList[i].Description;
					ReturnValue[i].CustomizationId = cusList[i].CustomizationId;
					ReturnValue[i].Key = cusList[i].Key;
				
					i++;
				}

			}catch(MxException mEx){
				// If the array was not yet allocated, ReturnValue keeps the caller's value; after
				// allocation, a throw leaves it partly filled. Other exception types are not
				// caught and propagate.
				ret = false;
				errMsg = new ErrorMessage();
				errMsg.Detail = mEx.ErrorDetail;
				errMsg.Message = mEx.ErrorMessage;
			}
			return ret;
		}

}
