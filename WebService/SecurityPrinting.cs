/// <summary>
/// Right holding one Access value for a printing code, starting at Printer.
/// </summary>
public class SecurityPrinting : Right
{
    public RightValues Access = RightValues.Default;
    public RightCodePrintings RightCode = RightCodePrintings.Printer;

}
