using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Core;
using Dalrirex.Harmony;
using Dalrirex.Spelled;
using Scenes.FeatureStructure;

// Unify two small feature structures: {cat: noun} and {num: singular} give {cat: noun, num: singular};
// {num: singular} and {num: plural} clash and give nothing.
var unification = new UnificationOp<string, string>(new SameValueUnifier());
var noun = Structure(("cat", "noun"));
var singular = Structure(("num", "singular"));
Console.WriteLine($"unify: {Show(unification.Unify(noun, singular))}");
Console.WriteLine($"clash: {Show(unification.Unify(singular, Structure(("num", "plural"))))}");

// Parse a chord, spell it as a tertian chord, and list the chord scales that match it.
var parser = SpellingParser<Edo12>.Semitone();
var chord = (IChordClassR<Edo12>)parser.ParseChordClass("C E G A#").SetRoot(parser.ParsePitchClass("C"));
var shape = chord.GetShape();
var spellingService = new Edo12TertianSpellingMapService();
var spelled = spellingService.GetSpellingMaps(shape).First().Spell(shape).AbsolutelyFrom(chord.Root);
Console.WriteLine($"chord: {chord} spelled {string.Join(" ", spelled.ToneClasses)}");
var chordScales = new ChordScaleParser<Edo12>(parser, spellingService)
    .ParseChordScaleShapeSet("3 5 7 [T9] [T13]", "3 5 b7 [T9] S11 [T13]", "3 5 b7 [Tb9] S11 [Tb13]");
foreach (var set in chordScales.Match(ChordScaleQuery<Edo12>.Create(spelled)))
    foreach (var scale in set.GetChordScales())
        Console.WriteLine($"chord scale: {scale}");

static ParentNode<string, string> Structure(params (string Label, string Value)[] features)
    => new(features.ToDictionary(f => f.Label, f => new Edge<string, string>(f.Label, new LeafNode<string, string>(f.Value))));

static string Show(INode<string, string> node) => node switch
{
    ParentNode<string, string> parent => "{ " + string.Join(", ", parent.EdgeDictionary.Values.OrderBy(e => e.Label).Select(e => $"{e.Label}: {Show(e.Value)}")) + " }",
    LeafNode<string, string> leaf => leaf.Value,
    _ => "nothing",
};

/// <summary>
/// Leaf values unify only when they are equal.
/// </summary>
class SameValueUnifier : IValueUnifier<string>
{
    public bool TryUnify(string v1, string v2, out string unified)
    {
        unified = v1;
        return v1 == v2;
    }
}
