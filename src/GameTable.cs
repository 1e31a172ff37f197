using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Test table that blanks every listed piece on start.
/// </summary>
public class GameTable : MonoBehaviour
{
    public List<Piece> PiecePrefabs;

    public Vector3 TableStartPos { get; private set; }

    // Start is called before the first frame update
    void Start()
    {
        for (int index = 0; index < PiecePrefabs.Count; index++)
        {
            // -1 is passed as the number for each piece at start.
            PiecePrefabs[index].DisplayNumber(-1);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
