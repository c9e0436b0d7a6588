/// <summary>
/// Currency with short name, name, prefix, audit fields and the current rate with its effective
/// date; IsCorporateCurrency is a plain bool starting false, and the rest are wrappers created with
/// the object.
/// </summary>
public class Currency : MxAbObject
{
    public bool IsCorporateCurrency = false;
    public MxString ShortName = new MxString();
    public MxString Name = new MxString();
    public MxString Prefix = new MxString();
    public MxDateTime CreationDate = new MxDateTime();
    public MxDateTime LastModifyDate = new MxDateTime();
    public MxString Creator = new MxString();
    public MxString ModifiedBy = new MxString();
    public MxDouble CurrentRate = new MxDouble();
    public MxDateTime CurrentRateEffectiveDate = new MxDateTime();
    public MxString Requestor = new MxString();
}
