// Plays the Unity engine's part for the game in src/: builds each scene from the real classes as
// the editor would have wired them, runs a frame for each line typed and prints what the sprites
// show. Not Unity's code; the scenes themselves are not written.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Assets.Scripts.BackEnd;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts a scene and plays it from standard input, one frame a line.
/// </summary>
public static class Player
{
    public const float FRAME_TIME = 0.2f;

    /// <summary>
    /// Where the preview's lower left piece stands, to the right of the board.
    /// </summary>
    private static readonly Vector2Int PREVIEW_CORNER = new Vector2Int(9, 4);

    private static readonly Dictionary<string, KeyCode> ourKeys = new Dictionary<string, KeyCode>
    {
        ["left"] = KeyCode.LeftArrow,
        ["right"] = KeyCode.RightArrow,
        ["up"] = KeyCode.UpArrow,
        ["down"] = KeyCode.DownArrow,
        ["space"] = KeyCode.Space,
        ["backspace"] = KeyCode.Backspace,
        ["delete"] = KeyCode.Delete,
        ["escape"] = KeyCode.Escape
    };

    private static RandomSeedController ourSeedController;

    /// <summary>
    /// dotnet run --project stubs/Player -- [game|directions|table|hello]
    /// </summary>
    public static int Main(string[] someArguments)
    {
        if (!BuildScene(someArguments.Length > 0 ? someArguments[0] : "game"))
        {
            Console.Error.WriteLine("scenes: game, directions, table, hello");
            return 1;
        }
        // The scene's first frame wakes and starts it.
        Console.Write(PlayLine(""));

        string Line;
        while (!Engine.QuitRequested && (Line = Console.ReadLine()) != null)
            Console.Write(PlayLine(Line));
        return 0;
    }

    /// <summary>
    /// Builds a new scene from the real classes; false for a name that is no scene.
    /// </summary>
    public static bool BuildScene(string aScene)
    {
        Engine.Reset();
        ourSeedController = null;
        if (aScene == "game")
            BuildGame();
        else if (aScene == "directions")
            BuildDirections();
        else if (aScene == "table")
            BuildTable();
        else if (aScene == "hello")
            new GameObject("Testscript").AddComponent<Testscript>();
        else
            return false;
        return true;
    }

    /// <summary>
    /// One frame with the keys the line names, after the seed buttons it names; returns the picture.
    /// </summary>
    public static string PlayLine(string aLine)
    {
        string[] Words = aLine.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        List<KeyCode> Keys = new List<KeyCode>();
        if (ourSeedController != null && Words.Length > 0 && Words[0] == "seed")
        {
            ourSeedController.SetRandomSeed(aLine.Trim().Substring(4).Trim());
            Console.WriteLine($"seed {ourSeedController.CurrentSeed}");
        }
        else if (ourSeedController != null && Words.Length == 1 && Words[0] == "newseed")
        {
            ourSeedController.GenerateRandomSeed();
            Console.WriteLine($"seed {ourSeedController.CurrentSeed}");
        }
        else if (ourSeedController != null && Words.Length == 1 && Words[0] == "copy")
        {
            ourSeedController.CopySeedToClipboard();
            Console.WriteLine($"clipboard {GUIUtility.systemCopyBuffer}");
        }
        else
        {
            foreach (string Word in Words)
            {
                if (ourKeys.TryGetValue(Word, out KeyCode Key))
                    Keys.Add(Key);
                else
                    Console.WriteLine($"no key is named {Word}");
            }
        }

        Engine.Frame(FRAME_TIME, Keys);
        return Draw();
    }

    /// <summary>
    /// The name of the sprite shown at each rounded place; objects made later cover earlier ones.
    /// </summary>
    public static Dictionary<Vector2Int, string> Picture()
    {
        Dictionary<Vector2Int, string> Cells = new Dictionary<Vector2Int, string>();
        foreach (GameObject Item in Engine.Scene)
        {
            SpriteRenderer Renderer = Item.GetComponent<SpriteRenderer>();
            if (Item.activeSelf && Renderer != null && Renderer.sprite != null)
                Cells[new Vector2Int((int)Math.Round(Item.transform.position.x), (int)Math.Round(Item.transform.position.y))] = Renderer.sprite.name;
        }
        return Cells;
    }

