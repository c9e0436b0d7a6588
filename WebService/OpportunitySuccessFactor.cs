/// <summary>
/// Weighted success factor with name, description and display score; its Standings array stays null
/// until assigned.
/// </summary>
public class OpportunitySuccessFactor : MxAbObject
{
    public MxString Name = new MxString();
    public MxString Description = new MxString();
    public MxInteger Weight = new MxInteger();
    public MxString DisplayScore = new MxString();
    public MxInteger SpecialType = new MxInteger();
    public OpportunityStanding[] Standings;
}
