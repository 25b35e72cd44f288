/*
 * Checks helpers from the infrastructure layer: optional values, versioned values that recompute
 * from their inputs, sequence extensions, exact fractions, and feature-structure operations that
 * unify, subsume, check compatibility and clone trees of labelled parent and leaf nodes. Node and
 * Leaf build those trees from label and node pairs. EqualUnifier lets two leaves merge only when
 * their strings match, and it keeps the first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrirex.Infra;
using Dalrirex.Infra.Version;
using Scenes.FeatureStructure;
using Xunit;

namespace Dalrirex.Tests;

public class InfraTests
{
    [Fact]
    public void MaybeMapsZipsAndConcats()
    {
        Assert.Equal(3, Maybe.Some(2).Map(x => x + 1).Value);
        Assert.True(Maybe.Nothing<int>().Map(x => x + 1).IsNothing);
        Assert.True(Maybe.Some("a").TryGetValue(out var a) && a == "a");
        Assert.Equal(5, Maybe.Zip(Maybe.Some(2), Maybe.Some(3), (x, y) => x + y).Value);
        // Zip yields Nothing as soon as either side is Nothing.
        Assert.True(Maybe.Zip(Maybe.Some(2), Maybe.Nothing<int>(), (x, y) => x + y).IsNothing);
        Assert.Equal(6, Maybe.Concat(new IMaybe<int>[] { Maybe.Some(1), Maybe.Some(2), Maybe.Some(3) }, xs => xs.Sum()).Value);
    }

    [Fact]
    public void VersionedValuesFollowTheirInputs()
    {
        var constant = Versionned.Compute(() => 42);
        Assert.Equal(42, constant.Value);
        // A computed value with no inputs starts at version 0.
        Assert.Equal(0, constant.VersionId);

        var x = Versionned.Variable(2);
        var doubled = ((IValue<int>)x).Map(v => v * 2);
        var sum = Versionned.Compute((a, b) => a + b, x, doubled);
        // 2 + 2 × 2 = 6.
        Assert.Equal(6, sum.Value);
        x.UpdateValue(5);
        Assert.Equal(15, sum.Value);
        // One update of x recomputes the sum as 5 + 10 = 15 and moves it to version 1.
        Assert.Equal(1, sum.VersionId);

        ((IDisposable)sum).Dispose();
        x.UpdateValue(1);
        // Once disposed, the sum no longer follows x, so it stays 15.
        Assert.Equal(15, sum.Value);
    }

    [Fact]
    public void SequenceTools()
    {
        // The separator 0 is dropped, and the runs on either side remain.
        Assert.Equal(new[] { new[] { 1, 2 }, new[] { 4 } }, new[] { 1, 2, 0, 4 }.Split(i => i == 0));
        Assert.Equal(new[] { 1, 2, 1, 2 }, new[] { 1, 2 }.Repeat(2));
        Assert.Equal(new[] { 1, 2, 1, 2, 1 }, new[] { 1, 2 }.Cycle().Take(5));
        // Three elements have 3! = 6 orderings, all distinct.
        Assert.Equal(6, new[] { 1, 2, 3 }.GetPermutations().Select(p => string.Concat(p)).Distinct().Count());
        Assert.Equal(new[] { "12", "13", "23" }, new[] { 1, 2, 3 }.GetSubsetsOfSize(2).Select(s => string.Concat(s)).Order());
        // 2^3 = 8 subsets, the empty one included.
        Assert.Equal(8, new[] { 1, 2, 3 }.PowerSet().Count());
        Assert.Equal(new[] { "ac", "ad", "bc", "bd" }, new[] { "ab", "cd" }.CartesianProduct().Select(p => string.Concat(p)));
        Assert.Equal("bb", new[] { "a", "bb", "c" }.ArgMax(s => s.Length));
        // char and short comparers return differences, not just -1 or 1.
        Assert.Equal(("C", "G#"), (new[] { "Eb", "C", "G#", "F" }.ArgMin(s => s[0]), new[] { "Eb", "C", "G#", "F" }.ArgMax(s => s[0])));
        Assert.Equal(9, new short[] { 5, 1, 9 }.ArgMax(x => x));
        // Neighbour differences 2 - 1 and 4 - 2.
        Assert.Equal(new[] { 1, 2 }, new[] { 1, 2, 4 }.ConsecutivePairs((a, b) => b - a));
        Assert.Equal(new[] { (1, 2), (2, 4) }, new[] { 1, 2, 4 }.ConsecutivePairs());
        // Neighbours that differ by 1 join one group, so 1 and 2 sum to 3 while 10 stands alone.
        Assert.Equal(new[] { 3, 10 }, new[] { 1, 2, 10 }.Coalesce((a, b) => b - a == 1, g => g.Sum()));
        Assert.Equal((1, 'a', "x", 2.0), new[] { 1 }.Zip(new[] { 'a' }, new[] { "x" }, new[] { 2.0 }).Single());

        // A prefix sorts before its extension.
        Assert.True(new[] { 1, 2 }.CompareLexicographicallyTo(new[] { 1, 2, 0 }) < 0);
        // First elements decide before length, so [2] follows [1, 9].
        Assert.True(new[] { 2 }.CompareAlphabeticallyTo(new[] { 1, 9 }) > 0);
        Assert.Equal(new[] { "1", "12", "2" }, new[] { new[] { 2 }, new[] { 1, 2 }, new[] { 1 } }.OrderLexicographically().Select(s => string.Concat(s)));

        var diff = CollectionDiff.Diff(new[] { 1, 2 }, new[] { 2, 3 });
        Assert.Equal("2|1|3", $"{diff.Common.Single()}|{diff.LeftOnly.Single()}|{diff.RightOnly.Single()}");

        // Modulo stays in 0 to 2 and Quotient rounds down, so -1 = 3 × (-1) + 2.
        Assert.Equal((2, -1), ((-1).Modulo(3), (-1).Quotient(3)));
        // Min goes by score, so 1 wins over 2 whatever the strings are.
        Assert.Equal("b", new[] { new Scored<string>("a", 2), new Scored<string>("b", 1) }.Min().Value);
    }

    [Fact]
    public void FractionsAreExact()
    {
        var third = new Fraction(1, 3);
        Assert.Equal(new Fraction(1, 2), third + new Fraction(1, 6));
        Assert.Equal(new Fraction(9, 4), new Fraction(3, 2).Pow(2));
        Assert.Equal(new Fraction(4, 9), new Fraction(3, 2).Pow(-2));
        Assert.Equal((Fraction)3, 1 / third);
        Assert.Equal((1, 2), (new Fraction(2, 4).Normalize().Numerator, new Fraction(2, 4).Normalize().Denominator));
        Assert.True(third < 1 && new Fraction(4, 3) > 1 && third <= new Fraction(2, 6));
        Assert.Equal(new Fraction(2, 6).GetHashCode(), third.GetHashCode());
        Assert.Equal(0.5, (double)new Fraction(1, 2));
        Assert.Equal("3/2", new Fraction(6, 4).ToString());
        // The int 1 converts implicitly to 1/1, so the sum is 1/2 + 1 = 3/2.
        Assert.Equal(new Fraction(3, 2), new[] { new Fraction(1, 2), 1 }.Sum());
        Assert.Equal(new Fraction(1, 4), new[] { new Fraction(1, 2), new Fraction(1, 2) }.Product());
    }

    class EqualUnifier : IValueUnifier<string>
    {
        public bool TryUnify(string v1, string v2, out string unified)
        {
            // unified is assigned even when the strings differ; only the return value reports
            // success.
            unified = v1;
            return v1 == v2;
        }
    }

    /// <summary>
    /// Edges are keyed by label, so a repeated label in one call makes ToDictionary throw.
    /// </summary>
    static ParentNode<string, string> Node(params (string Label, INode<string, string> Node)[] edges)
        => new(edges.ToDictionary(e => e.Label, e => new Edge<string, string>(e.Label, e.Node)));
    static LeafNode<string, string> Leaf(string value) => new(value);

    [Fact]
    public void UnifyMergesOrFails()
    {
        var op = new UnificationOp<string, string>(new EqualUnifier());
        // Disjoint labels merge into one node that holds both edges.
        var merged = (ParentNode<string, string>)op.Unify(Node(("cat", Leaf("n"))), Node(("num", Leaf("sg"))));
        Assert.Equal(new[] { "cat", "num" }, merged.EdgeDictionary.Keys.Order());
        // The same label with different leaves cannot unify, so Unify returns null.
        Assert.Null(op.Unify(Node(("num", Leaf("sg"))), Node(("num", Leaf("pl")))));

        // Unify leaves its inputs as they were, even where a node is shared.
        var shared = Node(("s", Leaf("0")));
        var withShared = Node(("a", shared), ("b", shared));
        static ParentNode<string, string> P(string label, string value) => Node(("p", Node((label, Leaf(value)))));
        var other = Node(("a", P("u", "1")), ("b", P("v", "2")));
        Assert.NotNull(op.Unify(withShared, other));
        Assert.Equal(new[] { "s" }, shared.EdgeDictionary.Keys);
        // If the first Unify had written its merge back into other, a.p would carry v = 2 and
        // clash with v = 3; success shows other kept its own shape.
        Assert.NotNull(op.Unify(other, Node(("a", P("v", "3")))));

        var target = Node(("num", Leaf("sg")));
        var cat = Leaf("n");
        var source = Node(("cat", cat));
        // DestructiveUnify changes target in place and reports the outcome as a bool.
        Assert.True(op.DestructiveUnify(source, target));
        Assert.True(target.TryGetEdge("cat", out _));
        // a later merge into the target leaves the first source's edge as it was
        Assert.True(op.DestructiveUnify(Node(("cat", Leaf("n"))), target));
        // The source still holds the very leaf it was built with.
        Assert.Same(cat, source.EdgeDictionary["cat"].Value);
    }

    [Fact]
    public void SubsumptionAndCompatibilityTellSharedFromEqualLeaves()
    {
        // Equal trees with separate, equal leaves subsume fully.
        Assert.True(new SubsumptionOp<string, string>(Node(("a", Leaf("x")), ("b", Leaf("x"))), Node(("a", Leaf("x")), ("b", Leaf("x")))).Run().IsSuccess);

        var shared = Leaf("x");
        var reentrant = Node(("a", shared), ("b", shared));
        // A single leaf shared under a and b is not matched by two separate leaves, so the check
        // fails even as a partial success.
        Assert.False(new SubsumptionOp<string, string>(reentrant, Node(("a", Leaf("x")), ("b", Leaf("x")))).Run().IsPartialSuccess);

        var clash = new SubsumptionOp<string, string>(Node(("a", Leaf("x"))), Node(("a", Leaf("y")))).Run();
        // A differing leaf value gives a partial success but not a full one.
        Assert.True(clash.IsPartialSuccess && !clash.IsSuccess);

        var compat = new CompatibilityOp<string, string>(Node(("a", Leaf("x")), ("b", Leaf("x"))), Node(("a", Leaf("x")), ("b", Leaf("y")), ("c", Leaf("z")))).Run();
        // Only b clashes; the extra c on the second side is no contradiction.
        Assert.Equal("b", Assert.Single(compat.Contradictions).Path.ArcLabels.Single());

        // A node shared on the first side is compared with each of its partners.
        var sharedX = Node(("x", Leaf("1")));
        var clashOnB = Assert.Single(new CompatibilityOp<string, string>(Node(("a", sharedX), ("b", sharedX)), Node(("a", Node(("x", Leaf("1")))), ("b", Node(("x", Leaf("2")))))).Run().Contradictions);
        // sharedX meets x = 1 under a without clash, then x = 2 under b, so the one contradiction
        // is at b.x, 1 against 2.
        Assert.Equal(("b.x", "1", "2"), (string.Join(".", clashOnB.Path.ArcLabels), clashOnB.Fst, clashOnB.Snd));

        // equal results, fatal ones with null values included, are equal and hash alike
        static PartialResult<string, string> LeafOnParent() => new CompatibilityOp<string, string>(Node(("a", Leaf("x"))), Node(("a", Node()))).Run();
        Assert.Single(new HashSet<PartialResult<string, string>> { LeafOnParent(), LeafOnParent() });
    }

    [Fact]
    public void CloneKeepsOnlySharedNodesShared()
    {
        var shared = Node();
        var original = Node(("a", shared), ("b", shared), ("c", Leaf("x")), ("d", Leaf("x")));
        var clone = (ParentNode<string, string>)new CloneOp<string, string>(original).Clone();
        var e = clone.EdgeDictionary;
        // The clone builds a new node for the shared one instead of reusing it.
        Assert.NotSame(shared, e["a"].Value);
        Assert.Same(e["a"].Value, e["b"].Value);
        // Leaves that were only equal, not shared, stay separate objects in the clone.
        Assert.NotSame(e["c"].Value, e["d"].Value);
        // Equals holds here although the clone's shared node is a different object from the
        // original's.
        Assert.True(clone.Equals(original));
    }
}
