namespace Dalrirex.Common
{
    /// <summary>
    /// How strictly a pitch may be left out of a voicing. The first member, Sometimes, is the
    /// default value.
    /// </summary>
    public enum OmissionOptions
    {
        /// <summary>
        /// For "sometimes", we will wire so that sonority "might" omit any unwanted pitchs,
        /// such as the root note. In scales where its optional, your system will
        /// find its way developing its unique quality so that convention is followed.
        /// </summary>
        Sometimes,

        /// <summary>
        /// "Always" is assigned for the case where the pitch class we are sorting
        /// does not play any musical role for the harmony we are considering, irrespective
        /// of the logical harmonic flows (transition). While Never and Always are "loose"
        /// optional, this is a rigid mandate. We will not compromise.
        /// 
        /// For examples of this, think typical major and minor chords.
        /// 
        /// You shouldn't be paying attention, interpreting ot theory note of this.
        /// 
        /// If these notes are adjacent to a scales resulted by major and minor cooks of
        /// different sets of natural notes (7 tone scale), given minor and major
        /// chords as bass, the notes from that scale must be omitted from allowance.
        /// 
        /// Explicitly specifying this gurantees any situation where the chords
        /// consisting of such cooks prohibits the CSC, incoming from the given bass close
        /// enough to lead an invalid outgoing candidate results.
        /// </summary>
        Always,

        /// <summary>
        /// These notes cannot be optional, and must exist for the harmony to exist.
        /// </summary>
        Never,
    }
}
