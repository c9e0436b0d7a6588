/*
 * Integer codes for field kinds: simple, user-defined, or simple table.
 */
namespace RenvaZa
{
    public struct MaxFieldType
    {
        public const int Simple = 0;
        public const int UDF = 1;
        public const int SimpleTable = 2;
    }
}
