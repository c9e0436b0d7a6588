/// <summary>
/// Standing option with name, integer score, selected flag and special type.
/// </summary>
public class OpportunityStanding : MxAbObject
{
    public MxString Name = new MxString();
    public MxInteger Score = new MxInteger();
    public MxBoolean Selected = new MxBoolean();
    public MxInteger SpecialType = new MxInteger();
}
