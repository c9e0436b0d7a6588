using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Configuration;
using System.IO;

using RenvaZa.Comparers;
using Valraria.Data;

namespace RenvaZa
{
    /// <summary>
    /// This class helps determine if Timezone handling is enabled.
    /// Timezone handling can be enabled by
    /// 1. The presence of a valid XML file in the xml directory
    /// 2. AND the value of "EnableTimeZone" is true in web.config
    /// </summary>
    public class TimezoneHelper
    {
        public TimezoneHelper() { }


        /// <summary>
        /// checks is Timezone should be enabled
        /// </summary>
        /// <param name="tmzXmlPath"></param>
        /// <returns></returns>
        public static bool CheckTimeZoneEnabled(string tmzXmlPath)
        {
            // Both conditions are required: the file must exist, and the EnableTimeZone setting
            // must equal "true" ignoring case. A missing setting returns false.
            if (File.Exists(tmzXmlPath))
            {
                string timeZoneEnabledFlag = ConfigurationManager.AppSettings["EnableTimeZone"];
                if (String.Compare(timeZoneEnabledFlag, "true", true) == 0)
                { 
                    return true;
                }
                else
                { 
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
    }  // end of class
}
