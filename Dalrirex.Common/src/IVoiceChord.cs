namespace Dalrirex.Common
{
    /// <summary>
    /// A chord whose pitches are voiced, so doubled pitches are counted.
    /// </summary>
    public interface IVoiceChord<TPtch> : IChord<TPtch>, IHasVoices<TPtch>
    {
    }
}
