namespace FenvaLix
{
    /// <summary>
    /// One text replacement made by CAutoFileGeneration.UpdateVariable: GivenVariable is replaced
    /// by ReplaceVariable.
    /// </summary>
    public class cReplaceFormulaVariable
    {
        public string GivenVariable;
        public string ReplaceVariable;
    }
}
