using System;
using System.Collections.Generic;
using Assets.Scripts.BackEnd.Blocks;
using Assets.Scripts.BackEnd.Managers;
using Xunit;

/// <summary>
/// The math task: its formula, the runs of digits that meet its goal, and a placed block's score.
/// </summary>
public class TaskTests
{
    [Fact]
    public void RunsOfDigitsReadLeftToRightThroughTheOperatorsMeetTheGoal()
    {
        Play.Build("game");
        TaskManager Task = TaskManager.Instance;
        Assert.Equal(5, Task.CurrentGoalValue);
        Task.ChangeOperatorAt(0, OperatorType.SUBTRACT);
        Task.ChangeOperatorAt(1, OperatorType.MULTIPLICATION);
        Task.RemoveOperator();
        Task.RemoveOperator();
        Assert.Equal("_ - _ * _ ", Task.CurrentDisplayTask);
        Assert.Equal(3, Task.TaskLenght);

        // (3 - 2) * 5 and (4 - 3) * 5, with no precedence for the *.
        Assert.Equal(2, Task.GetScoreFor(new List<int> { 3, 2, 5, 4, 3, 5 }));
        Assert.Equal(0, Task.GetScoreFor(new List<int> { 1, 2, 3, 5 }));
        Assert.Equal(0, Task.GetScoreFor(new List<int> { 3, 2 }));

        // A zero digit under division fails the run instead of throwing.
        Task.ChangeOperatorAt(1, OperatorType.DIVISION);
        Assert.Equal(1, Task.GetScoreFor(new List<int> { 6, 1, 0, 9, 4, 1 }));
    }

    [Fact]
    public void APlacedBlockScoresWithItsRowAndColumnNeighbours()
    {
        Play.Start("game");
        // A T block one row down: 2 1 3 on row 7, and 4 above the 1 in the top row.
        MainBlock Block = Play.Bring(Form.T);
        Play.Lines("down", "space");
        Assert.False(Play.Find<GridTable>().IsScoring(Block));

        // With "_ + _", the 1 and the 4 above it make 5: the top row is the column window's last.
        for (int Operator = 0; Operator < 3; ++Operator)
            TaskManager.Instance.RemoveOperator();
        Assert.True(Play.Find<GridTable>().IsScoring(Block));
    }
}
