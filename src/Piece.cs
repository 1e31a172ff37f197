/*
 * A board cell's sprite, showing a digit 0 to 9, an empty cell, a border, the top line or game
 * over; the static NumberGenerator draws the digits for a new block.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public  class Piece : MonoBehaviour
{
    private enum MiscSpriteIndex { BORDER = 0, TOPLINE, GAMEOVER }

    public List<Sprite> NumberSprites;
    public List<Sprite> HighlightSprites;
    public Sprite WallPieceSprite;
    public Sprite ToplinePieceSprite;
    public Sprite GameoverPieceSprite;
    public Sprite EmptyPieceSprite;
    
    private SpriteRenderer render;

    private int myDigit = 10;

    public static List<int> NumberGenerator(int aPieceCount)
    {
        List<int> NumberSet = new List<int>();
        do
        {
            // The integer Random.Range leaves out its upper bound, so values run 1 to 8; repeats
            // are skipped, so aPieceCount must be at most 8, and at least one value is drawn even
            // for 0.
            int TempValue = UnityEngine.Random.Range(1, 9);
            if (!NumberSet.Contains(TempValue))
                NumberSet.Add(TempValue);
        } while (NumberSet.Count < aPieceCount);
        return NumberSet;
    }
    
    private void Awake()
    {
        render = GetComponent<SpriteRenderer>();
    }

    public void DisplayNumber(int aDisplayNumber)
    {
        myDigit = aDisplayNumber;
        // Anything outside 0 to 9, such as -1 for an empty cell, shows the empty sprite.
        if (myDigit >= 0 && myDigit <= 9) {
            render.sprite = NumberSprites[myDigit];
        }
        else GenerateEmptyPiece();
    }

    public void SetPosition(Vector2 aDirection) {
        transform.position = new Vector3(aDirection.x, aDirection.y);
    }

    public void GenerateBorderPiece() {
        render.sprite = WallPieceSprite;
    }

    public void GenerateToplinePiece() {
        render.sprite = ToplinePieceSprite;
    }

    public void GenerateEmptyPiece() {
        render.sprite = EmptyPieceSprite;
    }

    public void GenerateGameoverPiece() {
        render.sprite = GameoverPieceSprite;
    }

    public void HighlightThisPiece() {
        render.sprite = HighlightSprites[myDigit];
    }
}
