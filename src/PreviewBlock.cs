using Assets.Scripts.BackEnd.Blocks;
using UnityEngine;

/// <summary>
/// Holds next and current block forms.
/// </summary>
public class PreviewBlock : MonoBehaviour
{
    [SerializeField]
    private Piece PiecePrefab;

    public BlockCore NextMainBlock { get; private set; }
    public BlockCore CurrentBlock { get; private set; }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
