/*
 * Replaces bracketed merge-field tokens in a text, such as "[Company]" or "[Folder\Field]", with
 * values read from one address book entry. ConvertMergeFieldToValue first builds data access
 * objects from the session's address book master and login. It then loads the entry and two UDF
 * definition lists, one from UdfAccess and one from DetailFieldAccess. It walks the standard
 * merge-field list and branches on each field's name to decide where the value comes from, then
 * walks the UDF list for user-defined tokens. Tokens whose value is null become empty; tokens that
 * match no listed field stay as written.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using RenvaZa;
using Valraria.Data;



namespace Valraria.Employee
{
	public class ConvertMergeField : System.Web.UI.Page
	{
		/// <summary>
		/// Set from UserAccess.CheckLogin on each conversion and passed to every access factory;
		/// CorrectFieldNames reads the login from the session's "loginString" instead.
		/// </summary>
		private string LoginString;
		private Valraria.Data.AddressBookMaster abMaster;
		private Valraria.Data.AbEntryAccess abAccess;
		private Valraria.Data.DetailFieldAccess dfAccess;
		private Valraria.Data.GroupAccess groupAccess;
		private Valraria.Data.UdfAccess udfAccess;
		private Valraria.Data.UserAccess userAccess;

		public ConvertMergeField()
		{
		}

		#region ConvertMergeFieldToValue Method
		public string ConvertMergeFieldToValue(string s, string abEntryKey)
		{
            // Any exception while checking the login or creating the access objects, including a
            // missing "maxAb" session entry, returns the input text unchanged.
            try
            {
                this.LoginString = Valraria.Data.UserAccess.CheckLogin(this);
                abMaster = (AddressBookMaster)this.Session["maxAb"];
                abAccess = abMaster.CreateAbEntryAccess(LoginString);
                udfAccess = abMaster.CreateUdfAccess(LoginString);
                udfAccess.SetObjectCulture(MaxData.GetPortalCultureString());
                dfAccess = abMaster.CreateDetailFieldAccess(LoginString);
                dfAccess.SetObjectCulture(MaxData.GetPortalCultureString());
                userAccess = abMaster.CreateUserAccess(LoginString);
                groupAccess = abMaster.CreateGroupAccess(LoginString);
            }
            catch
            {
                return s;
            }

			string mergedText = s;
			string folderName;
			// folderName holds the token text between the brackets; fieldName is that text with
			// spaces removed, used to choose a branch.
			string fieldName;

			Valraria.Data.OptionList abFields = null;

			// With a null or empty key nothing is looked up and the text comes back as given.
			if (abEntryKey != null && abEntryKey != "")
			{
				// Category, DoNotSolicitBy, MaxExchangeDistribution and PortalLoginId read their
				// values from the DetailFieldAccess list. EmailAddress2, EmailAddress3 and Website
				// read from the UdfAccess list, which also feeds the user-defined token loop at
				// the end.
				Valraria.Data.AbEntryList abEntryList = abAccess.ReadList(Search.KEY(abEntryKey));
				Valraria.Data.UdfDefinitionList myUDFs = udfAccess.ReadUdfDefinitionAndUdfList(abEntryKey, true);
				Valraria.Data.UdfDefinitionList myUDFsRO = dfAccess.ReadUdfDefinitionAndUdfList(abEntryKey, true);

				// If no entry matches the key, the standard fields are skipped, but the UDF token
				// loop below still runs.
				if (abEntryList.Count > 0)
				{
					Valraria.Data.AbEntry abEntry = abEntryList.Item(0);
					
					// Get all the field names for an address book entry.  Index = id.
					abFields = Valraria.Data.Column.GetAbEntryMergeFieldList();
					// CorrectFieldNames gives the option valued "U.59900" a display name read from
					// DetailFieldAccess, so that field's token must match this name.
					CorrectFieldNames(this, ref abFields);

					// The composite token is expanded into its component tokens, with CRLF line
					// breaks, before the field loop. Each part is then filled by the ordinary
					// branches below.
					if (mergedText.Contains("[Name and Address]"))
					{
						mergedText = mergedText.Replace("[Name and Address]", "[First Name] [Last Name]\r\n[Company]\r\n[Address Line 1]\r\n[Address Line 2]\r\n[City] [State / Province] [Zip / Postal Code]\r\n[Country]");
					}

					foreach (Valraria.Data.Option abField in abFields)
					{
						folderName = abField.DisplayValue;
						// Tabs are stripped to form the token text, and spaces are then dropped
						// for branch selection. "State / Province" therefore matches "[State /
						// Province]" and takes the "State/Province" branch, and "Zip / Postal
						// Code" takes "Zip/PostalCode".
						folderName = folderName.Replace("\t", "");

						// String.Replace replaces every occurrence, so a token repeated in the
						// text is filled everywhere in one pass. Matching is exact and
						// case-sensitive.
						if (mergedText.Contains("[" + folderName + "]"))
						{
							fieldName = folderName.Replace(" ", "");
							
							if (fieldName=="AccountManager")
							{
								// The entry's AccountManager value is used as a user key; an
								// unknown user blanks the token.
								Valraria.Data.User user = userAccess.GetUser(abEntry.FieldFullValue(fieldName));
								if (user != null)
								{
									mergedText = mergedText.Replace("[" + folderName + "]", user.DisplayName);
								}
								else
								{
									mergedText = mergedText.Replace("[" + folderName + "]", "");
								}
							}

							else if (fieldName=="Category")//ok
							{
								// The option value has a two-character prefix before the numeric
								// UDF id, so Substring(2) of "U.59900" gives 59900. A value that
								// is not numeric after the prefix throws out to the caller.
								int index = Convert.ToInt32(abField.FieldValue.Substring(2));

								MyUdf myUdf = UdfManager.GetMyUdfByID(myUDFsRO, index);
								if (myUdf.definition.Field != null)
								{
									mergedText = mergedText.Replace("[" + folderName + "]", myUdf.definition.Field.ToString());
								}
								else
								{
									mergedText = mergedText.Replace("[" + folderName + "]", "");
								}
							}

							else if (fieldName=="Company" || fieldName=="Mr/Ms" || fieldName=="ReportsTo" || fieldName=="Territory"
								|| fieldName=="TerritoryStatus")
							{
								#region When you have 1 that is 4.
								// These five fields are read from the concrete entry type, checked
								// in this order: company, individual, contact, default entry.
								// Fields the type lacks, such as Mr/Ms for a company or Territory
								// for a contact, are blanked. An entry of none of these types
								// leaves the tokens untouched.
								if (MaxData.IsCompany(abEntry))
								{
									Valraria.Data.Company company = (Valraria.Data.Company)abEntry;

									if (fieldName=="Company")//ok
									{
										if (company.CompanyName!=null)
										{
											mergedText = mergedText.Replace("[" + folderName + "]", company.CompanyName.ToString());
										}
										else
										{
											mergedText = mergedText.Replace("[" + folderName + "]", "");
										}
									}

									else if (fieldName=="Mr/Ms")//"Not applicable"
									{
										mergedText = mergedText.Replace("[" + folderName + "]", "");
									}

									else if (fieldName=="ReportsTo")//ok
									{
										mergedText = mergedText.Replace("[" + folderName + "]", "");
									}

									else if (fieldName=="Territory")//ok
									{
										if (company.Territory!=null)
										{
											mergedText = mergedText.Replace("[" + folderName + "]", company.Territory.ToString());
										}
										else
										{
											mergedText = mergedText.Replace("[" + folderName + "]", "");
										}
									}

									else if (fieldName=="TerritoryStatus")//ok
									{
										if (company.TerritoryStatus!=null)
										{
											mergedText = mergedText.Replace("[" + folderName + "]", Valraria.Data.Territory.GetTerritoryStatusString(company.TerritoryStatus.ToString()));
										}
										else
										{
											mergedText = mergedText.Replace("[" + folderName + "]", "");
										}
									}
								}
								#endregion

								#region When you have 2 that is 0.
								else if (MaxData.IsIndividual(abEntry))
								{
									Valraria.Data.Individual individual = (Valraria.Data.Individual)abEntry;
									if (fieldName=="Company")//ok
									{
										if (individual.CompanyName!=null)
										{
											mergedText = mergedText.Replace("[" + folderName + "]", individual.CompanyName.ToString());
										}
										else
										{
											mergedText = mergedText.Replace("[" + folderName + "]", "");
										}
									}

									else if (fieldName=="Mr/Ms")//ok
									{
										if (individual.MrMs!=null)
										{
											mergedText = mergedText.Replace("[" + folderName + "]", individual.MrMs.ToString());
										}
										else
										{
											mergedText = mergedText.Replace("[" + folderName + "]", "");
										}
									}

									else if (fieldName=="ReportsTo")//"Not applicable"
									{
										mergedText = mergedText.Replace("[" + folderName + "]", "");
									}

									else if (fieldName=="Territory")//ok
									{
										if (individual.Territory!=null)
										{
											mergedText = mergedText.Replace("[" + folderName + "]", individual.Territory.ToString());
										}
										else
										{
											mergedText = mergedText.Replace("[" + folderName + "]", "");
										}
									}

									else if (fieldName=="TerritoryStatus")//ok
									{
										if (individual.TerritoryStatus!=null)
										{
											mergedText = mergedText.Replace("[" + folderName + "]", Valraria.Data.Territory.GetTerritoryStatusString(individual.TerritoryStatus.ToString()));
										}
										else
										{
											mergedText = mergedText.Replace("[" + folderName + "]", "");
										}
									}
								}
								#endregion

								#region When you have 3 that is 1.
								else if (MaxData.IsContact(abEntry))
								{
									Valraria.Data.Contact contact = (Valraria.Data.Contact)abEntry;

									if (fieldName == "Company")//ok
									{
										if (contact.CompanyName != null)
										{
											mergedText = mergedText.Replace("[" + folderName + "]", contact.CompanyName.ToString());
										}
										else
										{
											mergedText = mergedText.Replace("[" + folderName + "]", "");
										}
									}

									else if (fieldName=="Mr/Ms")//ok
									{
										if (contact.MrMs != null)
										{
											mergedText = mergedText.Replace("[" + folderName + "]", contact.MrMs.ToString());
										}
										else
										{
											mergedText = mergedText.Replace("[" + folderName + "]", "");
										}
									}

									else if (fieldName=="ReportsTo")//ok
									{
										if (contact.ReportsTo != null)
										{
											string reportsToName = "";
											try
											{
												// Any exception while resolving the ReportsTo key or
												// reading the entry's name leaves the name empty
												// rather than ending the conversion.
												Valraria.Data.AbEntry ent = MaxData.getEntryByKey(abAccess, contact.ReportsTo.Value);
                                                reportsToName = ent.FullName.Value;
											}
											catch {}

											mergedText = mergedText.Replace("[" + folderName + "]", reportsToName);
										}
										else
										{
											mergedText = mergedText.Replace("[" + folderName + "]", "");
										}
									}

									else if (fieldName=="Territory")//"Not applicable"
									{
										mergedText = mergedText.Replace("[" + folderName + "]", "");
									}

									else if (fieldName=="TerritoryStatus")//"Not applicable"
									{
										mergedText = mergedText.Replace("[" + folderName + "]", "");
									}
								}
								#endregion

								#region When you have 4 that is 2.
								else if (MaxData.IsDefaultEntry(abEntry))
								{
									Valraria.Data.DefaultEntry defaultEntry = (Valraria.Data.DefaultEntry)abEntry;

									if (fieldName=="Company")
									{
										if (defaultEntry.CompanyName!=null)
										{
											mergedText = mergedText.Replace("[" + folderName + "]", defaultEntry.CompanyName.ToString());
										}
										else
										{
											mergedText = mergedText.Replace("[" + folderName + "]", "");
										}
									}

									else if (fieldName=="Mr/Ms")
									{
										if (defaultEntry.MrMs!=null)
										{
											mergedText = mergedText.Replace("[" + folderName + "]", defaultEntry.MrMs.ToString());
										}
										else
										{
											mergedText = mergedText.Replace("[" + folderName + "]", "");
										}
									}

									else if (fieldName=="ReportsTo")//"Not applicable"
									{
										mergedText = mergedText.Replace("[" + folderName + "]", "");
									}

									else if (fieldName=="Territory")
									{
										if (defaultEntry.Territory!=null)
										{
											mergedText = mergedText.Replace("[" + folderName + "]", defaultEntry.Territory.ToString());
										}
										else
										{
											mergedText = mergedText.Replace("[" + folderName + "]", "");
										}
									}

									else if (fieldName=="TerritoryStatus")
									{
										if (defaultEntry.TerritoryStatus!=null)
										{
											mergedText = mergedText.Replace("[" + folderName + "]", Valraria.Data.Territory.GetTerritoryStatusString(defaultEntry.TerritoryStatus.ToString()));
										}
										else
										{
											mergedText = mergedText.Replace("[" + folderName + "]", "");
										}
									}
								}
								#endregion
							}

							else if (fieldName=="DoNotSolicitBy")//field is 4 but its stored as udf
							{
								// Taken from the DetailFieldAccess list, unlike EmailAddress2,
								// EmailAddress3 and Website, which read the UdfAccess list.
								int index = Convert.ToInt32(abField.FieldValue.Substring(2));

								MyUdf myUdfRO = UdfManager.GetMyUdfByID(myUDFsRO, index);
								if (myUdfRO.definition.Field != null)
								{
									mergedText = mergedText.Replace("[" + folderName + "]", myUdfRO.definition.Field.ToString());
								}
								else
								{
									mergedText = mergedText.Replace("[" + folderName + "]", "");
								}
							}

							else if (fieldName=="EmailAddress")//field is 4 but its stored as standard field
							{
								if (abEntry.EmailAddress1 != null)
								{
									// Only the three email address branches HTML-encode their
									// value; every other value, including the email descriptions,
									// is inserted as stored.
									mergedText = mergedText.Replace("[" + folderName + "]", Server.HtmlEncode(abEntry.EmailAddress1.ToString()));
								}
								else
								{
									mergedText = mergedText.Replace("[" + folderName + "]", "");
								}
							}

							else if (fieldName=="EmailAddress2")//field is 4 but its stored as udf
							{
								int index = Convert.ToInt32(abField.FieldValue.Substring(2));

								MyUdf myUdf = UdfManager.GetMyUdfByID(myUDFs, index);
								if (myUdf.definition.Field != null)
								{
									mergedText = mergedText.Replace("[" + folderName + "]", Server.HtmlEncode(myUdf.definition.Field.ToString()));
								}
								else
								{
									mergedText = mergedText.Replace("[" + folderName + "]", "");
								}
							}

							else if (fieldName=="EmailAddress3")//field is 4 but its stored as udf
							{
								int index = Convert.ToInt32(abField.FieldValue.Substring(2));

								MyUdf myUdf = UdfManager.GetMyUdfByID(myUDFs, index);
								if (myUdf.definition.Field != null)
								{
									mergedText = mergedText.Replace("[" + folderName + "]", Server.HtmlEncode(myUdf.definition.Field.ToString()));
								}
								else
								{
									mergedText = mergedText.Replace("[" + folderName + "]", "");
								}
							}
                            
							else if (fieldName=="EmailDescription")
							{
								if (abEntry.EmailAddress1Description != null)
								{
									mergedText = mergedText.Replace("[" + folderName + "]", abEntry.EmailAddress1Description.ToString());
								}
								else
								{
									mergedText = mergedText.Replace("[" + folderName + "]", "");
								}
							}

							else if (fieldName=="EmailDescription2")
							{
								if (abEntry.EmailAddress2Description != null)
								{
									mergedText = mergedText.Replace("[" + folderName + "]", abEntry.EmailAddress2Description.ToString());
								}
								else
								{
									mergedText = mergedText.Replace("[" + folderName + "]", "");
								}
							}

							else if (fieldName=="EmailDescription3")
							{
								if (abEntry.EmailAddress3Description != null)
								{
									mergedText = mergedText.Replace("[" + folderName + "]", abEntry.EmailAddress3Description.ToString());
								}
								else
								{
									mergedText = mergedText.Replace("[" + folderName + "]", "");
								}
							}

							else if (fieldName == "FullAccess")
							{
								// The owner key is tried first as a user, then as a group; when it
								// matches neither, the token reads "Public". ReadAccess below
								// resolves its key in the same order.
								Valraria.Data.User fullAccess = userAccess.GetUser(abEntry.Owner.Value);
								if (fullAccess != null)
								{
									mergedText = mergedText.Replace("[" + folderName + "]", fullAccess.DisplayName);
								}
								else
								{
									Group group = groupAccess.GetGroup(abEntry.Owner.Value);
									if (group != null)
										mergedText = mergedText.Replace("[" + folderName + "]", group.Name.ToString());
									else
										mergedText = mergedText.Replace("[" + folderName + "]", "Public");
								}
							}

							else if (fieldName=="IDentification")
							{
								if (MaxData.GetIDentification(abEntry) != null)
								{
									mergedText = mergedText.Replace("[" + folderName + "]", MaxData.GetIDentification(abEntry));
								}
								else
								{
									mergedText = mergedText.Replace("[" + folderName + "]", "");
								}
							}

							else if (fieldName == "MaxExchangeDistribution")
							{
								int index = Convert.ToInt32(abField.FieldValue.Substring(2));

								MyUdf myUdfRO = UdfManager.GetMyUdfByID(myUDFsRO, index);
								if (myUdfRO.definition.Field != null)
								{
									mergedText = mergedText.Replace("[" + folderName + "]", myUdfRO.definition.Field.ToString());
								}
								else
								{
									mergedText = mergedText.Replace("[" + folderName + "]", "");
								}
							}

							else if (fieldName=="Name")//field is 1 but stored as a standard field
							{
								if (abEntry.FullName != null)
								{
									mergedText = mergedText.Replace("[" + folderName + "]", abEntry.FullName.ToString());
								}
								else
								{
									mergedText = mergedText.Replace("[" + folderName + "]", "");
								}
							}

							else if (fieldName=="PortalLoginId")
							{
								int index = Convert.ToInt32(abField.FieldValue.Substring(2));

								MyUdf myUdfRO = UdfManager.GetMyUdfByID(myUDFsRO, index);
								if (myUdfRO.definition.Field != null)
								{
									mergedText = mergedText.Replace("[" + folderName + "]", myUdfRO.definition.Field.ToString());
								}
								else
								{
									mergedText = mergedText.Replace("[" + folderName + "]", "");
								}
							}

							else if (fieldName == "ReadAccess")
							{
								Valraria.Data.User readAccess = userAccess.GetUser(abEntry.ReadAccess.Value);
								if (readAccess != null)
								{
									mergedText = mergedText.Replace("[" + folderName + "]", readAccess.DisplayName);
								}
								else
								{
									Group group = groupAccess.GetGroup(abEntry.ReadAccess.Value);
									if (group != null)
										mergedText = mergedText.Replace("[" + folderName + "]", group.Name.ToString());
									else
										mergedText = mergedText.Replace("[" + folderName + "]", "Public");
								}
							}

							else if (fieldName=="SalesLead")//field is 4 but its stored as a standard field
							{
								// LeadStatus 1 gives "Yes", any other value gives "No", and a null
								// status gives an empty token.
								if (abEntry.LeadStatus != null)
								{
									if (abEntry.LeadStatus.Value == 1)
										mergedText = mergedText.Replace("[" + folderName + "]", "Yes");
									else
										mergedText = mergedText.Replace("[" + folderName + "]", "No");
								}
								else
								{
									mergedText = mergedText.Replace("[" + folderName + "]", "");
								}
							}

							else if (fieldName=="State/Province")//field is 1 but stored as a standard field
							{
								// State and zip come from the entry's current address rather than
								// the generic field lookup.
								if (abEntry.CurrentAddress.StateProvince != null)
								{
									mergedText = mergedText.Replace("[" + folderName + "]", abEntry.CurrentAddress.StateProvince.ToString());
								}
								else
								{
									mergedText = mergedText.Replace("[" + folderName + "]", "");
								}
							}

							else if (fieldName=="Website")//field is 4 but its stored as udf
							{
								int index = Convert.ToInt32(abField.FieldValue.Substring(2));

								MyUdf myUdf = UdfManager.GetMyUdfByID(myUDFs, index);
								if (myUdf.definition.Field != null)
								{
									mergedText = mergedText.Replace("[" + folderName + "]", myUdf.definition.Field.ToString());
								}
								else
								{
									mergedText = mergedText.Replace("[" + folderName + "]", "");
								}
							}

							else if (fieldName=="Zip/PostalCode")//field is 1 but stored as a standard field
							{
								if (abEntry.CurrentAddress.ZipCode != null)
								{
									mergedText = mergedText.Replace("[" + folderName + "]", abEntry.CurrentAddress.ZipCode.ToString());
								}
								else
								{
									mergedText = mergedText.Replace("[" + folderName + "]", "");
								}
							}

							else if (abEntry.FieldFullValue(fieldName) != null)
							{
								mergedText = mergedText.Replace("[" + folderName + "]", abEntry.FieldFullValue(fieldName));
							}

							else
							{
								mergedText = mergedText.Replace("[" + folderName + "]", "");
							}
						}
					}
				}

				// Runs after the standard fields. When the entry was found, a UDF whose name
				// equals a standard field's display value finds its token already filled. A UDF
				// with no folder matches "[FieldName]" and one in a folder matches
				// "[Folder\FieldName]"; values pass through ToFriendlyString.
				foreach(Valraria.Data.UdfDefinition udf in myUDFs)
				{
					folderName = udf.Folder;
					fieldName = udf.FieldName;

					if ( (folderName=="") && (mergedText.Contains("[" + fieldName + "]")) )
					{
						if (udf.Field != null)
						{
							mergedText = mergedText.Replace("[" + fieldName + "]", udf.Field.ToFriendlyString());
						}
						else
						{
							mergedText = mergedText.Replace("[" + fieldName + "]", "");
						}
					}

					else if ( mergedText.Contains("[" + folderName + @"\" + fieldName + "]") ) 
					{
						if (udf.Field != null)
						{
							mergedText = mergedText.Replace("[" + folderName + @"\" + fieldName + "]", udf.Field.ToFriendlyString());
						}
						else
						{
							mergedText = mergedText.Replace("[" + folderName + @"\" + fieldName + "]", "");
						}
					}
				}
			}

			return mergedText;
		}
		#endregion
		


		/// <summary>
		/// Finds the first option whose value is "U.59900" and replaces it with an option whose
		/// display name is read from DetailFieldAccess using the session's "loginString", then
		/// returns. The new option is appended at the end rather than put back in place. A list
		/// without that value is left unchanged.
		/// </summary>
		private static void CorrectFieldNames(System.Web.UI.Page oPage, ref Valraria.Data.OptionList oFieldList)
		{
			for (int i=0; i<oFieldList.Count; i++)
			{
				Valraria.Data.Option o = oFieldList.Item(i);
				if (o.FieldValue.CompareTo("U.59900") == 0)
				{
					Valraria.Data.DetailFieldAccess oDetailFieldAccess = ((Valraria.Data.AddressBookMaster)oPage.Session["maxAb"]).CreateDetailFieldAccess(oPage.Session["loginString"].ToString());
                    oDetailFieldAccess.SetObjectCulture(MaxData.GetPortalCultureString());
					// Get the MaxExchange Distribution Name - this should be a read-only value
					Valraria.Data.Option mxDistO = new Valraria.Data.Option(o.OptionListId, oDetailFieldAccess.ReadMaxExchangeDistributionFieldName(), "U.59900", "4");
					// Removing before adding keeps the list length the same. Because the loop
					// returns right after, the index shift from RemoveAt never affects the
					// iteration.
					oFieldList.RemoveAt(i);
					oFieldList.Add(mxDistO);

                    return;
				}
			}
		}
		
	}
}
