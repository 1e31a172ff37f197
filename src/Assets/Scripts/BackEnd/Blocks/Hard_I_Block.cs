/*
 * Defines the four-piece straight bar and lays it out for four facings in two matching ways. Each
 * BlockX method writes the piece numbers into the 5x5 myForm, sets the offsets of pieces 1 to 3 on
 * myPieceNodes and then calls the base. Each SetUpBlockXDir appends the same offsets to that
 * facing's ourFormBlockCoordinate list. An offset (dx, dy) lands in myForm[2 + dy, 2 + dx]. The
 * bar spans offsets -2 to 2 along one axis, which fits the form's indices 0 to 4 only because the
 * pivot sits at the centre.
 */
namespace Assets.Scripts.BackEnd.Blocks
{
    /// <summary>
    /// A four-piece I bar; piece 0 is the pivot at grid cell [2, 2] and the other three sit
    /// along it for each facing.
    /// </summary>
    public class Hard_I_Block : BlockCore
    {
        public Hard_I_Block(Hard_I_Block aBlock)
            : base(aBlock)
        {
        }
        public Hard_I_Block(System.Collections.Generic.List<int> someNumbers)
            : base(someNumbers)
        {
            // Assigned after BlockCore's constructor returns, so nothing that constructor runs
            // sees Form.I yet.
            myFormIndex = Assets.Scripts.BackEnd.Blocks.Form.I;
        }

        protected override void StartBlock()
        {
            ourCurrentBlockDir = BlockDirection.RIGHT;
            BlockRight();
            base.StartBlock();
        }
        #region UP
        public override void BlockUp()
        {
            // Reads myBlockNumbers[0] to [3], so the block needs four numbers. Piece i's number
            // goes to the cell of piece i's offset; for example, piece 3 at (0, 2) goes to
            // myForm[4, 2].
            myForm[2, 2] = myBlockNumbers[0];
            myForm[1, 2] = myBlockNumbers[1];
            myForm[3, 2] = myBlockNumbers[2];
            myForm[4, 2] = myBlockNumbers[3];
            myPieceNodes[1].SetBlockCoordinate(0, -1);
            myPieceNodes[2].SetBlockCoordinate(0, 1);
            myPieceNodes[3].SetBlockCoordinate(0, 2);

            // Called after the cells and offsets are written, so the base runs with this facing
            // already in place.
            base.BlockUp();
        }
        /// <summary>
        /// Same offsets as BlockUp, in the same piece order.
        /// </summary>
        protected override void SetUpBlockUpDir()
        {
            // Entry i of the list is the offset of piece i + 1, since the pivot has no entry.
            ourFormBlockCoordinate[BlockDirection.UP].Add(CreateVectorBy(0, -1));
            ourFormBlockCoordinate[BlockDirection.UP].Add(CreateVectorBy(0, 1));
            ourFormBlockCoordinate[BlockDirection.UP].Add(CreateVectorBy(0, 2));
        }
        #endregion

        #region RIGHT
        public override void BlockRight()
        {
            myForm[2, 2] = myBlockNumbers[0];
            myForm[2, 1] = myBlockNumbers[1];
            myForm[2, 3] = myBlockNumbers[2];
            myForm[2, 4] = myBlockNumbers[3];
            myPieceNodes[1].SetBlockCoordinate(-1, 0);
            myPieceNodes[2].SetBlockCoordinate(1, 0);
            myPieceNodes[3].SetBlockCoordinate(2, 0);

            base.BlockRight();
        }
        protected override void SetUpBlockRightDir()
        {
            // Turning each UP offset (x, y) into (y, -x) gives these: (0, -1) becomes (-1, 0) and
            // (0, 2) becomes (2, 0). DOWN and LEFT follow by the same step.
            ourFormBlockCoordinate[BlockDirection.RIGHT].Add(CreateVectorBy(-1, 0));
            ourFormBlockCoordinate[BlockDirection.RIGHT].Add(CreateVectorBy(1, 0));
            ourFormBlockCoordinate[BlockDirection.RIGHT].Add(CreateVectorBy(2, 0));
        }
        #endregion

        #region DOWN
        public override void BlockDown()
        {
            myForm[2, 2] = myBlockNumbers[0];
            myForm[3, 2] = myBlockNumbers[1];
            myForm[1, 2] = myBlockNumbers[2];
            myForm[0, 2] = myBlockNumbers[3];
            myPieceNodes[1].SetBlockCoordinate(0, 1);
            myPieceNodes[2].SetBlockCoordinate(0, -1);
            myPieceNodes[3].SetBlockCoordinate(0, -2);

            base.BlockDown();
        }
        protected override void SetUpBlockDownDir()
        {
            ourFormBlockCoordinate[BlockDirection.DOWN].Add(CreateVectorBy(0, 1));
            ourFormBlockCoordinate[BlockDirection.DOWN].Add(CreateVectorBy(0, -1));
            ourFormBlockCoordinate[BlockDirection.DOWN].Add(CreateVectorBy(0, -2));
        }
        #endregion

        #region LEFT
        public override void BlockLeft()
        {
            myForm[2, 2] = myBlockNumbers[0];
            myForm[2, 3] = myBlockNumbers[1];
            myForm[2, 1] = myBlockNumbers[2];
            myForm[2, 0] = myBlockNumbers[3];
            myPieceNodes[1].SetBlockCoordinate(1, 0);
            myPieceNodes[2].SetBlockCoordinate(-1, 0);
            myPieceNodes[3].SetBlockCoordinate(-2, 0);

            base.BlockLeft();
        }
        public override void SetUpBlockLeftDir()
        {
            ourFormBlockCoordinate[BlockDirection.LEFT].Add(CreateVectorBy(1, 0));
            ourFormBlockCoordinate[BlockDirection.LEFT].Add(CreateVectorBy(-1, 0));
            ourFormBlockCoordinate[BlockDirection.LEFT].Add(CreateVectorBy(-2, 0));
        }
        #endregion
    }
}
