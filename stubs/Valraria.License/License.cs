// Stand-in for the licence library and the licence server behind it, which can't be had here.
// It always refuses: no licence is installed and the trial is over. Nothing passes it.
using System.Collections.Generic;

namespace Valraria.License
{
    public enum ProductType
    {
        Valraria,
        MWA,
        PHONE_CLIENT,
        Sfa,
        StatusEngine
    }

    public enum LicenseType
    {
        Valraria,
        NamedUser,
        UserLogin,
        ReviewLogin,
        CampaignLogin,
        PortalModule,
        MaxAccounting,
        MaxMobileSync,
        MaxMobileSyncLite,
        LIC_TYPE_WIRELESS
    }

    [System.Serializable]
    public class LicenseDef
    {
        public LicenseType LicenseType;
        public string Prefix;
        public string ShortDescription;
    }

    /// <summary>
    /// The trial state of a product: always a trial whose days are used up.
    /// </summary>
    public class TrialFullControl
    {
        private readonly ProductType product;

        public TrialFullControl(ProductType product)
        {
            this.product = product;
        }

        public bool IsTrialVersion()
        {
            return true;
        }

        public int GetTrialDays()
        {
            return 0;
        }

        public int GetDaysPassed()
        {
            return 1;
        }
    }

    /// <summary>
    /// The installed licences: none.
    /// </summary>
    public class LicenseControl
    {
        public List<LicenseDef> GetLicenseList()
        {
            return new List<LicenseDef>();
        }

        public int GetInstalledLicenseCount(string loginString, LicenseType licenseType, string prefix)
        {
            return 0;
        }

        public int GetEnabledLicenseCount(string loginString, LicenseType licenseType, string prefix)
        {
            return 0;
        }

        public bool CheckUserLicense(string loginString, string userId, LicenseType licenseType, string prefix)
        {
            return false;
        }

        public bool UpdateUserLicense(string loginString, string userId, LicenseType licenseType, string prefix, bool enable)
        {
            return false;
        }

        public List<string> GetEnabledUserList(string loginString, LicenseType licenseType, string prefix)
        {
            return new List<string>();
        }
    }
}
