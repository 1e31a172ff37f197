/*
 * Contract for a block: form grid, block numbers, creation from a number list, and one method per
 * facing.
 */
using System.Collections.Generic;

namespace Assets.Scripts.BackEnd.Blocks
{
    public interface IBlock
    {
        int[,] Form { get; set; }
        List<int> BlockNumbers { get; set; }
        void BlockCreate(List<int> someNumbers);
        void BlockUp();
        void BlockRight();
        void BlockDown();
        void BlockLeft();
    }
}
