/*
 * Integer codes for user-defined field classes; None is -1, the rest count from zero.
 */
namespace RenvaZa
{
    public struct MaxFieldUDFClass
    {
        public const int None = -1;
        public const int Common = 0;
        public const int Details = 1;
        public const int Essential = 2;
    }
}
