namespace Dalrirex.Common
{
    /// <summary>
    /// Role of a degree within a chord scale. Declaration order sets the tie-break order used by
    /// ChordScaleShapeDegreeComparer.
    /// </summary>
    public enum ChordScaleFunction
    {
        /// <summary>
        /// Default value, which marks no assigned function.
        /// </summary>
        None,

        /// <summary>
        /// This are the most stypical notes of a chord. Any song that uses the
        /// corresponding chord will typically use this pitch as well.
        /// 
        /// This is usually an abstract interval. For absolute pitches, use
        /// "harmonic tone" instead.
        /// 
        /// If interval is anything than an abstract interval, this is
        /// optional.
        /// </summary>
        ChordTone,

        /// <summary>
        /// These pitches are very applicable to any scales of chords they say
        /// are compatible with each other, and you won't ever go wrong using
        /// them. One good criteria is, any of the culprit notes of a scale, are
        /// probably harmonic
        /// 
        /// This is what most of the songs using this chord generally use.
        /// </summary>
        HarmonicTension,

        /// <summary>
        /// These pitches are those that are less applicable to some types of
        /// melodies, but may still fit, so not to be ignored completely. They
        /// may only be used in some songs that use the corresponding chord.
        /// 
        /// This is  what only some of the songs using this chord generally use.
        /// 
        /// Unlike harmonic tones, this is optional.
        /// </summary>
        MelodicTension,
    }
}
