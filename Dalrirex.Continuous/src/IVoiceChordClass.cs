using Dalrirex.Common;

namespace Dalrirex.Continuous;

/// <summary>
/// A chord class whose pitch classes are kept as voices, with their doublings.
/// </summary>
public interface IVoiceChordClass : IChordClass, IVoiceChordClass<IPitchClass>
{
}

public interface IVoiceChordClassB : IVoiceChordClass, IChordClassB, IVoiceChordClassB<IPitchClass>
{
}

public interface IVoiceChordClassS : IVoiceChordClass, IChordClassS, IVoiceChordClassS<IPitchClass>
{
}

public interface IVoiceChordClassBS : IVoiceChordClassB, IVoiceChordClassS, IChordClassBS, IVoiceChordClassBS<IPitchClass>
{
}
