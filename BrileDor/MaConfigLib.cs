// The desktop configuration library (MaConfig) that the dashboard generator was written against:
// only the members the generator calls, over the configuration file that Valraria.Data reads.
using Valraria.Data;

namespace MaConfigLib
{
    public interface MaConfig
    {
        void Reset();
        bool GetConfigString(string sGroup, string sSection, string sKey, out string sValue);
    }

    /// <summary>
    /// Settings of the configuration file in the data folder (Valraria.ini, or the file sGroup
    /// names): the section is the database, e.g. KIND_SERVER_HOST=127.0.0.1:8090 under [demo].
    /// </summary>
    public class MaConfigClass : MaConfig
    {
        public void Reset()
        {
        }

        /// <summary>
        /// The value of sKey in sSection; false when it is not set.
        /// </summary>
        public bool GetConfigString(string sGroup, string sSection, string sKey, out string sValue)
        {
            sValue = new GlobalAccess().GetMaConfigString(sGroup, sSection, sKey);
            return sValue.Length > 0;
        }
    }
}
