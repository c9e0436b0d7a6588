// A field of Content_Preferences (Preferences.aspx) that its pieces use but none declares.
public partial class Content_Preferences
{
    private string HTMLString;
}
