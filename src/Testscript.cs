using Assets.Scripts.BackEnd.Blocks;
using UnityEngine;

public class Testscript : MonoBehaviour
{
    public GameObject CircleObject;
    void Start()
    {
        // Logs once when the scene starts.
        Debug.Log("Hello World");
    }

    // Update is called once per frame
    void Update()
    {

    }

}
