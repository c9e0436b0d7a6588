/// <summary>
/// A plain pair of strings, Message and Detail, outside the MxObject hierarchy, so it has no Key.
/// </summary>
public class ErrorMessage
{
    public string Detail;
    public string Message;
    public ErrorMessage()
    {

    }
}
