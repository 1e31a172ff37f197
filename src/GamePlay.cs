/*
 * Runs the falling-block game loop. Start builds the shared TableGrid and seeds the preview, and
 * each frame Update reads keys to move, lock, replace or quit. Locking writes the active block's
 * piece numbers into TableGrid and then either spawns the next block from BlockPreview or clears
 * filled rows first. A latched myGameOver flag stops further spawning. A phase-driven path through
 * myCurrentPhase (UpdatePhases, PlaythroughInput, BlockManeuver, InputDelay) drives the same
 * operations.
 */
using Assets.Scripts.BackEnd;
using Assets.Scripts.BackEnd.Blocks;
using UnityEngine;

public class GamePlay : MonoBehaviour
{
    private enum BlockManeuverCommand
    {
        MOVE_RIGHT,
        MOVE_LEFT,
        STEP_DROP,
        INSTANT_DROP,
        ROTATE
    }


    private enum Difficulty
    {
        EASY,
        NORMAL,
        HARD
    }

    private enum PlaythroughPhases
    {
        START,
        PLAYING,
        PAUSE,
        CHECK,
        EFFECT,
        SCORING,
        GAMEOVER
    }

    public GridTable Table;
    public GameObject Block;
    public BlockPreview Preview;

    private Difficulty myPlayDifficulty = Difficulty.HARD;
    private PlaythroughPhases myCurrentPhase = PlaythroughPhases.PLAYING;

    private MainBlock myMainBlock;

    /// <summary>
    /// Counts down the seconds until the next arrow key is accepted; it starts at zero, so the
    /// first press is taken at once.
    /// </summary>
    private float myCountDownTime;
    private const float KEY_DELAY_TIME = 0.15f;

    private bool myGameOver;

    void Start()
    {
        TableGrid.Instance.CreateGrid();
        Preview.SetStartBlock(GenerateFormRandomly());
        
    }

