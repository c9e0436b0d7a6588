/// <summary>
/// Text UDF setup adding a character maximum and an encryption flag.
/// </summary>
public class UdfSetupAlphanumeric : UdfSetup
{
    public MxInteger MaximumCharacters = new MxInteger();
    public MxBoolean Encrypted = new MxBoolean();
}
