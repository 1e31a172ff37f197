/*
 * Holds the game board as a grid of PieceNode cells, GRID_HEIGHT rows of GRID_WIDTH with row 0 at
 * the bottom and -1 marking an empty cell, behind a lazily created shared instance. Static helpers
 * convert between (x, y) and a row-major cell index. Instance methods place and clear digits,
 * answer emptiness and bounds queries, read digit runs for scoring, and remove full rows by
 * shifting the rows above down. CreateGrid must run before any cell is read or written.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.BackEnd.Blocks;

namespace Assets.Scripts.BackEnd
{
    public class TableGrid
    {
        public static int GRID_WIDTH = 7;
        public static int GRID_HEIGHT = 9;

        private List<List<PieceNode>> myGrid = new List<List<PieceNode>>();

        private static TableGrid myInstance;

        /// <summary>
        /// Row-major index: with width 7, cell (3, 8) gives 3 + 8 * 7 = 59.
        /// </summary>
        public static int GetCellIndexBy(int x, int y) {
            return x + y * GRID_WIDTH;
        }

        public static int GetCellIndexBy(Vector2Int aCellPos) {
            return aCellPos.x + aCellPos.y * GRID_WIDTH;
        }

        public static int GetCellIndexBy(Vector2Int aCoordinateDirection, int anOrginIndex) {
            return anOrginIndex + aCoordinateDirection.x + aCoordinateDirection.y * GRID_WIDTH;
        }

        /// <summary>
        /// Inverse of GetCellIndexBy: index 59 gives x = 59 % 7 = 3 and y = 59 / 7 = 8.
        /// </summary>
        public static Vector2Int GetGridPositionBy(int anCellIndex) {
            int x = anCellIndex < GRID_WIDTH ? anCellIndex : anCellIndex % GRID_WIDTH;
            int y = anCellIndex / GRID_WIDTH;
            return new Vector2Int(x, y);
        }

        /// <summary>
        /// Spawn cell is the middle column of the top row, (3, 8) on a 7 by 9 grid, which
        /// GetStartCellIndex turns into 59.
        /// </summary>
        public static Vector2Int GetStartCoordinate() {
            return new Vector2Int(GRID_WIDTH / 2, GRID_HEIGHT - 1);
        }

        public static int GetStartCellIndex() {
            return GetCellIndexBy(GRID_WIDTH / 2, GRID_HEIGHT - 1);
        }

        public static TableGrid Instance
        {
            get {
                if (myInstance == null)
                    myInstance = new TableGrid();

                return myInstance;
            }
        }

        public bool OutOfBound { get; private set; }

        public TableGrid()
        {
        }

        public void CreateGrid()
        {
            // Rows are added bottom to top, so myGrid[y][x] holds cell (x, y), and each new node
            // starts empty and is told its own coordinate.
            for (int row = 0; row < GRID_HEIGHT; ++row)
            {
                myGrid.Add(new List<PieceNode>());

                for (int column = 0; column < GRID_WIDTH; ++column)
                {
                    myGrid[row].Add(new PieceNode(-1));
                    myGrid[row][column].SetGridCoordinate(column, row);
                }
            }
            OutOfBound = false;
        }

        public void ResetGrid() {  
            for (int row = 0; row < GRID_HEIGHT; ++row)
            {
                for (int column = 0; column < GRID_WIDTH; ++column)
                {
                    myGrid[row][column].SetGridCoordinate(column, row);
                }
            }
            OutOfBound = false;
        }

        public void PutNumberOnCell(Vector2Int aGridPos, int anInputNumber) {
            // A cell above the grid or one already taken is not written; OutOfBound is raised
            // instead for the caller to read.
            if (aGridPos.y >= GRID_HEIGHT || myGrid[aGridPos.y][aGridPos.x].PieceNumber != -1) {
                OutOfBound = true;
                return;
            }
            myGrid[aGridPos.y][aGridPos.x].PieceNumber = anInputNumber;
        }

        public void RemoveScoringRows(List<int> someRows) {
            // Reverses the caller's list in place. When it arrives ascending, as
            // GridTable.RowsWasFilled builds it, higher rows go first so lower indexes still point
            // at the right rows: for [1, 3], clearing row 1 first would shift old row 3 down to 2
            // before index 3 is cleared.
            someRows.Reverse();

            for (int i = 0; i < someRows.Count; ++i) {
                for (int column = 0; column < GRID_WIDTH; ++column)
                {
                    myGrid[someRows[i]][column].PieceNumber = -1;
                }
                MoveDownToRow(someRows[i]);
            }
        }

        private void MoveDownToRow(int aRow) {

            // Each row from aRow up takes the digits of the row above; the top row is left empty.
            for (int row = aRow; row < GRID_HEIGHT - 1; ++row) {
                for (int column = 0; column < GRID_WIDTH; ++column)
                {
                    myGrid[row][column].PieceNumber = myGrid[row + 1][column].PieceNumber;
                }
            }
            for (int column = 0; column < GRID_WIDTH; ++column)
                myGrid[GRID_HEIGHT - 1][column].PieceNumber = -1;
        }        

        public void ResetCell(Vector2Int aGridPos) {
            myGrid[aGridPos.y][aGridPos.x].PieceNumber = -1;
        }

        public bool CellIsEmpty(Vector2Int aGridPos) {
            // Cells outside the grid count as empty, so callers that must stop at walls or the
            // floor check bounds themselves, as BlockCore does for x and for y below zero.
            if (!CellWithinGrid(aGridPos))
                return true;

            if (myGrid[aGridPos.y][aGridPos.x].PieceNumber != -1)
                return false;

            return true;
        }

        public bool CellWithinGrid(Vector2Int aGridPos)
        {
            if (aGridPos.x < 0 || aGridPos.x >= GRID_WIDTH)
                return false;
            if (aGridPos.y < 0 || aGridPos.y >= GRID_HEIGHT)
                return false;

            return true;
        }

        public PieceNode GetNodeDataFrom(Vector2Int aGridPos) {
            return myGrid[aGridPos.y][aGridPos.x];
        }

        public int GetNodeValue(Vector2Int aGridPos) {
            return myGrid[aGridPos.y][aGridPos.x].PieceNumber;
        }

        /// <summary>
        /// Reads from fromColumn up to but not including toColumn and skips empty cells, so digits
        /// on both sides of a gap end up next to each other in the list. The loop stops only on
        /// equality, so toColumn must not be less than fromColumn.
        /// </summary>
        public List<int> GetHorizontalValues(int aRow, int fromColumn, int toColumn) {
            List<int> TempList = new List<int>();
            for (int Column = fromColumn; Column != toColumn; ++Column)
            {
                if (myGrid[aRow][Column].PieceNumber != -1)
                    TempList.Add(myGrid[aRow][Column].PieceNumber);
            }
            return TempList;
        }

        public List<int> GetVerticalValues(int aColumn, int fromRow, int toRow) {
            List<int> TempList = new List<int>();            
            for (int Row = fromRow; Row != toRow; ++Row)
            {
                if (myGrid[Row][aColumn].PieceNumber != -1)
                    TempList.Add(myGrid[Row][aColumn].PieceNumber);
            }
            return TempList;
        }

        public bool RowFilledOn(int rowIndex) {
            // An index one past the top row reports false instead of indexing past the list.
            if (rowIndex == myGrid.Count)
                return false;
            for (int i = 0; i < GRID_WIDTH; i++)
            {
                if (myGrid[rowIndex][i].PieceNumber == -1)
                    return false;
            }
            return true;
        }
    }
}
