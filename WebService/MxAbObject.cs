/*
 * Shared base for the entity classes; it adds no members, only XML type registration. Each
 * XmlInclude names a subtype that XmlSerializer must know when a field, array or parameter is
 * typed as MxAbObject, so it can write the runtime type and rebuild it on read. Types not listed
 * here, such as Company or DefaultNote, are registered one level down on their own base class. A
 * new subtype that must travel in an MxAbObject slot needs an entry here or on such a base.
 */
using System;
using System.Xml.Serialization;
using Valraria.Data;

[Serializable, XmlInclude(typeof(Task))]
[XmlInclude(typeof(OpportunityStanding))]
[XmlInclude(typeof(OpportunitySuccessFactor))]
[XmlInclude(typeof(CustomizationString))]
[XmlInclude(typeof(OpportunityStage))]
[XmlInclude(typeof(Customization))]
[XmlInclude(typeof(Option))]
[XmlInclude(typeof(Right))]
[XmlInclude(typeof(AppMember))]
[XmlInclude(typeof(Address))]
[XmlInclude(typeof(AbEntry))]
[XmlInclude(typeof(ActionPlan))]
[XmlInclude(typeof(Appointment))]
[XmlInclude(typeof(Note))]
[XmlInclude(typeof(CSCase))]
[XmlInclude(typeof(Document))]
[XmlInclude(typeof(TemplateDocument))]
[XmlInclude(typeof(Campaign))]
[XmlInclude(typeof(Article))]
[XmlInclude(typeof(ConfigSetting))]
[XmlInclude(typeof(UdfSetupTableItem))]
[XmlInclude(typeof(UdfSetup))]
[XmlInclude(typeof(Opportunity))]
[XmlInclude(typeof(OpportunityCompletionReason))]
[XmlInclude(typeof(Group))]
[XmlInclude(typeof(Resource))]
[XmlInclude(typeof(KeyFieldDefinitionList))]
[XmlInclude(typeof(Email))]
[XmlInclude(typeof(FavoriteList))]
[XmlInclude(typeof(SearchCatalog))]
[XmlInclude(typeof(Territory))]
[XmlInclude(typeof(AddressBook))]
[XmlInclude(typeof(CampaignAccount))]
[XmlInclude(typeof(NewsItem))]
[XmlInclude(typeof(ColumnSetup))]
[XmlInclude(typeof(Column))]
[XmlInclude(typeof(CustomIndependent))]
[XmlInclude(typeof(CustomChild))]
[XmlInclude(typeof(MECISyncSchedule))]
[XmlInclude(typeof(MobileSyncSetting))]
[XmlInclude(typeof(Currency))]
[XmlInclude(typeof(Team))]
[XmlInclude(typeof(TeamMember))]
public class MxAbObject : MxObject
{
}
