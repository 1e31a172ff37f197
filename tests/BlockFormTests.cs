using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.BackEnd.Blocks;
using UnityEngine;
using Xunit;
using Facing = Assets.Scripts.BackEnd.Blocks.BlockDirection;

/// <summary>
/// The block classes: in each facing the cells the Block method writes are the cells the
/// SetUpBlock offsets give, and each facing is the one before it turned a quarter clockwise.
/// </summary>
public class BlockFormTests
{
    [Theory]
    [InlineData(typeof(EasyBlock), Facing.RIGHT)]
    [InlineData(typeof(Hard_O_Block), Facing.RIGHT)]
    [InlineData(typeof(Hard_I_Block), Facing.RIGHT)]
    [InlineData(typeof(Hard_S_Block), Facing.LEFT)]
    [InlineData(typeof(Hard_L_Block), Facing.RIGHT)]
    [InlineData(typeof(Hard_J_Block), Facing.RIGHT)]
    [InlineData(typeof(Hard_T_Block), Facing.RIGHT)]
    public void EachFacingIsTheOneBeforeTurnedClockwise(Type aBlockType, Facing aSpawnFacing)
    {
        List<int> Numbers = aBlockType == typeof(EasyBlock) ? new List<int> { 1, 2 } : new List<int> { 1, 2, 3, 4 };
        BlockCore Block = (BlockCore)Activator.CreateInstance(aBlockType, Numbers);
        List<Vector2Int> Before = Offsets(Block);
        Facing Current = aSpawnFacing;

        for (int Turn = 0; Turn < 4; ++Turn)
        {
            Current = Current == Facing.LEFT ? Facing.UP : Current + 1;
            // The turn places the pieces by the SetUpBlock offsets of the next facing.
            Block.BlockRotate();
            List<Vector2Int> After = Offsets(Block);
            Assert.Equal(Before.Select(Offset => new Vector2Int(Offset.y, -Offset.x)), After);

            // That facing's Block method sets the same offsets and writes the form cells at them.
            Block.BlockRotate(Current);
            Assert.Equal(After, Offsets(Block));
            IEnumerable<string> Expected = After.Select((Offset, Index) => $"{Offset.x},{Offset.y}={Numbers[Index + 1]}").Append($"0,0={Numbers[0]}");
            List<string> Written = new List<string>();
            for (int y = 0; y < 5; ++y)
                for (int x = 0; x < 5; ++x)
                    if (Block.GetCellNumberOn(x, y) != -1)
                        Written.Add($"{x - 2},{y - 2}={Block.GetCellNumberOn(x, y)}");
            Assert.Equal(Expected.OrderBy(Cell => Cell), Written.OrderBy(Cell => Cell));
            Before = After;
        }
    }

    private static List<Vector2Int> Offsets(BlockCore aBlock)
    {
        return aBlock.PieceNodes.Skip(1).Select(Node => Node.BlockCoordinate).ToList();
    }
}
