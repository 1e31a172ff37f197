/*
 * Plays the game scene through Play by feeding it key lines such as "space", "down" or "seed
 * 1234". Each test then checks two things: the grid numbers read through Play.Cell, and the
 * characters read through Play.At. Every test begins with Play.Start("game") before any key or
 * lookup, and its assertions read the static Engine.Scene and TableGrid.Instance. Several tests
 * write digits straight into TableGrid.Instance to build walls of digits or nearly full rows. A
 * few call block methods directly to reach cases that no key gives.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.BackEnd;
using Assets.Scripts.BackEnd.Blocks;
using UnityEngine;
using Xunit;

/// <summary>
/// The game scene, played by its keys as stubs/Player plays it.
/// </summary>
public class GameSceneTests
{
    [Fact]
    public void StartShowsAnEmptyBoardInItsFrameAndTheFirstBlockInThePreview()
    {
        Play.Start("game");
        // An empty line passes no key, so everything below is read from a frame in which nothing
        // was pressed.
        Play.Lines("");

        // The frame is expected as '#' on columns -1 and 7 and on row -1, around a board of
        // columns 0 to 6; row 9 shows '-' and rows 0 to 8 show '.'. For example, x = 7, y = 4
        // gives '#', and x = 3, y = 9 gives '-'.
        for (int x = -1; x <= 7; ++x)
        {
            Assert.Equal("#", Play.At(x, -1));
            for (int y = 0; y <= 9; ++y)
                Assert.Equal(x == -1 || x == 7 ? "#" : y == 9 ? "-" : ".", Play.At(x, y));
        }
        BlockCore Shown = Play.Find<BlockPreview>().PreviewBlock;
        // Each preview piece is expected at column 11 and row 6, plus its offset from the core, so
        // a piece at offset (1,-1) is read at (12,5).
        foreach (PieceNode Node in Shown.PieceNodes)
            Assert.Equal(Node.PieceNumber.ToString(), Play.At(11 + Node.BlockCoordinate.x, 6 + Node.BlockCoordinate.y));
        // The count of non-'.' cells from column 9 and row 4 upward must equal the piece count, so
        // nothing but the preview is drawn there.
        Assert.Equal(Shown.PieceNodes.Count, Player.Picture().Count(Shows => Shows.Key.x >= 9 && Shows.Key.y >= 4 && Shows.Value != "."));
        Assert.Null(Play.Find<MainBlock>());
    }

    [Fact]
    public void SpacePlacesTheBlockAndBringsInThePreviewedOne()
    {
        Play.Start("game");
        BlockCore First = Play.Find<BlockPreview>().PreviewBlock;
        Play.Lines("space");
        Assert.True(Play.ShownAtTop(First));
        BlockCore Second = Play.Find<BlockPreview>().PreviewBlock;
        Assert.NotSame(First, Second);

        // Three rows down, the block is clear of the next one, which comes in over rows 7 to 9.
        MainBlock Active = Play.Find<MainBlock>();
        // Space here places Active and brings in Second.
        Play.Lines("down", "down", "down", "space");
        foreach (PieceNode Node in Active.PieceNodes)
        {
            // A placed piece is both written into the grid as its number and shown as that digit.
            Assert.Equal(Node.PieceNumber, Play.Cell(Node.Coordinate.x, Node.Coordinate.y));
            Assert.Equal(Node.PieceNumber.ToString(), Play.At(Node.Coordinate.x, Node.Coordinate.y));
        }
        Assert.True(Play.ShownAtTop(Second));

        // A second form on the active block replaces its pieces, and it still turns.
        int Pieces = Engine.Scene.Count(Item => Item.GetComponent<Piece>() != null);
        // The preview's block becomes the active block's form; equal piece counts before and after
        // the turn mean the old pieces left the scene.
        Play.Find<MainBlock>().ChangeBlockForm(Play.Find<BlockPreview>().PreviewBlock);
        Play.Lines("up");
        Assert.Equal(Pieces, Engine.Scene.Count(Item => Item.GetComponent<Piece>() != null));

        // The copy of a falling block starts at the top in its facing; the block stays where it is.
        BlockCore Falling = new Hard_Z_Block(new List<int> { 1, 2, 3, 4 });
        Falling.MoveVertical();
        Falling.BlockRotate();
        BlockCore Copy = new BlockCore(Falling);
        // MoveVertical took the core from row 8 to row 7, yet the copy's core is back at (3,8)
        // with the same offsets.
        Assert.Equal(new Vector2Int(3, 7), Falling.CoreNode.Coordinate);
        Assert.Equal(new Vector2Int(3, 8), Copy.CoreNode.Coordinate);
        Assert.Equal(Falling.PieceNodes.Select(Node => Node.BlockCoordinate), Copy.PieceNodes.Select(Node => Node.BlockCoordinate));
    }

    [Fact]
    public void ArrowsMoveTheBlockAColumnButNotThroughAWallOrADigit()
    {
        Play.Start("game");
        MainBlock Block = Play.Bring(Form.I);
        Play.Lines("right", "right");
        Assert.Equal(new Vector2Int(3, 8), Block.MinPos);
        Assert.Equal("1", Play.At(4, 8));

        TableGrid.Instance.PutNumberOnCell(new Vector2Int(1, 8), 9);
        // One left reaches columns 2 to 5; the digit at (1,8) stops the second.
        Play.Lines("left", "left");
        Assert.Equal(new Vector2Int(2, 8), Block.MinPos);
        Assert.Equal("1", Play.At(3, 8));
    }

    [Fact]
    public void DownMovesTheBlockARowButNotThroughTheFloorOrADigit()
    {
        Play.Start("game");
        MainBlock Block = Play.Bring(Form.O);
        for (int Step = 0; Step < 8; ++Step)
            Play.Lines("down");
        // More downs are sent than the O needs, and the floor holds MinPos at row 0, with piece 3
        // at its lower left.
        Assert.Equal(new Vector2Int(3, 0), Block.MinPos);
        Assert.Equal("3", Play.At(3, 0));

        Play.Lines("space");
        Block = Play.Bring(Form.O);
        for (int Step = 0; Step < 8; ++Step)
            Play.Lines("down");
        // The first O fills rows 0 and 1, so the second stops on it at row 2.
        Assert.Equal(new Vector2Int(3, 2), Block.MinPos);
    }

    [Fact]
    public void UpTurnsTheBlockUnlessItWouldLeaveTheBoardOrCoverADigit()
    {
        Play.Start("game");
        MainBlock Block = Play.Bring(Form.I);
        Play.Lines("up");
        Assert.Equal(new[] { "2", "1", "3", "4" }, new[] { Play.At(3, 9), Play.At(3, 8), Play.At(3, 7), Play.At(3, 6) });

        // Facing LEFT from column 0 would put two pieces past the side.
        Play.Lines("left", "left", "left", "up");
        Assert.Equal(new Vector2Int(0, 6), Block.MinPos);
        Assert.Equal(new Vector2Int(0, 9), Block.MaxPos);

        Play.Lines("right", "right");
        TableGrid.Instance.PutNumberOnCell(new Vector2Int(1, 8), 9);
        // Turning flat from column 2 would cover the digit at (1,8), so the turn is refused and
        // MinPos stays (2,6).
        Play.Lines("up");
        Assert.Equal(new Vector2Int(2, 6), Block.MinPos);

        // Lying flat on the floor, facing UP would put a piece under it.
        TableGrid.Instance.ResetCell(new Vector2Int(1, 8));
        Play.Lines("up", "down", "down", "down", "down", "down", "down", "down", "down", "up");
        Assert.Equal(new Vector2Int(0, 0), Block.MinPos);
        Assert.Equal(new Vector2Int(3, 0), Block.MaxPos);

        // After a direct turn to UP, the next turn is to RIGHT.
        BlockCore Turned = new Hard_Z_Block(new List<int> { 1, 2, 3, 4 });
        Turned.BlockRotate(Assets.Scripts.BackEnd.Blocks.BlockDirection.UP);
        Turned.BlockRotate();
        // The offsets (1,0), (0,1) and (-1,1) are the RIGHT facing's.
        Assert.Equal(new[] { new Vector2Int(1, 0), new Vector2Int(0, 1), new Vector2Int(-1, 1) }, Turned.PieceNodes.Skip(1).Select(Node => Node.BlockCoordinate));
    }

    [Fact]
    public void FilledRowsClearAndTheRowsAboveMoveDown()
    {
        Play.Start("game");
        for (int x = 0; x < TableGrid.GRID_WIDTH; ++x)
        {
            if (x != 3)
                TableGrid.Instance.PutNumberOnCell(new Vector2Int(x, 5), 9);
        }
        TableGrid.Instance.PutNumberOnCell(new Vector2Int(0, 6), 7);

        // Upright over rows 5 to 8, the I block fills row 5 and has a digit in the top row.
        MainBlock Block = Play.Bring(Form.I);
        Play.Lines("up", "down", "space");

        MainBlock Next = Play.Find<MainBlock>();
        Assert.NotSame(Block, Next);
        string[] Expected = { "7..3...", "...1...", "...2...", "......." };
        for (int y = 5; y <= 8; ++y)
        {
            for (int x = 0; x < TableGrid.GRID_WIDTH; ++x)
            {
                // A '.' in Expected means -1; a digit character minus '0' gives its number, so '7'
                // gives 7.
                Assert.Equal(Expected[y - 5][x] == '.' ? -1 : Expected[y - 5][x] - '0', Play.Cell(x, y));
                // The board shows the grid wherever the next block does not stand over it.
                if (!Next.PieceNodes.Exists(Node => Node.Coordinate.Equals(new Vector2Int(x, y))))
                    Assert.Equal(Expected[y - 5][x].ToString(), Play.At(x, y));
            }
        }
    }

    [Fact]
    public void ClearingTwoRowsClearsTheHigherFirst()
    {
        Play.Start("game");
        for (int x = 0; x < TableGrid.GRID_WIDTH; ++x)
        {
            TableGrid.Instance.PutNumberOnCell(new Vector2Int(x, 0), 1);
            TableGrid.Instance.PutNumberOnCell(new Vector2Int(x, 2), 2);
        }
        TableGrid.Instance.PutNumberOnCell(new Vector2Int(0, 1), 5);
        TableGrid.Instance.PutNumberOnCell(new Vector2Int(0, 3), 6);

        // With the higher row first, clearing row 2 drops the 6 to row 2; clearing row 0 then
        // drops the 5 to row 0 and the 6 to row 1. With the lower row first, the 6 would land on
        // row 2 instead, so the expected 5, 6, -1 tells the two orders apart.
        TableGrid.Instance.RemoveScoringRows(new List<int> { 0, 2 });
        Assert.Equal(new[] { 5, 6, -1 }, new[] { Play.Cell(0, 0), Play.Cell(0, 1), Play.Cell(0, 2) });
        Assert.Equal(-1, Play.Cell(1, 1));
    }

    [Fact]
    public void ABlockPlacedOnADigitEndsTheGame()
    {
        Play.Start("game");
        Play.Bring(Form.I);
        Play.Lines("space");
        Assert.Equal(new[] { 2, 1, 3, 4 }, new[] { Play.Cell(2, 8), Play.Cell(3, 8), Play.Cell(4, 8), Play.Cell(5, 8) });
        Assert.NotNull(Play.Find<MainBlock>());

        // The next block comes in on the digits just placed.
        Play.Lines("space");
        for (int x = 0; x < TableGrid.GRID_WIDTH; ++x)
            for (int y = 0; y <= 9; ++y)
                Assert.Equal("X", Play.At(x, y));
        Assert.Null(Play.Find<MainBlock>());

        // After the game ends, backspace and space bring in no block, and the board stays shown as
        // X.
        Play.Lines("backspace", "space");
        Assert.Null(Play.Find<MainBlock>());
        Assert.Equal("X", Play.At(3, 8));
    }

    [Fact]
    public void InstantDropTakesTheBlockToTheLowestFreeRow()
    {
        Play.Start("game");
        MainBlock Block = Play.Bring(Form.O);
        Block.InstantDrop();
        Assert.Equal(new Vector2Int(3, 0), Block.MinPos);
        // The O's pieces 3 and 4 lie on the floor row, with 1 and 2 above them.
        Assert.Equal(new[] { "3", "4", "1", "2" }, new[] { Play.At(3, 0), Play.At(4, 0), Play.At(3, 1), Play.At(4, 1) });

        Play.Lines("space");
        Block = Play.Bring(Form.I);
        Block.InstantDrop();
        Assert.Equal(new Vector2Int(2, 2), Block.MinPos);
        Assert.Equal("1", Play.At(3, 2));
    }

    [Fact]
    public void BackspaceAndDeleteDropTheBlockUnplacedForThePreviewedOne()
    {
        Play.Start("game");
        Play.Lines("space", "down");
        MainBlock Dropped = Play.Find<MainBlock>();
        BlockCore Shown = Play.Find<BlockPreview>().PreviewBlock;

        // Backspace discards the moved block without writing it to the grid, and the previewed
        // block takes its place at the top.
        Play.Lines("backspace");
        Assert.NotSame(Dropped, Play.Find<MainBlock>());
        Assert.True(Play.ShownAtTop(Shown));

        Shown = Play.Find<BlockPreview>().PreviewBlock;
        Play.Lines("delete");
        Assert.True(Play.ShownAtTop(Shown));
        // Neither discarded block left a number anywhere on the grid.
        for (int x = 0; x < TableGrid.GRID_WIDTH; ++x)
            for (int y = 0; y < TableGrid.GRID_HEIGHT; ++y)
                Assert.Equal(-1, Play.Cell(x, y));
    }

    [Fact]
    public void EscapeQuits()
    {
        Play.Start("game");
        Play.Lines("space", "left");
        // Space and left leave the quit flag unset; only escape sets it.
        Assert.False(Engine.QuitRequested);
        Play.Lines("escape");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void ASeedGivesTheSameBlocksEachTimeItIsSet()
    {
        Play.Start("game");
        RandomSeedController Seeds = Play.Find<RandomSeedController>();

        // Two runs of one seed must match, so setting a seed restarts the sequence rather than
        // continuing it.
        Assert.Equal(FormsAfter("1234"), FormsAfter("1234"));
        Assert.Equal("1234", Seeds.CurrentSeed);
        // Text that is not a number still makes a seed.
        Assert.Equal(FormsAfter("not a number"), FormsAfter("not a number"));

        Play.Lines("newseed");
        Assert.NotEqual("not a number", Seeds.CurrentSeed);
        // Copy is expected to put the current seed on the clipboard.
        Play.Lines("copy");
        Assert.Equal(Seeds.CurrentSeed, GUIUtility.systemCopyBuffer);
    }

    private static List<Form> FormsAfter(string aSeed)
    {
        Play.Lines("seed " + aSeed);
        List<Form> Forms = new List<Form>();
        for (int Block = 0; Block < 8; ++Block)
        {
            // Each backspace discards the active block and advances the preview, so the eight
            // forms recorded are the next eight the seed yields.
            Play.Lines("backspace");
            Forms.Add(Play.Find<BlockPreview>().PreviewBlock.FormIndex);
        }
        return Forms;
    }
}
