/*
 * Defines a three-piece block of form A whose two outer pieces meet the centre piece at a right
 * angle. Each facing method writes block numbers 0 to 2 into the form grid around [2,2], sets the
 * offsets of pieces 1 and 2, and then calls the BlockCore version. The SetUp...Dir methods record
 * the same offsets per direction, and a new block starts facing RIGHT.
 */
using Assets.Scripts.BackEnd.Blocks;
using UnityEngine;

namespace Assets.Scripts.BackEnd.Blocks
{
    public class NormalAngelBlock : BlockCore
    {
        /// <summary>
        /// Sets form A, then calls BlockCreate(3); the facing methods read block numbers 0 to 2.
        /// </summary>
        public NormalAngelBlock()
        {
            myFormIndex = Assets.Scripts.BackEnd.Blocks.Form.A;
            BlockCreate(3);
        }
        public NormalAngelBlock(NormalAngelBlock aBlock)
            : base(aBlock)
        {
        }
        public NormalAngelBlock(System.Collections.Generic.List<int> someNumbers)
            : base(someNumbers)
        {
            myFormIndex = Assets.Scripts.BackEnd.Blocks.Form.A;
        }
        public NormalAngelBlock(int[,] aForm)
            : base(aForm)
        {
            myFormIndex = Assets.Scripts.BackEnd.Blocks.Form.A;
        }

        /// <summary>
        /// RIGHT is made current before the pieces are laid out and before the base start logic
        /// runs.
        /// </summary>
        protected override void StartBlock()
        {
            ourCurrentBlockDir = BlockDirection.RIGHT;
            BlockRight();
            base.StartBlock();
        }
        #region Up
        /// <summary>
        /// An offset (x, y) lands in myForm[2 + y, 2 + x]: piece 1 at (0,1) goes to [3,2] and piece
        /// 2 at (1,0) to [2,3], so both arms meet at the centre cell.
        /// </summary>
        public override void BlockUp()
        {
            myForm[2, 2] = myBlockNumbers[0];
            myForm[3, 2] = myBlockNumbers[1];
            myForm[2, 3] = myBlockNumbers[2];
            myPieceNodes[1].SetBlockCoordinate(0, 1);
            myPieceNodes[2].SetBlockCoordinate(1, 0);
            base.BlockUp();
        }
        #endregion

        #region Right
        /// <summary>
        /// A quarter turn from UP, mapping (x, y) to (y, -x): (0,1) becomes (1,0) and (1,0) becomes
        /// (0,-1), which sits in [1,2].
        /// </summary>
        public override void BlockRight()
        {
            myForm[2, 2] = myBlockNumbers[0];
            myForm[2, 3] = myBlockNumbers[1];
            myForm[1, 2] = myBlockNumbers[2];
            myPieceNodes[1].SetBlockCoordinate(1, 0);
            myPieceNodes[2].SetBlockCoordinate(0, -1);
            base.BlockRight();
        }
        #endregion

        #region DOWN
        public override void BlockDown()
        {
            myForm[2, 2] = myBlockNumbers[0];
            myForm[1, 2] = myBlockNumbers[1];
            myForm[2, 1] = myBlockNumbers[2];
            myPieceNodes[1].SetBlockCoordinate(0, -1);
            myPieceNodes[2].SetBlockCoordinate(-1, 0);
            base.BlockDown();
        }
        #endregion

        #region LEFT
        public override void BlockLeft()
        {
            myForm[2, 2] = myBlockNumbers[0];
            myForm[2, 1] = myBlockNumbers[1];
            myForm[3, 2] = myBlockNumbers[2];
            myPieceNodes[1].SetBlockCoordinate(-1, 0);
            myPieceNodes[2].SetBlockCoordinate(0, 1);
            base.BlockLeft();
        }
        #endregion

        #region SetUpBlockDir
        /// <summary>
        /// Each list holds piece 1's offset, then piece 2's, in the same order as the facing method
        /// for that direction sets them.
        /// </summary>
        protected override void SetUpBlockRightDir()
        {
            ourFormBlockCoordinate[BlockDirection.RIGHT].Add(CreateVectorBy(1, 0));
            ourFormBlockCoordinate[BlockDirection.RIGHT].Add(CreateVectorBy(0, -1));
        }
        protected override void SetUpBlockDownDir()
        {
            ourFormBlockCoordinate[BlockDirection.DOWN].Add(CreateVectorBy(0, -1));
            ourFormBlockCoordinate[BlockDirection.DOWN].Add(CreateVectorBy(-1, 0));
        }
        public override void SetUpBlockLeftDir()
        {
            ourFormBlockCoordinate[BlockDirection.LEFT].Add(CreateVectorBy(-1, 0));
            ourFormBlockCoordinate[BlockDirection.LEFT].Add(CreateVectorBy(0, 1));
        }
        protected override void SetUpBlockUpDir()
        {
            ourFormBlockCoordinate[BlockDirection.UP].Add(CreateVectorBy(0, 1));
            ourFormBlockCoordinate[BlockDirection.UP].Add(CreateVectorBy(1, 0));
        }
        #endregion
    }
}
