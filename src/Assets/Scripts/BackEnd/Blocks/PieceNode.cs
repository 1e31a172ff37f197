/*
 * Represents one piece of a block as a node in a tree of a root and its children. The root, with
 * no parent, holds an absolute grid Coordinate. Each child holds a BlockCoordinate offset, and its
 * Coordinate is that offset plus the parent's position. The block's bounding box lives in the
 * root's MaxCoordinate and MinCoordinate: each placement, move or rotation first resets it to the
 * root's point and then widens it child by child. Grid cell indices come from TableGrid.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.BackEnd.Blocks
{
    public class PieceNode
    {
        #region Properties
        public int GridIndex { get; private set; }
        public int PieceNumber { get; set; }
        public Vector2Int Coordinate { get; set; }
        public Vector2Int MaxCoordinate { get; private set; }
        public Vector2Int MinCoordinate { get; private set; }
        public PieceNode ParentNode { get; set; }
        /// <summary>
        /// Stays null until AddChild is first called, so Move and RotateChild on a root need at
        /// least one AddChild beforehand.
        /// </summary>
        public List<PieceNode> ChildNodes { get; private set; } 
        public Vector2Int BlockCoordinate { get; private set; }
        #endregion

        public PieceNode(int aNumber, PieceNode aParentNode)
        {
            PieceNumber = aNumber;
            BlockCoordinate = Vector2Int.zero;
            ParentNode = aParentNode;
        }
        public PieceNode(int aNumber)
        {
            PieceNumber = aNumber;
            BlockCoordinate = Vector2Int.zero;
        }
        /// <summary>
        /// Copies the values but shares the same ParentNode and ChildNodes list as the source, so a
        /// child added through one node shows up in the other.
        /// </summary>
        public PieceNode(PieceNode aPieceData)
        {
            GridIndex = aPieceData.GridIndex;
            PieceNumber = aPieceData.PieceNumber;
            Coordinate = aPieceData.Coordinate;
            BlockCoordinate = aPieceData.BlockCoordinate;
            ParentNode = aPieceData.ParentNode;
            ChildNodes = aPieceData.ChildNodes;
            MinCoordinate = aPieceData.MinCoordinate;
            MaxCoordinate = aPieceData.MaxCoordinate;
        }

        public void SetBlockCoordinate(int x, int y)
        {
            BlockCoordinate = new Vector2Int(x, y);
        }
        /// <summary>
        /// For the root, this resets the bounds to its own point. For a child, it adds the offset
        /// to the given parent position and widens the root's bounds. Example: with the root at
        /// (4,10), a child with offset (-1,0) gets (3,10), giving min (3,10) and max (4,10). The
        /// root must be placed before its children, or its reset drops their extent.
        /// </summary>
        public void SetGridCoordinate(int x, int y)
        {
            if (ParentNode == null)
            {
                BlockCoordinate = Vector2Int.zero;
                Coordinate = new Vector2Int(x, y);
                SetMaxMinCoordinate(Coordinate, Coordinate);
            }
            else
            {
                Coordinate = BlockCoordinate + new Vector2Int(x, y);
            }

            GridIndex = TableGrid.GetCellIndexBy(Coordinate.x, Coordinate.y);
            UpdateMaxMinCoordinate();
        }
        /// <summary>
        /// A root moves, resets the bounds to its new point and then moves each child, which widens
        /// them again. A child's offset is kept, so the shape holds.
        /// </summary>
        public void Move(Vector2Int aDir)
        {
            if (ParentNode == null)
            {
                Coordinate += aDir;
                SetMaxMinCoordinate(Coordinate, Coordinate);
                foreach (var node in ChildNodes)
                    node.Move(aDir);
            }
            else
                MoveChildNode(aDir);
        }
        /// <summary>
        /// Child i takes entry i + 1, so entry 0 is never read and the list needs ChildNodes.Count
        /// + 1 entries. Each child is re-placed from this node's Coordinate.
        /// </summary>
        public void RotateChild(List<Vector2Int> someChildRelocateDirection)
        {
            SetMaxMinCoordinate(Coordinate, Coordinate);
            for (int i = 0; i < ChildNodes.Count; ++i)
            {
                ChildNodes[i].RelocateChildPosition(someChildRelocateDirection[i + 1]);
                UpdateMaxMinCoordinate();
            }
        }
        public void SetGridIndexForBlock(int theBlockCenterIndex)
        {
            GridIndex = TableGrid.GetCellIndexBy(BlockCoordinate, theBlockCenterIndex);
        }
        public void RelocateChildPosition(Vector2Int aDirection)
        {
            BlockCoordinate = aDirection;
            SetGridCoordinate(ParentNode.Coordinate.x, ParentNode.Coordinate.y);
        }
        public void AddChild(PieceNode aChildNode)
        {
            if (ChildNodes == null)
                ChildNodes = new List<PieceNode>();
            ChildNodes.Add(aChildNode);
        }

        private void MoveChildNode(Vector2Int aDir)
        {
            Coordinate += aDir;
            UpdateMaxMinCoordinate();
        }
        /// <summary>
        /// Takes the root's bounds (its own, or the parent's for a child), widens them to include
        /// this Coordinate and writes them back to the root.
        /// </summary>
        private void UpdateMaxMinCoordinate()
        {
            int min_X = ParentNode == null ? MinCoordinate.x : ParentNode.MinCoordinate.x;
            int min_Y = ParentNode == null ? MinCoordinate.y : ParentNode.MinCoordinate.y;
            int max_X = ParentNode == null ? MaxCoordinate.x : ParentNode.MaxCoordinate.x;
            int max_Y = ParentNode == null ? MaxCoordinate.y : ParentNode.MaxCoordinate.y;

            if (Coordinate.x < min_X)
                min_X = Coordinate.x;
            if (Coordinate.y < min_Y)
                min_Y = Coordinate.y;
            if (Coordinate.x > max_X)
                max_X = Coordinate.x;
            if (Coordinate.y > max_Y)
                max_Y = Coordinate.y;

            SetMaxMinCoordinate(new Vector2Int(max_X, max_Y), new Vector2Int(min_X, min_Y));
        }
        private void SetMaxMinCoordinate(Vector2Int aMax, Vector2Int aMin)
        {
            if (ParentNode == null)
            {
                MaxCoordinate = aMax;
                MinCoordinate = aMin;
            }
            else
            {
                ParentNode.MaxCoordinate = aMax;
                ParentNode.MinCoordinate = aMin;
            }
        }
    }
}
