using System.Linq;
using System.Reflection;
using Assets.Scripts.BackEnd;
using Assets.Scripts.BackEnd.Blocks;
using Assets.Scripts.BackEnd.Managers;
using UnityEngine;
using Xunit;

// TableGrid, TaskManager and the engine stand-in hold static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays a scene as stubs/Player does, each time on a fresh scene and fresh game state.
/// </summary>
public static class Play
{
    /// <summary>
    /// Builds the scene without running a frame.
    /// </summary>
    public static void Build(string aScene)
    {
        typeof(TableGrid).GetField("myInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        typeof(TaskManager).GetField("myInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Assert.True(Player.BuildScene(aScene));
    }

    /// <summary>
    /// Builds the scene and runs its first frame.
    /// </summary>
    public static void Start(string aScene)
    {
        Build(aScene);
        Player.PlayLine("");
    }

    public static void Lines(params string[] someLines)
    {
        foreach (string Line in someLines)
            Player.PlayLine(Line);
    }

    /// <summary>
    /// The sprite shown at a place, or null.
    /// </summary>
    public static string At(int x, int y)
    {
        return Player.Picture().TryGetValue(new Vector2Int(x, y), out string Name) ? Name : null;
    }

    public static T Find<T>() where T : class
    {
        return Engine.Scene.Select(Item => Item.GetComponent<T>()).FirstOrDefault(Part => Part != null);
    }

    public static int Cell(int x, int y)
    {
        return TableGrid.Instance.GetNodeValue(new Vector2Int(x, y));
    }

    /// <summary>
    /// Puts a block of the form into the preview and brings it in with Backspace.
    /// </summary>
    public static MainBlock Bring(Form aForm)
    {
        Find<BlockPreview>().SetStartBlock(aForm);
        Lines("backspace");
        return Find<MainBlock>();
    }

    /// <summary>
    /// Whether each piece of the block is shown where the block stands at the top.
    /// </summary>
    public static bool ShownAtTop(BlockCore aBlock)
    {
        return aBlock.PieceNodes.All(Node => At(3 + Node.BlockCoordinate.x, 8 + Node.BlockCoordinate.y) == Node.PieceNumber.ToString());
    }
}
