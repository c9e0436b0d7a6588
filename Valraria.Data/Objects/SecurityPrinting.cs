namespace Valraria.Data
{
    public class SecurityPrinting : Right
    {
        public RightValues Access = RightValues.Default;
        public RightCodePrintings RightCode = RightCodePrintings.Printer;
    }
}
