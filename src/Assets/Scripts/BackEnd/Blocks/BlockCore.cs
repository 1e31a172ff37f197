using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.BackEnd.Blocks
{
    /// <summary>
    /// Base for a falling block: piece nodes, a 5x5 form table and offset lists per facing
    /// direction; subclasses fill the form through the virtual BlockUp/Right/Down/Left and
    /// SetUpBlock*Dir hooks.
    /// </summary>
    public class BlockCore
    {
        protected Form myFormIndex;

        /// <summary>
        /// Get index of block's form
        /// </summary>
        public Form FormIndex
        {
            get
            {
                return myFormIndex;
            }
        }

        /// <summary>
        /// Get how the block looks like
        /// </summary>
        public int[,] Form
        {
            get
            {
                return myForm;
            }
        }

        /// <summary>
        /// Get a list of random number in range from 1 to 9
        /// </summary>
        public List<int> BlockNumbers
        {
            get
            {
                return myBlockNumbers;
            }
        }

        /// <summary>
        /// Get list of pieces as nodes in a block
        /// </summary>
        public List<PieceNode> PieceNodes
        {
            get
            {
                return myPieceNodes;
            }
        }

        /// <summary>
        /// Get time to wait until the block stop moving down automatically
        /// </summary>
        public float OurBlockWaitDelayTime { get; protected set; }

        /// <summary>
        /// Get node as the main node which other node will reference back to
        /// </summary>
        public PieceNode CoreNode
        {
            get
            {
                // The first node added by SetPieceData is the core; every other node is created
                // with it as parent, so this throws on a block with no pieces.
                return myPieceNodes[0];
            }
        }

        /// <summary>
        /// Get the right most grid coordinate of this block grid
        /// </summary>
        public Vector2Int MaxGridPos
        {
            get
            {
                return CoreNode.MaxCoordinate;
            }
        }

        /// <summary>
        /// Get the left most grid coordinate of this block grid
        /// </summary>
        public Vector2Int MinGridPos
        {
            get
            {
                return CoreNode.MinCoordinate;
            }
        }

        /// <summary>
        /// the block's form which be in data form such as the block's pieces' number
        /// </summary>
        protected int[,] myForm = new int[5, 5]; // each cell hold the block's COOR, -1 for N/A

        /// <summary>
        /// Holds digits in the order given, one per piece node.
        /// </summary>
        protected List<int> myBlockNumbers = new List<int>();   // -1 for N/A

        protected List<PieceNode> myPieceNodes = new List<PieceNode>(); // each node will keep track of pieces around it and update/control them all differently

        /// <summary>
        /// Each list starts with (0,0) for the core node itself, then the subclass appends offsets
        /// for the other nodes.
        /// </summary>
        protected Dictionary<BlockDirection, List<Vector2Int>> ourFormBlockCoordinate = new Dictionary<BlockDirection, List<Vector2Int>>();   // hold 4 direction, each direction is a list of coordinate from core node

        /// <summary>
        /// Rotation steps forward through the enum, so RIGHT rotates to DOWN, then LEFT, then wraps
        /// to UP.
        /// </summary>
        protected BlockDirection ourCurrentBlockDir = BlockDirection.RIGHT; // the current dir the block is facing, required to be facing right first then rotate left ends up at UP

        /// <summary>
        /// No pieces are created here, so CoreNode cannot be read until BlockCreate is called.
        /// </summary>
        public BlockCore() {
            SetAllDirectionForm();
        }

        /// <summary>
        /// BlockCreate places nodes at the start cell before the direction offsets are filled.
        /// </summary>
        public BlockCore(List<int> someNumbers) {
            BlockCreate(someNumbers);
            SetAllDirectionForm();
        }

        public BlockCore(int[,] aForm) {
            myForm = aForm;
            SetAllDirectionForm();
        }

        /// <summary>
        /// Copies the form array, numbers and nodes of the source block in its current facing and
        /// shares only the offset dictionary, which no block changes after it is built.
        /// </summary>
        public BlockCore(BlockCore aBlock) {
            myFormIndex = aBlock.FormIndex;
            myForm = (int[,])aBlock.Form.Clone();
            SetPieceData(aBlock.myBlockNumbers);
            for (int i = 0; i < myPieceNodes.Count; ++i)
                myPieceNodes[i].SetBlockCoordinate(aBlock.myPieceNodes[i].BlockCoordinate.x, aBlock.myPieceNodes[i].BlockCoordinate.y);

            ourCurrentBlockDir = aBlock.ourCurrentBlockDir;
            ourFormBlockCoordinate = aBlock.ourFormBlockCoordinate;

            // Moves the copy's own nodes to the start cell; the source block stays where it is.
            StartBlock();
        }

        /// <summary>
        /// Set up number colection from a given amount
        /// For each digit on the block
        /// </summary>
        /// <param name="aPieceCount">Number of digit needed on the block</param>
        public void BlockCreate(int aPieceCount) {
            // Digits are distinct and drawn from 1 to 8, so a count above 8 never ends the
            // generator loop.
            SetPieceData(Piece.NumberGenerator(aPieceCount));
            StartBlock();
        }
        
        public void BlockCreate(List<int> someNumbers) {
            // Clears the form table only; numbers and nodes from an earlier call stay and new ones
            // are appended after them.
            BlockReset();
            
            SetPieceData(someNumbers);
            StartBlock();
        }

        /// <summary>
        /// Check if it is able to do a right side rotate for the current position
        /// </summary>
        /// <returns> True if able to rotate, false if not </returns>
        public bool RotateAvailable() {
            // Checks the next facing in the same order BlockRotate uses, wrapping MAX back to UP.
            BlockDirection targetDir = ourCurrentBlockDir + 1;
            if (targetDir == BlockDirection.MAX)
                targetDir = BlockDirection.UP;

            for (int i = 0; i < ourFormBlockCoordinate[targetDir].Count; ++i)
            {
                Vector2Int CellCoor = CoreNode.Coordinate + ourFormBlockCoordinate[targetDir][i];
                if (CellCoor.x < 0)
                    return false;

                // No upper y check: cells above the grid count as empty, so a rotation may poke
                // out of the top.
                if (CellCoor.x >= TableGrid.GRID_WIDTH)
                    return false;

                if (CellCoor.y < 0)
                    return false;                

                if (!TableGrid.Instance.CellIsEmpty(CellCoor))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Manipulate the coordinate by shifting a direction index list, then wipe out the old spot by -1 (representing empty)
        /// </summary>
        public void BlockRotate() {
            ourCurrentBlockDir++;
            if (ourCurrentBlockDir == BlockDirection.MAX)
                ourCurrentBlockDir = BlockDirection.UP;

            // Offsets are applied relative to the core node's coordinate.
            CoreNode.RotateChild(ourFormBlockCoordinate[ourCurrentBlockDir]);
            BlockReset();
            foreach (PieceNode Node in myPieceNodes)
                myForm[2 + Node.BlockCoordinate.y, 2 + Node.BlockCoordinate.x] = Node.PieceNumber;
        }

        /// <summary>
        /// Perform a direct rotate by block direction
        /// </summary>
        /// <param name="aDir">direction to rotate to</param>        
        public void BlockRotate(BlockDirection aDir) {
            ourCurrentBlockDir = aDir;
            // The form is cleared first, so the subclass hook writes into a blank table.
            BlockReset();
            if (aDir == BlockDirection.UP)
                BlockUp();
            if (aDir == BlockDirection.RIGHT)
                BlockRight();
            if (aDir == BlockDirection.DOWN)
                BlockDown();
            if (aDir == BlockDirection.LEFT)
                BlockLeft();
        }

        public int GetCellNumberOn(int x, int y) {
            // The form table is indexed row first, so x selects the column.
            return myForm[y, x];
        }

        /// <summary>
        /// Take a left or right input and move the grid horizontal coordinate -x or +x
        /// </summary>
        /// <param name="aDir"> -1 for left and 1 for right </param>
        public void MoveHorizontal(int aDir) {
            CoreNode.Move(new Vector2Int(aDir, 0));
        }

        /// <summary>
        /// Translate the block to left or right
        /// </summary>
        /// <returns>True if the move can be done (not go out of grid or collide with other Blocks</returns>
        public bool HorizontalAvailable(int aDir) {
            for (int i = 0; i < myPieceNodes.Count; ++i) {
                Vector2Int CellCoor = myPieceNodes[i].Coordinate + new Vector2Int(aDir, 0);
                if (CellCoor.x < 0)
                    return false;

                if (CellCoor.x >= TableGrid.GRID_WIDTH)
                    return false;

                if (!TableGrid.Instance.CellIsEmpty(CellCoor))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Move the block core grid down one space
        /// </summary>
        public void MoveVertical() {
            CoreNode.Move(Vector2Int.down);
        }

        /// <summary>
        /// Check if the block is able to move down from the current position
        /// </summary>
        /// <returns></returns>
        public bool VerticalAvailable() {
            for (int i = 0; i < myPieceNodes.Count; ++i) {
                // Only the floor is checked here; above the grid counts as empty.
                Vector2Int CellCoor = myPieceNodes[i].Coordinate + new Vector2Int(0, -1);
                if (CellCoor.y < 0)
                    return false;
                if (!TableGrid.Instance.CellIsEmpty(CellCoor))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// set a +1 of the block grid to all 4 direction
        /// </summary>
        protected void SetAllDirectionForm() {
            // The dictionary is never cleared, so calling this twice on one block throws on the
            // duplicate key.
            for (BlockDirection i = BlockDirection.UP; i < BlockDirection.MAX; ++i) {
                ourFormBlockCoordinate.Add(i, new List<Vector2Int>() { new Vector2Int(0, 0) });
            }
            SetUpBlockRightDir();
            SetUpBlockDownDir();
            SetUpBlockLeftDir();
            SetUpBlockUpDir();
        }

        protected Vector2Int CreateVectorBy(int x, int y) {
            return new Vector2Int(x, y);
        }

        /// <summary>
        /// Set the block grid to the starting cell
        /// </summary>
        protected virtual void StartBlock() {
            // Every node gets the same start cell; spreading them out is left to the rotation
            // offsets.
            for (int i = 0; i < myPieceNodes.Count; ++i) {
                myPieceNodes[i].SetGridIndexForBlock(TableGrid.GetStartCellIndex());
                myPieceNodes[i].SetGridCoordinate(TableGrid.GetStartCoordinate().x, TableGrid.GetStartCoordinate().y);
            }
        }

        /// <summary>
        /// Resize the current block form up dir
        /// </summary>
        public virtual void BlockUp() { }

        /// <summary>
        /// Resize the current block form to right dir
        /// </summary>
        public virtual void BlockRight() { }

        /// <summary>
        /// Resize the current block to down dir
        /// </summary>
        public virtual void BlockDown() { }

        /// <summary>
        /// Resize the current block to left dir
        /// </summary>
        public virtual void BlockLeft() { }

        protected virtual void SetUpBlockRightDir() { }

        protected virtual void SetUpBlockDownDir() { }

        public virtual void SetUpBlockLeftDir() { }

        protected virtual void SetUpBlockUpDir() { }

        /// <summary>
        /// Set the block grid to default
        /// </summary>
        protected void BlockReset() {
            // Fixed at 5 to match the 5x5 form table.
            for (int i = 0; i < 5; ++i) {
                for (int j = 0; j < 5; ++j) {
                    myForm[i, j] = -1;
                }
            }
        }

        /// <summary>
        /// Take a list of numbers and store it in the block form
        /// </summary>
        /// <param name="someNumbers"></param>
        private void SetPieceData(List<int> someNumbers) {
            // Index 0 becomes the core; later nodes must be added after it so CoreNode exists when
            // they reference it.
            int CellCount = 0;
            foreach (int i in someNumbers) {
                myBlockNumbers.Add(i);
                if (CellCount == 0)
                {
                    myPieceNodes.Add(new PieceNode(i));
                }
                else {
                    myPieceNodes.Add(new PieceNode(i, CoreNode));
                    CoreNode.AddChild(myPieceNodes[CellCount]);
                }
                ++CellCount;
            }
        }
    }
}
