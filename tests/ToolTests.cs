/*
 * Checks the permutation helpers, ListEqualityComparer, Misc.Swap and the WordCount and IsNumeric
 * string extensions against small inputs with known results.
 */
using System.Collections.Generic;
using Assets.Scripts.BackEnd.Tools;
using Assets.Scripts.BackEnd.Tools.Mathematical;
using CustomExtensions;
using Xunit;

/// <summary>
/// The tools: permutations, list equality, swap and the string extensions.
/// </summary>
public class ToolTests
{
    [Fact]
    public void PermutationsWithAndWithoutRepeats()
    {
        List<List<int>> All = Permuation<int>.Permute(new[] { 1, 2, 3 });
        Assert.Equal(6, All.Count);
        Assert.Equal(new List<int> { 1, 2, 3 }, All[0]);
        // Deduplicating by content with the comparer still leaves 6, so no ordering appears twice.
        Assert.Equal(6, new HashSet<List<int>>(All, new ListEqualityComparer<int>()).Count);
        // {1, 1, 2} has only 3 distinct orderings: 112, 121, 211.
        Assert.Equal(3, Permuation<int>.PermuteWithoutDuplicateSets(new[] { 1, 1, 2 }).Count);
        // Empty input yields no permutations at all, not one empty list.
        Assert.Empty(Permuation<int>.Permute(new int[0]));

        ListEqualityComparer<int> Comparer = new ListEqualityComparer<int>();
        Assert.False(Comparer.Equals(new List<int> { 1, 2 }, new List<int> { 2, 1 }));
        Assert.False(Comparer.Equals(new List<int> { 1 }, null));
        Assert.Equal(Comparer.GetHashCode(new List<int> { 1, 2 }), Comparer.GetHashCode(new List<int> { 1, 2 }));

        int a = 1, b = 2;
        Misc.Swap(ref a, ref b);
        Assert.Equal((2, 1), (a, b));
    }

    [Fact]
    public void WordCountAndIsNumeric()
    {
        // Periods, question marks and the double space add no words, leaving 5.
        Assert.Equal(5, "How many. words? here  now".WordCount());
        Assert.Equal(0, " .?".WordCount());
        Assert.True("12.5".IsNumeric());
        Assert.True("-3".IsNumeric());
        Assert.False("1a".IsNumeric());
    }
}
