using System.Collections.Generic;

namespace Assets.Scripts.BackEnd.Blocks
{
    /// <summary>
    /// Helpers for reading a block's form.
    /// </summary>
    public static class BlockTools
    {
        /// <summary>
        /// Lay a form out as one list, row by row from row 0 with x inner, so entry y * 5 + x is
        /// the cell GetCellNumberOn(x, y) reads; empty cells stay -1
        /// </summary>
        /// <param name="aForm">the block's 5x5 form</param>
        /// <returns>the form's cells in that order</returns>
        public static List<int> BlockConvert(int[,] aForm)
        {
            List<int> Cells = new List<int>();
            for (int y = 0; y < aForm.GetLength(0); ++y)
            {
                for (int x = 0; x < aForm.GetLength(1); ++x)
                {
                    Cells.Add(aForm[y, x]);
                }
            }
            return Cells;
        }
    }
}
