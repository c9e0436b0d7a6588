using System;
using System.IO;
using System.Collections.Specialized;
using System.DirectoryServices;
using System.Web.UI;

namespace Valraria.External
{
	public class DownloadHelper
	{
		public const string SessionKey = "__DownloadHelper__";

		public DownloadHelper()
		{
		}

		public static string GetDownloadPageUrl(Page page)
		{
			return page.Request.ApplicationPath + "/Content/DownloadFile.aspx";
		}

		/// <summary>
		/// Loads the IIS MIME map once per session and caches it, so the first call needs access to
		/// the IIS metabase. Keys are extensions with the leading dot, for example ".pdf"; an
		/// extension the metabase lacks (or every one, where there is no metabase) takes the framework's MIME type.
		/// </summary>
		public static string GetMimeType(string extension, Page page)
		{
			NameValueCollection mimeTypes;
			if(page.Session[SessionKey] == null)
			{
				mimeTypes = new NameValueCollection();
				try
				{
					DirectoryEntry mimeMapEntry = new DirectoryEntry("IIS://LocalHost/MimeMap");
					PropertyValueCollection mimeMap = mimeMapEntry.Properties["MimeMap"];
					foreach(object item in mimeMap)
					{
						IISOle.IISMimeType mimeType = item as IISOle.IISMimeType;
						if(mimeType != null)
						{
							mimeTypes.Add(mimeType.Extension, mimeType.MimeType);
						}
					}
				}
				catch(Exception)
				{
					// No IIS metabase here (not IIS): the map stays empty and the framework's map answers below.
				}
				page.Session.Add(SessionKey, mimeTypes);
			}
			else
			{
				mimeTypes = (NameValueCollection)page.Session[SessionKey];
			}
			return mimeTypes[extension] ?? System.Web.MimeMapping.GetMimeMapping(extension);
		}

		/// <summary>
		/// Serves a file mapped from a virtual path. When no MIME type is found, the response keeps
		/// its current content type.
		/// </summary>
		public static void Download(string fileUrl, bool forceDownload, Page page)
		{
			try
			{
				string filePath = page.MapPath(fileUrl);
				if(!File.Exists(filePath))
					throw new Exception("File does not exist.");

				string fileName = Path.GetFileName(filePath);
				string extension = Path.GetExtension(filePath);
				string mimeType = GetMimeType(extension, page);

				if(forceDownload)
					page.Response.AppendHeader("content-disposition", "attachment; filename=" + fileName);
				if(!string.IsNullOrEmpty(mimeType))
					page.Response.ContentType = mimeType;

				page.Response.WriteFile(filePath);
			}
			catch(System.Threading.ThreadAbortException ex)
			{
				System.Diagnostics.Debug.WriteLine(ex.Message);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}
