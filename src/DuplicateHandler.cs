/// <summary>
/// The copies (duplicates): the grades a copy is rated with.
/// </summary>
public class DuplicateHandler
{
    /// <summary>The grade of a copy run, best first.</summary>
    public enum ActInsRate
    {
        e_Act_Ins_Rate_SSS = 1,
        e_Act_Ins_Rate_A,
        e_Act_Ins_Rate_B,
        e_Act_Ins_Rate_C,
    }
}
