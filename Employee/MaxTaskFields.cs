/*
 * Builds the searchable field list for the Tasks list in three stages, always in this order: a
 * fixed set of 38 fields whose labels come from freshly created entity objects, then the task
 * detail UDFs, then, only when UDFReadAllowed is true, the custom task UDFs sorted with
 * UDFComparer. Each stage is appended through the inherited AddList, so the final list keeps that
 * order. The session must hold a StrResourceMgr under "StringResourceManager", because the Website
 * label is read from it. The address book master supplies the per-login access objects used to
 * read both kinds of UDF definitions.
 */
using System.Collections;
using System.Data;
using System.Text;
using System.Web;
using RenvaZa;
using Valraria.Data;
using Valraria.Employee.Comparers;
using Valraria.Employee.Forms.ExportData;
using Valraria.Script;

namespace Valraria.Employee
{
	/// <summary>
	/// A shared collection MaxField objects for the Tasks list.
	/// </summary>
	public class MaxTaskFields : MaxFields
	{
		/// <summary>
		/// LoginString is passed to both CreateDetailFieldAccess and CreateUdfAccess, so both kinds
		/// of UDF are read for that login.
		/// </summary>
		public MaxTaskFields(
            System.Web.SessionState.HttpSessionState Session, 
            AddressBookMaster m_maxAb, 
            string LoginString, 
            bool UDFReadAllowed
            )
		{
            // Each entity gets SetFieldLabels before any of its FieldLabel values are read in the
            // array below, so the labels are taken after that setup.
            Opportunity aOpp = new Opportunity();
			aOpp.SetFieldLabels();
			AbEntry aAbEntry = new AbEntry();
			aAbEntry.SetFieldLabels();
			CSCase aCase = new CSCase();
			aCase.SetFieldLabels();
			Company aCompany = new Company();
			aCompany.SetFieldLabels();
			Contact aContact = new Contact();
			aContact.SetFieldLabels();
			Task aTask = new Task();
			aTask.SetFieldLabels();

            // get the string resource manager object
            StrResourceMgr strResourceMgr = (StrResourceMgr)(Session["StringResourceManager"]);

            // The array size must equal the 38 initializers or the code will not compile. The
            // entries are sorted by field name. AccountManager is the only MaxFieldUser, so it
            // carries its MxField. The labels for EmailAddress2 and EmailAddress3 are built from
            // the first address's label, so a label "X" becomes "X 2" and "X 3". The Website label
            // comes from resource key "FLD_AB_WEBSITE" rather than from an entity.
            MaxField[] aMaxFieldList = new MaxField[38] { 
                new MaxFieldUser(aAbEntry.AccountManager.FieldLabel,"AccountManager",aAbEntry.AccountManager),
                new MaxField(aAbEntry.CurrentAddress.AddressLine1.FieldLabel,"AddressLine1")
				,new MaxField(aAbEntry.CurrentAddress.AddressLine2.FieldLabel,"AddressLine2")
				,new MaxField(aCase.CaseNumber.FieldLabel, "CaseNumber")
				,new MaxField(aCase.Subject.FieldLabel, "CaseSubject")
				,new MaxField(aAbEntry.CurrentAddress.City.FieldLabel,"City")
				,new MaxField(aCompany.CompanyName.FieldLabel,"Company/Individual")
				,new MaxField(aTask.Completed.FieldLabel,"Completed")
                ,new MaxField(aContact.CompanyName.FieldLabel,"Contact/Individual")
				,new MaxField(aAbEntry.CurrentAddress.Country.FieldLabel,"Country")
				,new MaxField(aTask.CreationDate.FieldLabel,"CreationDate")
				,new MaxField(aTask.Creator.FieldLabel, "Creator")
				,new MaxField(aTask.DateTime.FieldLabel,"Date",true)
				,new MaxField(aContact.EmailAddress1.FieldLabel,"EmailAddress1")
				,new MaxField(aContact.EmailAddress1.FieldLabel + " 2","EmailAddress2")
				,new MaxField(aContact.EmailAddress1.FieldLabel + " 3","EmailAddress3")
				,new MaxField(aContact.EmailAddress1Description.FieldLabel,"EmailAddress1Description")
				,new MaxField(aContact.EmailAddress2Description.FieldLabel,"EmailAddress2Description")
				,new MaxField(aContact.EmailAddress3Description.FieldLabel,"EmailAddress3Description")
				,new MaxField(aOpp.CloseDate.FieldLabel,"EndDate")
				,new MaxField(aOpp.Objective.FieldLabel,"OpportunityObjective")
				,new MaxField(aAbEntry.Phone1.FieldLabel,"Phone1")
				,new MaxField(aAbEntry.Phone1Description.FieldLabel,"Phone1Description")
				,new MaxField(aAbEntry.Phone1Extension.FieldLabel,"Phone1Extension")
				,new MaxField(aAbEntry.Phone2.FieldLabel,"Phone2")
				,new MaxField(aAbEntry.Phone2Description.FieldLabel,"Phone2Description")
				,new MaxField(aAbEntry.Phone2Extension.FieldLabel,"Phone2Extension")
				,new MaxField(aAbEntry.Phone3.FieldLabel,"Phone3")
				,new MaxField(aAbEntry.Phone3Description.FieldLabel,"Phone3Description")
				,new MaxField(aAbEntry.Phone3Extension.FieldLabel,"Phone3Extension")
				,new MaxField(aAbEntry.Phone4.FieldLabel,"Phone4")
				,new MaxField(aAbEntry.Phone4Description.FieldLabel,"Phone4Description")
				,new MaxField(aAbEntry.Phone4Extension.FieldLabel,"Phone4Extension")
				,new MaxField(aCase.Priority.FieldLabel,"Priority")
				,new MaxField(aAbEntry.ReadAccess.FieldLabel, "ReadAccess")
                ,new MaxField(aAbEntry.CurrentAddress.StateProvince.FieldLabel, "State/Prov")
                ,new MaxField(strResourceMgr.GetString(-1, "FLD_AB_WEBSITE"),"Website")
				,new MaxField(aAbEntry.CurrentAddress.ZipCode.FieldLabel,"ZipCode")
			};

            // The fixed fields go in first, so UDFs always follow them in the list.
            this.AddList(aMaxFieldList);

            // Add Detail UDFs
            DetailFieldAccess aDetailFieldAccess = m_maxAb.CreateDetailFieldAccess( LoginString );
            // Detail UDFs are added whatever UDFReadAllowed says, with arguments (1, true), while
            // the custom UDFs below use (0, false).
            AddList( UdfManager.ReadUdfDefinitionList(Session, aDetailFieldAccess, "TASK", string.Empty), 1, true );
            
            // Add custom UDFs
            if ( UDFReadAllowed )
            {
                // Create access object to get custom UDFs for task
                UdfAccess aUdfAccess = m_maxAb.CreateUdfAccess( LoginString );
                // The portal culture is set on the access object before any definitions are read
                // through it below.
                aUdfAccess.SetObjectCulture( MaxData.GetPortalCultureString() );

                UdfDefinitionList oUdfList = new UdfDefinitionList();

                // The definitions are copied into an ArrayList only so they can be sorted with
                // UDFComparer.
                ArrayList udfArray = new ArrayList( UdfManager.ReadUdfDefinitionList( Session, aUdfAccess, "TASK", string.Empty ) );
                udfArray.Sort( new UDFComparer() );

                // The items are copied one by one, so oUdfList keeps the sorted order.
                for ( int i = 0; i < udfArray.Count; i++ )
                {
                    oUdfList.Add( (Valraria.Data.UdfDefinition)udfArray[i] );
                }
                // The inactive folders are propagated over the sorted list before it is added.
                aUdfAccess.PropagateInactiveFolders( oUdfList );
                this.AddList( oUdfList, 0, false );
            }

        }
	}
}
