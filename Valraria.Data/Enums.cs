/*
 * Integer-backed enumerations for customization actions and resource kinds, database kinds, access
 * channels, resource types, security right codes and their values, team member rights and roles,
 * and the record kinds a UDF setup can target. Each member carries an explicit number, so
 * reordering members leaves stored values unchanged.
 */
using System;

namespace Valraria.Data;

public enum CustomizationAction
{
    Reset = 0,
    Overwrite = 1,
    Merge = 2
}

/// <summary>
/// Unknown is 0, the value an unset field of this type takes.
/// </summary>
public enum CustomizationResType
{
    Unknown = 0,
    EntityCategoryDef = 1,
    EntityCategoryEntry = 2,
    Menu = 3,
    Dialog = 4,
    Field = 5,
    String = 6,
    Common = 7
}

public enum DatabaseType
{
    MSSQL = 0,
    MSSQLExpress = 1
}

public enum MxAccessType
{
    Valraria = 0,
    WebAccess = 1,
    Mobile = 2
}

/// <summary>
/// Numbering starts at 2, so default(ResourceType), which is 0, matches no named member.
/// </summary>
public enum ResourceType
{
    Locations = 2,
    Resources = 3
}

public enum RightCodePermissions
{
    AddressBook = 0,
    UDFs = 1,
    UdfSetup = 2,
    Notes = 3,
    Documents = 4,
    MailingAddress = 5,
    CompanyLibrary = 6,
    OrderDesk = 7,
    Opportunities = 8,
    StrategyLibrary = 9,
    Campaigns = 10,
    CustomerService = 11,
    KnowledgeBase = 12,
    UserAndGroupSetup = 13,
    Accounting = 14,
    ActionPlanLibrary = 15
}

public enum RightCodePrintings
{
    Printer = 0,
    FileRTF = 1,
    FilePDF = 2,
    Email = 3,
    HTML = 4,
    Preview = 5,
    CustomReport = 6
}

public enum RightCodePrivileges
{
    AllowGlobalEdit = 0,
    AllowPublicEntries = 1,
    AllowPrivateEntries = 2,
    AllowTransfer = 3,
    AllowImport = 4,
    AllowExport = 5,
    AllowSyncContacts = 6,
    ModifySystemTables = 7,
    ModifyDistributionField = 8,
    ModifyAndDelNotesOfOthers = 9,
    ModifyPrivateEntriesOfOthers = 10,
    ModifyGeneralInfoOfOthers = 11,
    AllowManageCurrrencies = 12
}

public enum RightCodeUserRoles
{
    Administrator = 0,
    CustomerServiceManager = 1,
    CustomerServiceRepresentative = 2,
    KnowledgeBaseApprover = 3,
    SalesManager = 4,
    SalesRepresentative = 5
}

/// <summary>
/// Default is 0, so a field of this type that is never assigned reads Default, not Grant or Deny.
/// </summary>
public enum RightValues
{
    Default = 0,
    Grant = 1,
    Deny = 2
}

public enum TeamMemberRights
{
    Edit = 0,
    Audit = 1,
    Standard = 2
}

public enum TeamMemberRoles
{
    Member = 0,
    Leader = 1
}

public enum UdfSetupFor
{
    AbEntry = 0,
    Opportunity = 1,
    CSCase = 2,
    Campaign = 3,
    User = 4,
    Result = 5
}
