/*
 * Static helpers for UDF display: they choose a type icon, tell whether a definition's TypeId lies
 * in the 55000–59999 system range, and wrap text in bold tags.
 */
using System;
using System.Web;

using Valraria.Data;
using Valraria.Web;

namespace Valraria.Employee
{
	public class UdfHelper
	{
        public const int SYSTEM_UDF_RANGE_START = 55000;
        public const int SYSTEM_UDF_RANGE_END   = 59999;

        public UdfHelper()
        {
        }

        public static string GetUdfTypeImage(int udfDataType)
        {
            // 0, 1 and 2 map to the table, date and numeric images; 3 and every other value fall
            // back to alphanumeric.
            switch (udfDataType)
            {
                case 0:
                    return Images.UDF.Table;
                case 1:
                    return Images.UDF.Date;
                case 2:
                    return Images.UDF.Numeric;
                case 3:
                default:
                    return Images.UDF.AlphaNumeric;
            }
        }

        public static bool IsPredefined(UdfDefinition udfDef)
        {
            // Both ends are inclusive: 55000 and 59999 count as predefined, and 60000 does not.
            if (udfDef.TypeId >= SYSTEM_UDF_RANGE_START && udfDef.TypeId <= SYSTEM_UDF_RANGE_END)
                return true;

            return false;
        }

        public static string MakeBoldHTML(string inputText)
        {
            // Null or empty input is returned unchanged rather than as empty bold tags.
            if (String.IsNullOrEmpty(inputText))
                return inputText;
            else
                return String.Format("<b>{0}</b>", inputText);
        }
    }
}
