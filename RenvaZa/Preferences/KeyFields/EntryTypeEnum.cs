/*
 * Entry kinds are numbered 0 to 8 in this order, and numeric key-field-list keys are read as these
 * values.
 */
using Valraria.Data;

namespace RenvaZa.Preferences.KeyFields
{
    public enum EntryTypeEnum
    {
        CompanyLead,
        Company,
        IndividualLead,
        Individual,
        ContactLead,
        Contact,
        Opportunity,
        Campaign,
        CSCase
    }
}
