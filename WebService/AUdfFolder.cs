/// <summary>
/// Folder node linked to its parent both by id and by object reference.
/// </summary>
public class AUdfFolder
{
    public int id;
    public int parentid;
    public string name =null;
    public bool done = false;
    public int sort;
    public string sortstring;
    public string Key;
    public AUdfFolder parent;
}
