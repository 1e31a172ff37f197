/*
 * Cycles a block direction with the right arrow and shows it both as text and by lighting one of
 * four spheres around a centre. Update polls a shared countdown through InputDelay. Each accepted
 * press advances myDir, wraps it at MAX, then redraws the spheres and the label.
 */
using Assets.Scripts.BackEnd;
using Assets.Scripts.BackEnd.Blocks;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NewBehaviourScript : MonoBehaviour
{
    public List<GameObject> PreviewSpheres = new List<GameObject>();
    public Text UIText;

    /// <summary>
    /// Starts at the enum's zero value, which Start displays before any input.
    /// </summary>
    private BlockDirection myDir;

    private float myTimer = 0;
    private float myCountDownTime;
    private Vector3 myDirection = new Vector3(0,0);

    private const float KEY_DELAY_TIME = 0.5f;

    private enum Difficulty
    {
        EASY,
        NORMAL,
        HARD
    }

    // Start is called before the first frame update
    void Start()
    {
        UIText.text = myDir.ToString();
        EasyBlockRotate(myDir);
    }

    // Update is called once per frame
    void Update()
    {
        myTimer += Time.deltaTime;

        if (InputDelay())
        {
            // GetKey is true while the key is held, so holding the arrow advances one step every
            // 0.5 s.
            if (Input.GetKey(KeyCode.RightArrow))
            {
                myDir++;
                if (myDir == BlockDirection.MAX)
                    myDir = BlockDirection.UP;

                EasyBlockRotate(myDir);
                UIText.text = myDir.ToString();
            }
        }
    }

    private void MovingInput()
    {
        myCountDownTime -= Time.deltaTime;

        if (Input.GetKey(KeyCode.RightArrow))
        {
            myDirection = Vector3.right;
        }

        // Left is checked after right, so when both are held, left wins.
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            myDirection = Vector3.left;
        }

    }

    private bool CountDown()
    {
        myCountDownTime -= Time.deltaTime;

        // Fires once per 0.5 s regardless of input.
        if (myCountDownTime < 0)
        {
            myCountDownTime = KEY_DELAY_TIME;
            return true;
        }

        return false;
    }

    private bool InputDelay()
    {
        myCountDownTime -= Time.deltaTime;

        // Any held key, not only the right arrow, uses up the delay, so holding another key can
        // push back the next right-arrow step.
        if (myCountDownTime < 0 && Input.anyKey)
        {
            myCountDownTime = KEY_DELAY_TIME;
            return true;
        }

        return false;
    }

    private void EasyBlockRotate(BlockDirection aDir)
    {
        // Indexes 1, 3, 5 and 7 must exist, so PreviewSpheres needs at least eight entries. All
        // four are hidden first so that at most one stays lit.
        PreviewSpheres[1].SetActive(false);
        PreviewSpheres[3].SetActive(false);
        PreviewSpheres[5].SetActive(false);
        PreviewSpheres[7].SetActive(false);

        if (aDir == BlockDirection.UP)
            PreviewSpheres[1].SetActive(true);
        else if (aDir == BlockDirection.RIGHT)
            PreviewSpheres[3].SetActive(true);
        else if (aDir == BlockDirection.DOWN)
            PreviewSpheres[5].SetActive(true);
        else if (aDir == BlockDirection.LEFT)
            PreviewSpheres[7].SetActive(true);
    }

    private void NormalBlockRotate(BlockDirection aDir)
    {
        // Hides indexes 1 through 7 but relights only the same single sphere that EasyBlockRotate
        // would for each direction.
        PreviewSpheres[1].SetActive(false);
        PreviewSpheres[2].SetActive(false);
        PreviewSpheres[3].SetActive(false);
        PreviewSpheres[4].SetActive(false);
        PreviewSpheres[5].SetActive(false);
        PreviewSpheres[6].SetActive(false);
        PreviewSpheres[7].SetActive(false);

        if (aDir == BlockDirection.UP)
            PreviewSpheres[1].SetActive(true);
        else if (aDir == BlockDirection.RIGHT)
            PreviewSpheres[3].SetActive(true);
        else if (aDir == BlockDirection.DOWN)
            PreviewSpheres[5].SetActive(true);
        else if (aDir == BlockDirection.LEFT)
            PreviewSpheres[7].SetActive(true);
    }
}
