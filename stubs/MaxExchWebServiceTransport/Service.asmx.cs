// Stands in for the file transport service that BrareTo's client (MaxExchWebServiceTransport)
// calls, which the first commit does not hold: the same SOAP namespace, actions and parameters.
// A client sends files into a folder's in-box and fetches, then deletes, the files of its out-box;
// whoever works on the other side of the folders (taking the in-box, filling the out-box) locks a
// box while it does. Folders: <data folder>/MaxExchTransport/<dir>/InBox and OutBox.
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Web.Services;
using System.Web.Services.Protocols;
using Valraria.Data;

namespace MaxExchWebServiceTransport
{
    [System.Xml.Serialization.XmlType(Namespace = "BrareTo")]
    public class FileData
    {
        public string FileName;
        public string FileExt;
        public long lFileSize;
    }

    [WebService(Namespace = "BrareTo")]
    [WebServiceBinding(Name = "MaxExchWebServiceTransportSoap", ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class Service : WebService
    {
        private const string AccountSection = "MaxExchTransport";
        private const string InBox = "InBox";
        private const string OutBox = "OutBox";
        private const string LockFile = ".lock";

        [WebMethod]
        public string HelloWorld()
        {
            return "Hello World";
        }

        /// <summary>Whether the login is an account of the transport with that password.</summary>
        [WebMethod]
        public bool ValidateLogin(string strLoginId, string strPassword)
        {
            if (string.IsNullOrEmpty(strLoginId))
                return false;
            string password = new GlobalAccess().GetMaConfigString(null, AccountSection, strLoginId);
            return password.Length > 0 && password == strPassword;
        }

        /// <summary>lBytes bytes, for the client to time the line.</summary>
        [WebMethod]
        public byte[] GetBytes(string strLoginId, string strPassword, long lBytes)
        {
            CheckLogin(strLoginId, strPassword);
            return new byte[Math.Max(0, lBytes)];
        }

        /// <summary>The files waiting in the folder's out-box.</summary>
        [WebMethod]
        public FileData[] GetFilesInfo(string strLoginId, string strPassword, string strDir)
        {
            CheckLogin(strLoginId, strPassword);
            return new DirectoryInfo(Box(strDir, OutBox)).GetFiles().Where(f => f.Name != LockFile).OrderBy(f => f.Name, StringComparer.Ordinal)
                .Select(f => new FileData { FileName = f.Name, FileExt = f.Extension, lFileSize = f.Length }).ToArray();
        }

        [WebMethod]
        public byte[] GetFile(string strLoginId, string strPassword, string strDir, string strFileName)
        {
            CheckLogin(strLoginId, strPassword);
            string path = FileIn(Box(strDir, OutBox), strFileName);
            if (!File.Exists(path))
                throw new SoapException("The file is not in the out-box.", SoapException.ClientFaultCode);
            return File.ReadAllBytes(path);
        }

        [WebMethod]
        public bool DeleteOutBoxFile(string strLoginId, string strPassword, string strDir, string strFileName)
        {
            CheckLogin(strLoginId, strPassword);
            string path = FileIn(Box(strDir, OutBox), strFileName);
            if (!File.Exists(path))
                return false;
            File.Delete(path);
            return true;
        }

        /// <summary>Puts the file into the folder's in-box, in place of one of the same name.</summary>
        [WebMethod]
        public bool SendFile(string strLoginId, string strPassword, string strDir, string strFileName, byte[] arBytes)
        {
            CheckLogin(strLoginId, strPassword);
            File.WriteAllBytes(FileIn(Box(strDir, InBox), strFileName), arBytes ?? new byte[0]);
            return true;
        }

        [WebMethod]
        public bool LockOutBoxDir(string strLoginId, string strPassword, string strDir)
        {
            CheckLogin(strLoginId, strPassword);
            return Lock(Box(strDir, OutBox), strLoginId);
        }

        [WebMethod]
        public bool LockInBoxDir(string strLoginId, string strPassword, string strDir)
        {
            CheckLogin(strLoginId, strPassword);
            return Lock(Box(strDir, InBox), strLoginId);
        }

        [WebMethod]
        public bool UnLockOutBoxDir(string strLoginId, string strPassword, string strDir)
        {
            CheckLogin(strLoginId, strPassword);
            return Unlock(Box(strDir, OutBox));
        }

        [WebMethod]
        public bool UnLockInBoxDir(string strLoginId, string strPassword, string strDir)
        {
            CheckLogin(strLoginId, strPassword);
            return Unlock(Box(strDir, InBox));
        }

        [WebMethod]
        public DateTime GetServerDateTime()
        {
            return DateTime.Now;
        }

        private void CheckLogin(string strLoginId, string strPassword)
        {
            if (!ValidateLogin(strLoginId, strPassword))
                throw new SoapException("The login ID or password is not correct.", SoapException.ClientFaultCode);
        }

        /// <summary>A lock is a file in the box naming who holds it; false when it is held already.</summary>
        private static bool Lock(string box, string holder)
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(new FileStream(Path.Combine(box, LockFile), FileMode.CreateNew)))
                    writer.Write(holder);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }

        private static bool Unlock(string box)
        {
            string path = Path.Combine(box, LockFile);
            if (!File.Exists(path))
                return false;
            File.Delete(path);
            return true;
        }

        /// <summary>The in-box or out-box of a folder (a relative path) under the data folder, made when missing.</summary>
        private static string Box(string strDir, string box)
        {
            string root = Path.Combine(DataFolder(), AccountSection);
            string dir = Path.GetFullPath(Path.Combine(root, (strDir ?? "").Replace('\\', '/').TrimStart('/')));
            if (!(dir + "/").StartsWith(Path.GetFullPath(root) + "/", StringComparison.Ordinal))
                throw new SoapException("The folder is not valid.", SoapException.ClientFaultCode);
            string path = Path.Combine(dir, box);
            Directory.CreateDirectory(path);
            return path;
        }

        private static string FileIn(string box, string strFileName)
        {
            string name = Path.GetFileName(strFileName ?? "");
            if (name.Length == 0 || name != strFileName || name == LockFile)
                throw new SoapException("The file name is not valid.", SoapException.ClientFaultCode);
            return Path.Combine(box, name);
        }

        /// <summary>The data folder as the data library finds it: VALRARIA_DATA_FOLDER, else the appSetting ValrariaDataFolder.</summary>
        private static string DataFolder()
        {
            string folder = Environment.GetEnvironmentVariable("VALRARIA_DATA_FOLDER");
            if (string.IsNullOrEmpty(folder))
                folder = ConfigurationManager.AppSettings["ValrariaDataFolder"];
            if (string.IsNullOrEmpty(folder))
                folder = "App_Data";
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder);
        }
    }
}
