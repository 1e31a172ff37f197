/*
 * Shows one falling block as child Piece objects and keeps them in step with a BlockCore that
 * tracks the block's grid position. Each move first asks the BlockCore whether it is allowed, then
 * updates the BlockCore and shifts the transform by one piece size, so the visuals follow the
 * grid. CreateNewBlock or ChangeBlockForm must run before any move, since the movement methods and
 * the PieceNodes, MinPos and MaxPos accessors all read mySelectedForm.
 */
using Assets.Scripts.BackEnd.Blocks;
using System.Collections.Generic;
using UnityEngine;

public class MainBlock : MonoBehaviour
{
    public GameObject PiecePrefab;

    public List<PieceNode> PieceNodes => mySelectedForm.PieceNodes;
    public Vector2Int MinPos => mySelectedForm.MinGridPos;
    public Vector2Int MaxPos => mySelectedForm.MaxGridPos;

    private List<Piece> myPieces = new List<Piece>();

    private BlockCore mySelectedForm;
    private Vector3 myPieceSize;
    private Vector3 myFirstPiecePos;
    private Vector3 myBlockStartPos;

    private void Awake()
    {
        
        // The piece size comes from the prefab's world scale with z left at zero, so offsets built
        // from it stay in the block's plane.
        myPieceSize = new Vector3(PiecePrefab.transform.lossyScale.x, PiecePrefab.transform.lossyScale.y);
        // This origin sits two pieces left of and below the transform, which centres the 5×5 grid
        // in CreateBlockPieces: x from 0 to 4 gives offsets from -2 to +2 piece widths.
        myFirstPiecePos = myPieceSize * -2.0f;
    }

    public void CreateNewBlock(Vector3 aStartPosition, BlockCore aSelectedForm)
    {
        // The position is set first because CreateBlockForm places pieces relative to
        // transform.position.
        transform.position = aStartPosition;
        mySelectedForm = new BlockCore(aSelectedForm);
        CreateBlockForm();
    }

    public void ChangeBlockForm(BlockCore aSelectedForm)
    {
        mySelectedForm = new BlockCore(aSelectedForm);
        CreateBlockForm();
    }

    public void MoveLeft()
    {
        if (!mySelectedForm.HorizontalAvailable(-1))
            return;

        mySelectedForm.MoveHorizontal(-1);
        // The logical step and the visual step are done together; doing only one would leave the
        // pieces off their grid cells.
        transform.position += new Vector3(-myPieceSize.x, 0);
    }

    public void MoveRight()
    {
        if (!mySelectedForm.HorizontalAvailable(1))
            return;

        mySelectedForm.MoveHorizontal(1);
        transform.position += new Vector3(myPieceSize.x, 0);
    }

    public void StepDropping()
    {
        if (!mySelectedForm.VerticalAvailable())
        {
            return;
        }
        
        mySelectedForm.MoveVertical();
        transform.position += new Vector3(0, -myPieceSize.y);
    }

    public void InstantDrop()
    {
        // Each StepDropping checks VerticalAvailable again, so the loop stops at the first blocked
        // row.
        while (mySelectedForm.VerticalAvailable())
            StepDropping();
    }

    public void RotateBlock()
    {   
        if (!mySelectedForm.RotateAvailable())
            return;

        mySelectedForm.BlockRotate();
        // Pieces are repositioned by index, which relies on CreateBlockForm building myPieces and
        // PieceNodes in the same order and count. For example, a node at block coordinate (1,-1)
        // with a piece size of 0.5 lands at transform.position plus (0.5,-0.5).
        for (int index = 0; index < myPieces.Count; index++)
        {
            Vector2Int blockCoor = mySelectedForm.PieceNodes[index].BlockCoordinate;
            myPieces[index].SetPosition(transform.position + new Vector3(myPieceSize.x * blockCoor.x, myPieceSize.y * blockCoor.y));
        }
    }

    private void CreateBlockForm()
    {
        // A new form replaces the pieces of the one before it, so pieces and nodes stay one to one.
        foreach (Piece OldPiece in myPieces)
            Destroy(OldPiece.gameObject);
        myPieces.Clear();
        for (int index = 0; index < mySelectedForm.PieceNodes.Count; index++)
        {
            Vector2Int blockCoor = mySelectedForm.PieceNodes[index].BlockCoordinate;
            // Pieces are parented to this transform, so moving the transform moves all of them.
            myPieces.Add(Instantiate(PiecePrefab, transform.position + new Vector3(myPieceSize.x * blockCoor.x, myPieceSize.y * blockCoor.y), Quaternion.identity,this.transform).GetComponent<Piece>());
            myPieces[myPieces.Count - 1].name = mySelectedForm.PieceNodes[index].PieceNumber + ":" + $"{blockCoor.x},{blockCoor.y}";
            myPieces[myPieces.Count - 1].DisplayNumber(mySelectedForm.PieceNodes[index].PieceNumber);
        }
    }

    private void CreateBlockPieces()
    {
        // Adds 25 pieces to myPieces without clearing it first, and each one shows the form's
        // number for its cell.
        for (int y = 0; y < 5; y++)
        {
            for (int x = 0; x < 5; x++)
            {
                myPieces.Add(Instantiate(
                    PiecePrefab, transform.position + myFirstPiecePos +
                    new Vector3(myPieceSize.x * x, myPieceSize.y * y), Quaternion.identity, this.transform).GetComponent<Piece>());
                myPieces[myPieces.Count - 1].name = $"{x},{y}";
                myPieces[myPieces.Count - 1].DisplayNumber(mySelectedForm.GetCellNumberOn(x, y));
            }
        }
    }

    private void SelectBlockForm(BlockCore anInsertBlock)
    {
        // Each case casts to the concrete type named by FormIndex. If FormIndex does not match the
        // object's real type, the cast throws InvalidCastException; a form with no case leaves
        // mySelectedForm unchanged.
        switch (anInsertBlock.FormIndex)
        {
            case Form.A:
                mySelectedForm = new NormalAngelBlock((NormalAngelBlock)anInsertBlock);
                break;

            case Form.B:
                mySelectedForm = new NormalBarBlock((NormalBarBlock)anInsertBlock);
                break;

            case Form.E:
                mySelectedForm = new EasyBlock((EasyBlock)anInsertBlock);
                break;

            case Form.I:
                mySelectedForm = new Hard_I_Block((Hard_I_Block)anInsertBlock);
                break;

            case Form.J:
                mySelectedForm = new Hard_J_Block((Hard_J_Block)anInsertBlock);
                break;

            case Form.L:
                mySelectedForm = new Hard_L_Block((Hard_L_Block)anInsertBlock);
                break;

            case Form.O:
                mySelectedForm = new Hard_O_Block((Hard_O_Block)anInsertBlock);
                break;

            case Form.S:
                mySelectedForm = new Hard_S_Block((Hard_S_Block)anInsertBlock);
                break;

            case Form.T:
                mySelectedForm = new Hard_T_Block((Hard_T_Block)anInsertBlock);
                break;

            case Form.Z:
                mySelectedForm = new Hard_Z_Block((Hard_Z_Block)anInsertBlock);
                break;

            default:
                break;
        }
    }
}
