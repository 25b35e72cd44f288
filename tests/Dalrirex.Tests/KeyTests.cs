/*
 * Checks keys in 12-EDO built from text with the semitone parser: relative major and minor keys,
 * transposition, enharmonic versus spelled equality, key signatures that spell pitch classes, and
 * modal keys.
 */
using System;
using System.Linq;
using Dalrirex.Common;
using Dalrirex.Core;
using Dalrirex.Harmony;
using Dalrirex.Spelled;
using Xunit;

namespace Dalrirex.Tests;

public class KeyTests
{
    /// <summary>
    /// One parser is shared by every test in the class.
    /// </summary>
    static readonly ISpellingParser<Edo12> P = SpellingParser<Edo12>.Semitone();
    static IPitchClass<Edo12> Pc(string s) => P.ParsePitchClass(s);

    [Fact]
    public void TonalKeys()
    {
        ITonalKey<Edo12> cMajor = new TonalKey<Edo12>(Pc("C"), Tonality.Major);
        // C major's relative key is A minor, and A minor's relative key is C again.
        var aMinor = cMajor.GetRelativeKey();
        Assert.Equal("Am", aMinor.ToString());
        Assert.Equal("C", aMinor.GetRelativeKey().ToString());
        Assert.Equal("D", cMajor.Transpose(P.ParseIntervalClass("M2")).ToString());
        Assert.Equal("Eb", ((IHarmonicKey<Edo12>)cMajor).Transpose(P.ParseIntervalClass("m3")).Tonic.ToString());
        var cs = P.ParseTonalKey("C#");
        var db = P.ParseTonalKey("Db");
        // C# and Db sound alike, so the enharmonic comparers accept them, while the spelled
        // comparer does not.
        Assert.True(TonalKeyEqualityComparer<Edo12>.EnharmonicInstance.Equals(cs, db));
        Assert.True(EnharmonicHarmonicKeyEqualityComparer<Edo12>.Instance.Equals(cs, db));
        Assert.False(TonalKeyEqualityComparer<Edo12>.SpelledInstance.Equals(cs, db));
    }

    [Fact]
    public void KeySignatures()
    {
        // The D major signature raises F and C, so both come back sharpened.
        var d = P.ParseTonalKey("D").KeySignature;
        Assert.Equal("F#", d.Spell(Pc("F")).ToString());
        Assert.Equal("C#", d.Spell(Pc("C")).ToString());
        Assert.False(d.IsNatural(Pc("F")));
        Assert.True(KeySignature<Edo12>.C.IsNatural(Pc("C")));
        Assert.Equal("Am", KeySignature<Edo12>.C.MinorKey.ToString());
        // Moving C up a major second gives the D signature, shown with its relative minor.
        var moved = KeySignature<Edo12>.C.Transpose(P.ParseIntervalClass("M2"));
        Assert.Equal("D / Bm", moved.ToString());
        Assert.True(KeySignatureEqualityComparer<Edo12>.SpelledInstance.Equals(moved, d));
        Assert.False(KeySignatureEqualityComparer<Edo12>.SpelledInstance.Equals(KeySignature<Edo12>.C, d));
    }

    [Fact]
    public void ModalKeys()
    {
        var dorian = new Mode<Edo12>("Dorian", ScaleShape.GetMajor<Edo12>(), [P.ParseIntervalClass("M6")]);
        // The mode is kept as given, and the key prints the tonic before the mode name.
        var key = new ModalKeyType<Edo12>(dorian).SetTonic(Pc("D"));
        Assert.Equal("D", key.Tonic.ToString());
        Assert.Equal(dorian, key.Mode);
        Assert.Equal("D Dorian", key.ToString());
    }
}
