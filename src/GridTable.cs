/*
 * Builds the visible board: on Start it instantiates one Piece per grid cell, an extra top line
 * row and a wall of border pieces, each placed one prefab size apart. UpdateTable copies every
 * TableGrid digit onto its piece, and TableGameOver switches all of them to the game over sprite.
 * After a block lands, IsScoring asks TaskManager whether digit runs through any of its cells meet
 * the goal, and RowsWasFilled collects the full rows the block spans.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.BackEnd;
using Assets.Scripts.BackEnd.Managers;
using Assets.Scripts.BackEnd.Blocks;
using Assets.Scripts.BackEnd.Tools.Mathematical;

public  class GridTable : MonoBehaviour
{
    public GameObject PiecePrefab;

    private Vector3 myPieceSize;

    public Vector3 GetStartPosition { 
        get {            
            return myPieces[TableGrid.GetStartCellIndex()].transform.position;
        } 
    }

    /// <summary>
    /// Indexed like TableGrid cells, column + row * GRID_WIDTH with rows bottom to top, followed by
    /// one more row of top line pieces.
    /// </summary>
    private List<Piece> myPieces = new List<Piece>();

    private List<Piece> myWallPieces = new List<Piece>();

    private readonly List<int> myFilledRowIndexes = new List<int>();

    public List<int> FilledRowIndex { 
        get {
            return myFilledRowIndexes;
        }
    }

    // Use this for initialization
    void Start()
    {
        // Only x and y are taken, so the z offset stays zero and every piece lies in the prefab's
        // plane.
        myPieceSize = new Vector3(PiecePrefab.transform.lossyScale.x, PiecePrefab.transform.lossyScale.y);
        GenerateTable();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void UpdateTable() {
        for (int row = 0; row < TableGrid.GRID_HEIGHT; ++row) {
            for (int column = 0; column < TableGrid.GRID_WIDTH; ++column) {

                PieceNode tmpNode = TableGrid.Instance.GetNodeDataFrom(new Vector2Int(column, row));

                // The piece is looked up by the node's GridIndex, so each grid node must carry the
                // index of its own cell.
                myPieces[tmpNode.GridIndex].DisplayNumber(tmpNode.PieceNumber);
            }
        }
    }

    public void TableGameOver() {
        foreach (Piece piece in myPieces) {
            piece.GenerateGameoverPiece();
        }
    }

    /// <summary>
    /// Determine if the score need to be counted
    /// </summary>
    /// <param name="aBlock">the current block</param>
    /// <returns></returns>
    public bool IsScoring(MainBlock aBlock) {
        if (aBlock == null)
            return false;
        int Count = 0;
        // A run near two of the block's cells may be counted twice, which does not matter because
        // only a total above zero is returned.
        foreach (PieceNode node in aBlock.PieceNodes) {
            Count += ScoreCount(node.Coordinate);
        }
        
        return Count > 0;
    }

    /// <summary>
    /// Check if any row is filled and to remove them if exist
    /// </summary>
    /// <param name="aBlock"> the main block that take affect on the grid </param>
    /// <returns> true if filled row was remove</returns>
    public bool RowsWasFilled(MainBlock aBlock) {
        // Nothing is checked while any piece of the block is still above the top row.
        if (aBlock == null || aBlock.MaxPos.y >= TableGrid.GRID_HEIGHT)
            return false;

        myFilledRowIndexes.Clear();
        // Only the rows the block spans are scanned, bottom to top, so the list comes out
        // ascending with no repeats; rows are collected here, not removed.
        for (int row = aBlock.MinPos.y; row < aBlock.MaxPos.y + 1; row++) {
            if (TableGrid.Instance.RowFilledOn(row) && !myFilledRowIndexes.Contains(row))
                myFilledRowIndexes.Add(row);
        }

        return myFilledRowIndexes.Count > 0;
    }

    private int ScoreCount(Vector2Int aCellCoord) {
        int PermutationSize = TaskManager.Instance.OperatorCount;
        // The window reaches as many cells on each side as there are operators, clamped to the
        // grid: with four operators and a cell at (1, 2) on a 7 by 9 grid, From is (0, 0) and To
        // is (5, 6).
        Vector2Int From = new Vector2Int(aCellCoord.x - PermutationSize < 0 ? 0 : aCellCoord.x - PermutationSize, aCellCoord.y - PermutationSize < 0 ? 0 : aCellCoord.y - PermutationSize);
        Vector2Int To = new Vector2Int(aCellCoord.x + PermutationSize >= TableGrid.GRID_WIDTH ? TableGrid.GRID_WIDTH - 1 : aCellCoord.x + PermutationSize, aCellCoord.y + PermutationSize >= TableGrid.GRID_HEIGHT ? TableGrid.GRID_HEIGHT - 1 : aCellCoord.y + PermutationSize);

        //From my coordinate left to pattern length
        List<int> HorizontalValues = TableGrid.Instance.GetHorizontalValues(aCellCoord.y, From.x, To.x + 1);

        //From my coordinate up to pattern length
        List<int> VerticalValues = TableGrid.Instance.GetVerticalValues(aCellCoord.x, From.y, To.y + 1);

        // To is inclusive, hence the + 1 on the exclusive ends above; GetScoreFor then counts
        // every run of OperatorCount + 1 consecutive digits in each gap-free list that reaches the
        // goal.
        return TaskManager.Instance.GetScoreFor(HorizontalValues) + TaskManager.Instance.GetScoreFor(VerticalValues);
    }

    private List<int> GatherCellValues(Vector2Int aDir, int currentIndex, int endValue, List<int> initialList) {
        List<int> TempList = new List<int>();
        if (initialList != null)
            TempList.AddRange(initialList);

        
        Vector2Int CellData = new Vector2Int(aDir.x * currentIndex, aDir.y * currentIndex);

        if (currentIndex > endValue || TableGrid.Instance.CellIsEmpty(CellData) || !TableGrid.Instance.CellWithinGrid(CellData))
            return TempList;

        TempList.Add(TableGrid.Instance.GetNodeDataFrom(CellData).PieceNumber);
        return GatherCellValues(aDir, currentIndex + 1, endValue, TempList);
    }

    private void GenerateTable()
    {
        FillTheGrid();
        BuildGridWall();
    }

    private void FillTheGrid() {
        int Counter = 0;
        // One row past GRID_HEIGHT is built; that last row becomes the top line strip, while
        // earlier pieces are named by a counter equal to their index and start empty.
        for (int row = 0; row < TableGrid.GRID_HEIGHT + 1; ++row) {
            for (int column = 0; column < TableGrid.GRID_WIDTH; ++column)
            {
                myPieces.Add(Instantiate(PiecePrefab, transform.position + new Vector3(myPieceSize.x * column, myPieceSize.y * row), Quaternion.identity, transform).GetComponent<Piece>());
                if (row != TableGrid.GRID_HEIGHT)
                {
                    myPieces[myPieces.Count - 1].name = (Counter++).ToString();
                    myPieces[myPieces.Count - 1].DisplayNumber(-1);
                }
                else {
                    myPieces[myPieces.Count - 1].name = "Topline";
                    myPieces[myPieces.Count - 1].GenerateToplinePiece();
                }
            }
        }

    }

    private void BuildGridWall() {
        // The wall origin is one piece down and left of the grid origin, so wall row 1 lines up
        // with grid row 0.
        Vector3 WallStartPosition = transform.position - myPieceSize;

        for (int row = 0; row < TableGrid.GRID_HEIGHT + 2; ++row) {
            for (int column = 0; column < TableGrid.GRID_WIDTH + 2; ++column)
            {
                // Row 0 is the full floor and each other row gets only its two side pieces: on a 7
                // by 9 grid that is 9 floor pieces plus 2 on each of 10 rows, 29 in all.
                if (row == 0)
                {
                    CreateWallPiece(WallStartPosition, new Vector2Int(column, row));
                }
                else if(column == 0 || column == TableGrid.GRID_WIDTH + 1){
                    CreateWallPiece(WallStartPosition, new Vector2Int(column, row));
                }
            }
        }
    }

    private void CreateWallPiece(Vector3 aWallStartPosition, Vector2Int aGridPosition) {
        myWallPieces.Add(Instantiate(PiecePrefab, aWallStartPosition + new Vector3(myPieceSize.x * aGridPosition.x, myPieceSize.y * aGridPosition.y), Quaternion.identity, transform).GetComponent<Piece>());
        myWallPieces[myWallPieces.Count - 1].name = $"Wall ({aGridPosition.x},{aGridPosition.y})";
        myWallPieces[myWallPieces.Count - 1].GenerateBorderPiece();
    }
}