    // Update is called once per frame
    void Update()
    {
        // The decremented countdown is both stored and passed in, so the delay runs down every
        // frame even when no key is pressed.
        UpdateBlock(myCountDownTime -= Time.deltaTime);

        if (Input.GetKeyDown(KeyCode.Space))
        {
            PutPieceIntoGrid();

            // With no filled rows the next block spawns directly; otherwise RowScored clears the
            // rows and then spawns it.
            if (!Table.RowsWasFilled(myMainBlock))
                PushNewBlock(GenerateFormRandomly());
            else
            {
                RowScored();
            }
        }

        // Discards the active block and spawns a new one without writing it into the grid.
        if (Input.GetKeyDown(KeyCode.Backspace) || Input.GetKeyDown(KeyCode.Delete))
        {
            PushNewBlock(GenerateFormRandomly());
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    private void UpdatePhases()
    {
        if (myCurrentPhase == PlaythroughPhases.START)
        {
            StartPhase();
        }
        else if (myCurrentPhase == PlaythroughPhases.PLAYING)
        {
            PlayingPhase();
        }
        else if (myCurrentPhase == PlaythroughPhases.PAUSE)
        {
            PausePhase();
        }
        else if (myCurrentPhase == PlaythroughPhases.CHECK)
        {
            CheckPhase();
        }
        else if (myCurrentPhase == PlaythroughPhases.EFFECT)
        {
            EffectPlayingPhase();
        }
        else if (myCurrentPhase == PlaythroughPhases.SCORING)
        {
            ScoringPhase();
        }
        else if (myCurrentPhase == PlaythroughPhases.GAMEOVER)
        {
            GameoverPhase();
        }
    }

    private void StartPhase()
    {

    }

    private void PlayingPhase()
    {
        UpdateBlock(myCountDownTime -= Time.deltaTime);
    }

    private void PausePhase()
    {

    }

    private void CheckPhase()
    {
        PutPieceIntoGrid();

        if (!Table.RowsWasFilled(myMainBlock))
            PushNewBlock(GenerateFormRandomly());
        else
            RowScored();
    }

    private void EffectPlayingPhase()
    {

    }

    private void ScoringPhase()
    {

    }

    private void GameoverPhase()
    {

    }

    /// <summary>
    /// The current block is destroyed and cleared first, so after game over no block remains. The
    /// preview is advanced before instantiation so that Preview.NextMainBlock holds the block that
    /// was on display. That form is then given to a new MainBlock at the table's start position.
    /// </summary>
    private void PushNewBlock(Form aSelectForm)
    {
        if (myMainBlock != null)
            Destroy(myMainBlock.gameObject);
        myMainBlock = null;
        
        if (myGameOver)
            return;
        
        Preview.SetNextPreviewBlock(aSelectForm);

        myMainBlock = Instantiate(Block, Table.GetStartPosition, Quaternion.identity).GetComponent<MainBlock>();
        myMainBlock.ChangeBlockForm(Preview.NextMainBlock);
    }

    private void PutPieceIntoGrid()
    {
        if (myMainBlock == null)
            return;
        
        // The first piece that lands out of bounds ends the game, and the pieces after it are not
        // written.
        foreach (PieceNode item in myMainBlock.PieceNodes)
        {
            TableGrid.Instance.PutNumberOnCell(item.Coordinate, item.PieceNumber);

            if (TableGrid.Instance.OutOfBound)
            {
                myGameOver = true;
                break;
            }
        }

        if (!myGameOver)
            Table.UpdateTable();
        else
            Table.TableGameOver();
    }

    /// <summary>
    /// Removes the rows named by Table.FilledRowIndex from the shared grid, redraws the table, then
    /// spawns the next block.
    /// </summary>
    private void RowScored()
    {
        TableGrid.Instance.RemoveScoringRows(Table.FilledRowIndex);
        Table.UpdateTable();
        PushNewBlock(GenerateFormRandomly());
    }

    private void ColumnScored()
    {
    }

    private Form GenerateFormRandomly()
    {
        // Integer Random.Range excludes its upper bound. NORMAL picks from B up to but not
        // including O, HARD picks from O up to but not including MAX, so MAX is never returned.
        // EASY always gets E.
        if (myPlayDifficulty == Difficulty.NORMAL)
            return (Form)Random.Range((int)Form.B, (int)Form.O);
        else if (myPlayDifficulty == Difficulty.HARD)
            return (Form)Random.Range((int)Form.O, (int)Form.MAX);
        else
            return Form.E;
    }

    private void UpdateBlock(float aDelayTime)
    {
        // GetKeyDown is true only on the frame of the press, so a press during the delay is
        // dropped, not queued. The keys are checked separately, so two pressed in one frame both
        // apply, and each resets the delay to 0.15 s.
        if (aDelayTime < 0 && myMainBlock != null)
        {
            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                myMainBlock.MoveRight();
                myCountDownTime = KEY_DELAY_TIME;
            }

            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                myMainBlock.MoveLeft();
                myCountDownTime = KEY_DELAY_TIME;
            }

            if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                myMainBlock.StepDropping();
                myCountDownTime = KEY_DELAY_TIME;
            }

            if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                myMainBlock.RotateBlock();
                myCountDownTime = KEY_DELAY_TIME;
            }
        }
    }

    private void PlaythroughInput()
    {
        if (Input.GetKeyDown(KeyCode.RightArrow))
            BlockManeuver(BlockManeuverCommand.MOVE_RIGHT);

        if (Input.GetKeyDown(KeyCode.LeftArrow))
            BlockManeuver(BlockManeuverCommand.MOVE_LEFT);

        if (Input.GetKeyDown(KeyCode.DownArrow))
            BlockManeuver(BlockManeuverCommand.STEP_DROP);

        if (Input.GetKeyDown(KeyCode.UpArrow))
            BlockManeuver(BlockManeuverCommand.ROTATE);

        if (Input.GetKeyDown(KeyCode.Backspace) || Input.GetKeyDown(KeyCode.Delete))
        {
            PushNewBlock(GenerateFormRandomly());
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // In this path Escape pauses instead of quitting, and Space hands locking to
            // CheckPhase through the CHECK phase.
            myCurrentPhase = PlaythroughPhases.PAUSE;
        }

        if (Input.GetKeyDown(KeyCode.Space))
        {
            myCurrentPhase = PlaythroughPhases.CHECK;
        }
    }

    private void BlockManeuver(BlockManeuverCommand aCommand)
    {
        // INSTANT_DROP has no case and falls to default, yet the delay below is still reset. There
        // is no null check, so myMainBlock must exist.
        switch (aCommand)
        {
            case BlockManeuverCommand.MOVE_RIGHT:
                myMainBlock.MoveRight();
                break;
            case BlockManeuverCommand.MOVE_LEFT:
                myMainBlock.MoveLeft();
                break;
            case BlockManeuverCommand.ROTATE:
                myMainBlock.RotateBlock();
                break;
            case BlockManeuverCommand.STEP_DROP:
                myMainBlock.StepDropping();
                break;
            default:
                break;
        }

        myCountDownTime = KEY_DELAY_TIME;
    }

    private bool InputDelay()
    {
        // Returns true at most once per 0.15 s and restarts the delay each time it fires.
        myCountDownTime -= Time.deltaTime;

        if (myCountDownTime < 0 )
        {
            myCountDownTime = KEY_DELAY_TIME;
            return true;
        }

        return false;
    }
}
