/// <summary>
/// Numeric UDF setup adding a count of decimal places.
/// </summary>
public class UdfSetupNumeric : UdfSetup
{
    public MxInteger DecimalPlaces = new MxInteger();
}
