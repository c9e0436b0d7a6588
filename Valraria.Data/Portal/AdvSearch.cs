using System;

// What the Employee portal's advanced search dialogs call that the rest of the library doesn't have.
namespace Valraria.Data
{
    /// <summary>A search string that the evaluator can't read (SearchEvaluator raises it).</summary>
    [Serializable]
    public class MxProcessSearchStringException : MxException
    {
        public MxProcessSearchStringException(string errorMessage, string errorDetail) : base(errorMessage, errorDetail) { }
    }
}
