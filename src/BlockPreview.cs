/*
 * Builds the upcoming block from a chosen form and shows its piece numbers on a row of preview
 * pieces. SetStartBlock fills only the preview. Each SetNextPreviewBlock first hands the shown
 * preview over as NextMainBlock and then builds a fresh preview, so the block a caller spawns is
 * the one that was on display.
 */
using Assets.Scripts.BackEnd.Blocks;
using System.Collections.Generic;
using UnityEngine;

public class BlockPreview : MonoBehaviour
{
    public List<Piece> PiecePrefabs;

    public BlockCore NextMainBlock { get; private set; }
    public BlockCore PreviewBlock { get; private set; }

    public void SetStartBlock(Form aSelectedForm)
    {
        ChangeBlock(aSelectedForm);
    }

    public void SetNextPreviewBlock(Form aSelectedForm)
    {
        // This copy must happen before ChangeBlock replaces PreviewBlock; in the other order the
        // caller would get the form just chosen instead of the one on display.
        NextMainBlock = new BlockCore(PreviewBlock);
        ChangeBlock(aSelectedForm);
    }

    private void ChangeBlock(Form aBlockIndex)
    {
        // A form that matches no branch leaves PreviewBlock as it was, so the previous preview is
        // redrawn.
        if (aBlockIndex == Form.E)
            PreviewBlock = new EasyBlock(new List<int> { 1, 2 });
        else if (aBlockIndex == Form.B)
            PreviewBlock = new NormalBarBlock(new List<int> { 1, 2, 3 });
        else if (aBlockIndex == Form.A)
            PreviewBlock = new NormalAngelBlock(new List<int> { 1, 2, 3 });
        else if (aBlockIndex == Form.O)
            PreviewBlock = new Hard_O_Block(new List<int> { 1, 2, 3, 4 });
        else if (aBlockIndex == Form.I)
            PreviewBlock = new Hard_I_Block(new List<int> { 1, 2, 3, 4 });
        else if (aBlockIndex == Form.S)
            PreviewBlock = new Hard_S_Block(new List<int> { 1, 2, 3, 4 });
        else if (aBlockIndex == Form.Z)
            PreviewBlock = new Hard_Z_Block(new List<int> { 1, 2, 3, 4 });
        else if (aBlockIndex == Form.L)
            PreviewBlock = new Hard_L_Block(new List<int> { 1, 2, 3, 4 });
        else if (aBlockIndex == Form.J)
            PreviewBlock = new Hard_J_Block(new List<int> { 1, 2, 3, 4 });
        else if (aBlockIndex == Form.T)
            PreviewBlock = new Hard_T_Block(new List<int> { 1, 2, 3, 4 });

        FormBlock();
        FormBlock1();
    }

    private void FormBlock()
    {
        List<int> gridBlockCoor = BlockTools.BlockConvert(PreviewBlock.Form);

        int index = 0;

        // The converted list is written into PiecePrefabs by position, so it must not hold more
        // items than PiecePrefabs has.
        foreach (int item in gridBlockCoor)
        {
            PiecePrefabs[index].DisplayNumber(item);
            index++;
        }
    }

    private void FormBlock1()
    {
        List<PieceNode> nodes = PreviewBlock.PieceNodes;
    }
}
