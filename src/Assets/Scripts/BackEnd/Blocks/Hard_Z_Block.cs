/*
 * Defines a four-piece block of form Z and its four facings. Each BlockUp/Right/Down/Left call
 * writes block numbers 0 to 3 into the form grid around the centre cell [2,2] and sets the offsets
 * of pieces 1 to 3 from piece 0. It then calls the BlockCore version. The matching SetUp...Dir
 * methods fill the per-direction offset table with the same vectors, and a new block starts facing
 * LEFT.
 */
using Assets.Scripts.BackEnd.Blocks;
using UnityEngine;

namespace Assets.Scripts.BackEnd.Blocks
{
    public class Hard_Z_Block : BlockCore
    {
        /// <summary>
        /// Sets form Z, then calls BlockCreate(4); the facing methods read block numbers 0 to 3.
        /// </summary>
        public Hard_Z_Block()
        {
            myFormIndex = Assets.Scripts.BackEnd.Blocks.Form.Z;
            BlockCreate(4);
        }
        public Hard_Z_Block(Hard_Z_Block aBlock)
            : base(aBlock)
        {
        }
        public Hard_Z_Block(System.Collections.Generic.List<int> someNumbers)
            : base(someNumbers)
        {
            myFormIndex = Assets.Scripts.BackEnd.Blocks.Form.Z;
        }
        public Hard_Z_Block(int[,] aForm)
            : base(aForm)
        {
            myFormIndex = Assets.Scripts.BackEnd.Blocks.Form.Z;
        }

        /// <summary>
        /// LEFT is made current before the pieces are laid out and before the base start logic
        /// runs.
        /// </summary>
        protected override void StartBlock()
        {
            ourCurrentBlockDir = BlockDirection.LEFT;
            BlockLeft();
            base.StartBlock();
        }
        #region UP
        /// <summary>
        /// The piece with offset (x, y) goes in myForm[2 + y, 2 + x]: piece 1 at (0,1) goes to
        /// [3,2], piece 2 at (-1,0) to [2,1] and piece 3 at (-1,-1) to [1,1]. Piece 0 stays at the
        /// centre [2,2] and gets no offset here.
        /// </summary>
        public override void BlockUp()
        {
            myForm[2, 2] = myBlockNumbers[0];
            myForm[3, 2] = myBlockNumbers[1];
            myForm[2, 1] = myBlockNumbers[2];
            myForm[1, 1] = myBlockNumbers[3];
            myPieceNodes[1].SetBlockCoordinate(0, 1);
            myPieceNodes[2].SetBlockCoordinate(-1, 0);
            myPieceNodes[3].SetBlockCoordinate(-1, -1);

            base.BlockUp();
        }
        /// <summary>
        /// The three vectors follow the order of pieces 1 to 3 in BlockUp, so the table and the
        /// piece offsets describe the same layout.
        /// </summary>
        protected override void SetUpBlockUpDir()
        {
            ourFormBlockCoordinate[BlockDirection.UP].Add(CreateVectorBy(0, 1));
            ourFormBlockCoordinate[BlockDirection.UP].Add(CreateVectorBy(-1, 0));
            ourFormBlockCoordinate[BlockDirection.UP].Add(CreateVectorBy(-1, -1));
        }
        #endregion

        #region RIGHT
        /// <summary>
        /// Each facing is a quarter turn of the previous one, mapping an offset (x, y) to (y, -x).
        /// Piece 3 goes from (-1,-1) in UP to (-1,1) here, then to (1,1) in DOWN and (1,-1) in
        /// LEFT.
        /// </summary>
        public override void BlockRight()
        {
            myForm[2, 2] = myBlockNumbers[0];
            myForm[2, 3] = myBlockNumbers[1];
            myForm[3, 2] = myBlockNumbers[2];
            myForm[3, 1] = myBlockNumbers[3];
            myPieceNodes[1].SetBlockCoordinate(1, 0);
            myPieceNodes[2].SetBlockCoordinate(0, 1);
            myPieceNodes[3].SetBlockCoordinate(-1, 1);

            base.BlockRight();
        }
        protected override void SetUpBlockRightDir()
        {
            ourFormBlockCoordinate[BlockDirection.RIGHT].Add(CreateVectorBy(1, 0));
            ourFormBlockCoordinate[BlockDirection.RIGHT].Add(CreateVectorBy(0, 1));
            ourFormBlockCoordinate[BlockDirection.RIGHT].Add(CreateVectorBy(-1, 1));
        }
        #endregion

        #region DOWN
        public override void BlockDown()
        {
            myForm[2, 2] = myBlockNumbers[0];
            myForm[1, 2] = myBlockNumbers[1];
            myForm[2, 3] = myBlockNumbers[2];
            myForm[3, 3] = myBlockNumbers[3];
            myPieceNodes[1].SetBlockCoordinate(0, -1);
            myPieceNodes[2].SetBlockCoordinate(1, 0);
            myPieceNodes[3].SetBlockCoordinate(1, 1);

            base.BlockDown();
        }
        protected override void SetUpBlockDownDir()
        {
            ourFormBlockCoordinate[BlockDirection.DOWN].Add(CreateVectorBy(0, -1));
            ourFormBlockCoordinate[BlockDirection.DOWN].Add(CreateVectorBy(1, 0));
            ourFormBlockCoordinate[BlockDirection.DOWN].Add(CreateVectorBy(1, 1));
        }
        #endregion

        #region LEFT
        public override void BlockLeft()
        {
            myForm[2, 2] = myBlockNumbers[0];
            myForm[2, 1] = myBlockNumbers[1];
            myForm[1, 2] = myBlockNumbers[2];
            myForm[1, 3] = myBlockNumbers[3];
            myPieceNodes[1].SetBlockCoordinate(-1, 0);
            myPieceNodes[2].SetBlockCoordinate(0, -1);
            myPieceNodes[3].SetBlockCoordinate(1, -1);

            base.BlockLeft();
        }
        public override void SetUpBlockLeftDir()
        {
            ourFormBlockCoordinate[BlockDirection.LEFT].Add(CreateVectorBy(-1, 0));
            ourFormBlockCoordinate[BlockDirection.LEFT].Add(CreateVectorBy(0, -1));
            ourFormBlockCoordinate[BlockDirection.LEFT].Add(CreateVectorBy(1, -1));
        }
        #endregion
    }
}