    /// <summary>
    /// The picture, top row first, then the text of each UI Text.
    /// </summary>
    public static string Draw()
    {
        Dictionary<Vector2Int, string> Cells = Picture();
        StringBuilder Screen = new StringBuilder();
        if (Cells.Count > 0)
        {
            int Left = Cells.Keys.Min(Cell => Cell.x), Right = Cells.Keys.Max(Cell => Cell.x), Bottom = Cells.Keys.Min(Cell => Cell.y);
            for (int y = Cells.Keys.Max(Cell => Cell.y); y >= Bottom; --y)
            {
                for (int x = Left; x <= Right; ++x)
                    Screen.Append(Cells.TryGetValue(new Vector2Int(x, y), out string Name) ? Name : " ");
                Screen.AppendLine();
            }
        }
        foreach (GameObject Item in Engine.Scene)
        {
            Text Label = Item.GetComponent<Text>();
            if (Item.activeSelf && Label != null)
                Screen.AppendLine(Label.text);
        }
        return Screen.AppendLine().ToString();
    }

    private static void BuildGame()
    {
        GameObject PieceAsset = PiecePrefab();
        GameObject BlockAsset = Prefab("Block");
        BlockAsset.AddComponent<MainBlock>().PiecePrefab = PieceAsset;

        GridTable Table = new GameObject("GridTable").AddComponent<GridTable>();
        Table.PiecePrefab = PieceAsset;

        BlockPreview Preview = new GameObject("BlockPreview").AddComponent<BlockPreview>();
        Preview.PiecePrefabs = new List<Piece>();
        for (int Index = 0; Index < 25; ++Index)
        {
            Vector3 Place = new Vector3(PREVIEW_CORNER.x + Index % 5, PREVIEW_CORNER.y + Index / 5);
            Preview.PiecePrefabs.Add(UnityEngine.Object.Instantiate(PieceAsset, Place, Quaternion.identity, Preview.transform).GetComponent<Piece>());
        }

        ourSeedController = new GameObject("RandomSeedController").AddComponent<RandomSeedController>();

        GamePlay Play = new GameObject("GamePlay").AddComponent<GamePlay>();
        Play.Table = Table;
        Play.Block = BlockAsset;
        Play.Preview = Preview;
    }

    /// <summary>
    /// Sphere 0 in the centre, 1 above it, then clockwise round it.
    /// </summary>
    private static void BuildDirections()
    {
        Vector2Int[] Places = { new Vector2Int(0, 0), new Vector2Int(0, 1), new Vector2Int(1, 1), new Vector2Int(1, 0), new Vector2Int(1, -1), new Vector2Int(0, -1), new Vector2Int(-1, -1), new Vector2Int(-1, 0), new Vector2Int(-1, 1) };
        NewBehaviourScript Script = new GameObject("NewBehaviourScript").AddComponent<NewBehaviourScript>();
        for (int Index = 0; Index < Places.Length; ++Index)
        {
            GameObject Sphere = new GameObject($"Sphere {Index}");
            Sphere.transform.position = new Vector3(Places[Index].x, Places[Index].y);
            Sphere.AddComponent<SpriteRenderer>().sprite = NamedSprite("o");
            Script.PreviewSpheres.Add(Sphere);
        }
        Script.UIText = new GameObject("Text").AddComponent<Text>();
    }

    /// <summary>
    /// A row of pieces that show a digit until the table starts.
    /// </summary>
    private static void BuildTable()
    {
        GameObject PieceAsset = PiecePrefab();
        GameTable Table = new GameObject("GameTable").AddComponent<GameTable>();
        Table.PiecePrefabs = new List<Piece>();
        for (int Index = 0; Index < TableGrid.GRID_WIDTH; ++Index)
        {
            Piece Shown = UnityEngine.Object.Instantiate(PieceAsset, new Vector3(Index, 0), Quaternion.identity, Table.transform).GetComponent<Piece>();
            Shown.DisplayNumber(Index + 1);
            Table.PiecePrefabs.Add(Shown);
        }
    }

    /// <summary>
    /// A piece whose sprites are named "0" to "9" for digits, "." empty, "#" wall, "-" top line and
    /// "X" game over.
    /// </summary>
    private static GameObject PiecePrefab()
    {
        GameObject Asset = Prefab("Piece");
        Asset.AddComponent<SpriteRenderer>();
        Piece Script = Asset.AddComponent<Piece>();
        Script.NumberSprites = Enumerable.Range(0, 10).Select(Digit => NamedSprite(Digit.ToString())).ToList();
        Script.EmptyPieceSprite = NamedSprite(".");
        Script.WallPieceSprite = NamedSprite("#");
        Script.ToplinePieceSprite = NamedSprite("-");
        Script.GameoverPieceSprite = NamedSprite("X");
        return Asset;
    }

    /// <summary>
    /// A prefab is an asset, not an object in the scene: it is never woken, updated or drawn.
    /// </summary>
    private static GameObject Prefab(string aName)
    {
        GameObject Asset = new GameObject(aName);
        Engine.Scene.Remove(Asset);
        return Asset;
    }

    private static Sprite NamedSprite(string aName)
    {
        return new Sprite { name = aName };
    }
}
