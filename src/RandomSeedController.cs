/*
 * Seeds UnityEngine.Random from the clock, a text or an integer, and keeps the seed as text so it
 * can be copied to the clipboard.
 */
using UnityEngine;
using CustomExtensions;
using System;

public class RandomSeedController : MonoBehaviour
{
    public string CurrentSeed { get; private set; }

    void Awake()
    {
        GenerateRandomSeed();
    }

    public void GenerateRandomSeed()
    {
        int seedValue = (int)DateTime.Now.Ticks;
        CurrentSeed = seedValue.ToString();

        UnityEngine.Random.InitState(seedValue);

    }

    public void SetRandomSeed(string seed = "")
    {       
        CurrentSeed = seed;
        int seedValue;
        // Text that parses as an int is used as is; any other text, such as "1.5", seeds from its
        // string hash.
        if (!seed.IsNumeric() || !int.TryParse(seed, out seedValue))
            seedValue = seed.GetHashCode();

        UnityEngine.Random.InitState(seedValue);
    }


    public void SetRandomSeed(int seed)
    {
        CurrentSeed = seed.ToString();

        UnityEngine.Random.InitState(seed);
    }

    public void CopySeedToClipboard()
    {
        GUIUtility.systemCopyBuffer = CurrentSeed;
    }

}
