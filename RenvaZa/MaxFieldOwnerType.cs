/*
 * String codes for the kinds of record that can own a field.
 */
namespace RenvaZa
{
    public struct MaxFieldOwnerType
    {
        public const string AbEntry = "ABENTRY";
        public const string Opportunity = "OPPORTUNITY";
        public const string CustomerCase = "CSCASE";
    }
}
