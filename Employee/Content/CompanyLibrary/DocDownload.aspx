<%@ Page Language="C#" %><%-- A company-library document (key), opened from the library's tree: its file, or a note's text. --%><script runat="server">
void Page_Load(object sender, EventArgs e)
{
    Valraria.Data.AddressBookMaster master = Session["maxAb"] as Valraria.Data.AddressBookMaster;
    string loginString = Session["loginString"] as string;
    if (master == null || string.IsNullOrEmpty(loginString))
        throw new RenvaZa.SessionExpiredException();
    Valraria.Data.DocumentAccess documents = master.CreateDocumentAccess(loginString);
    string key = Request.QueryString["key"];
    string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "valraria-doc-" + Guid.NewGuid().ToString("N"));
    try
    {
        string file = documents.Download(key, folder);
        Response.ContentType = MimeMapping.GetMimeMapping(file);
        Response.AppendHeader("Content-Disposition", "inline; filename=\"" + System.IO.Path.GetFileName(file) + "\"");
        Response.BinaryWrite(System.IO.File.ReadAllBytes(file));
    }
    catch (Valraria.Data.MxSupportedDocumentTypeException)
    {
        string text = "", type = "", date = "";
        documents.GetText(key, ref text, ref type, ref date);
        Response.ContentType = "text/plain";
        Response.Write(text);
    }
    finally
    {
        if (System.IO.Directory.Exists(folder))
            System.IO.Directory.Delete(folder, true);
    }
}
</script>