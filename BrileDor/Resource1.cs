// The generator's resources: its messages and page templates are the string table Resource1.resx;
// its pictures (gauge faces, frame pieces, bars) are not in the first commit, so each is a blank
// white placeholder of the size the drawing code lays out, and the digital display font is a
// monospaced font of this machine.
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;

namespace BrileDor
{
    internal class Resource1
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new PlaceholderResourceManager("BrileDor.Resource1", typeof(Resource1).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string MSG_ERROR_SERVER_LOGIN_FAILED { get { return ResourceManager.GetString("MSG_ERROR_SERVER_LOGIN_FAILED", Culture); } }
        internal static string MSG_ERROR_FAILED_LOAD_DASHBOARD_DB { get { return ResourceManager.GetString("MSG_ERROR_FAILED_LOAD_DASHBOARD_DB", Culture); } }
        internal static string MSG_ERROR_FAILED_INIT_MAACEESS_OBJECT { get { return ResourceManager.GetString("MSG_ERROR_FAILED_INIT_MAACEESS_OBJECT", Culture); } }
        internal static string MSG_ERROR_NOT_DASHBOARD_GROUP_MEMBER { get { return ResourceManager.GetString("MSG_ERROR_NOT_DASHBOARD_GROUP_MEMBER", Culture); } }
        internal static string MSG_ERROR_FAILED_INIT_MAACCESS { get { return ResourceManager.GetString("MSG_ERROR_FAILED_INIT_MAACCESS", Culture); } }
        internal static string MSG_ERROR_DASHBOARD_NOT_AVAILABLE { get { return ResourceManager.GetString("MSG_ERROR_DASHBOARD_NOT_AVAILABLE", Culture); } }
        internal static string Error_Page_HTML { get { return ResourceManager.GetString("Error_Page_HTML", Culture); } }
        internal static string DashboardPageTemplate_WebAccess { get { return ResourceManager.GetString("DashboardPageTemplate_WebAccess", Culture); } }
        internal static string DashboardPageTemplate_MobileAccess { get { return ResourceManager.GetString("DashboardPageTemplate_MobileAccess", Culture); } }

        internal static Bitmap linearBandBg { get { return (Bitmap)ResourceManager.GetObject("linearBandBg", Culture); } }
        internal static Bitmap thermo_bgTop { get { return (Bitmap)ResourceManager.GetObject("thermo_bgTop", Culture); } }
        internal static Bitmap thermo_bgBottom { get { return (Bitmap)ResourceManager.GetObject("thermo_bgBottom", Culture); } }
        internal static Bitmap thermo_alarm { get { return (Bitmap)ResourceManager.GetObject("thermo_alarm", Culture); } }
        internal static Bitmap colorbar_10 { get { return (Bitmap)ResourceManager.GetObject("colorbar_10", Culture); } }
        internal static byte[] DS_DIGIB { get { return (byte[])ResourceManager.GetObject("DS_DIGIB", Culture); } }

        /// <summary>
        /// The string table, with a new blank picture for each picture name the drawing code asks
        /// for (it draws on what it gets) and the font file for DS_DIGIB; null for other names.
        /// </summary>
        private sealed class PlaceholderResourceManager : ResourceManager
        {
            private static readonly Dictionary<string, Size> Pictures = new Dictionary<string, Size>(System.StringComparer.OrdinalIgnoreCase)
            {
                { "top_left", new Size(8, 8) }, { "top_center", new Size(8, 8) }, { "top_right", new Size(8, 8) },
                { "middle_left", new Size(8, 8) }, { "middle_right", new Size(8, 8) },
                { "bottom_left", new Size(8, 8) }, { "bottom_center", new Size(8, 8) }, { "bottom_right", new Size(8, 8) },
                { "AgaugeBG", new Size(142, 100) }, { "numeric_1", new Size(142, 100) }, { "numericBg", new Size(120, 50) },
                { "linearBandBg", new Size(110, 10) },
                { "thermo_bgTop", new Size(20, 150) }, { "thermo_bgBottom", new Size(20, 150) }, { "thermo_alarm", new Size(20, 150) },
                { "colorbar_1", new Size(38, 260) }, { "colorbar_10", new Size(310, 310) },
            };

            private static readonly string[] FontFiles =
            {
                "/usr/share/fonts/truetype/dejavu/DejaVuSansMono-Bold.ttf",
                "/usr/share/fonts/truetype/dejavu/DejaVuSansMono.ttf",
            };

            internal PlaceholderResourceManager(string baseName, System.Reflection.Assembly assembly) : base(baseName, assembly) { }

            public override object GetObject(string name, CultureInfo culture)
            {
                Size size;
                if (Pictures.TryGetValue(name, out size))
                {
                    Bitmap picture = new Bitmap(size.Width, size.Height);
                    using (Graphics graphics = Graphics.FromImage(picture))
                        graphics.Clear(Color.White);
                    return picture;
                }
                if (name == "DS_DIGIB")
                {
                    foreach (string file in FontFiles)
                        if (File.Exists(file))
                            return File.ReadAllBytes(file);
                    return new byte[0];
                }
                return base.GetObject(name, culture);
            }
        }
    }
}
