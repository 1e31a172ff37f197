using System.Collections.Generic;
using System;
using UnityEngine;

namespace Assets.Scripts.BackEnd.Managers
{
    public class TaskManager
    {
        private static TaskManager myInstance;

        public static TaskManager Instance
        {
            get
            {
                if (myInstance == null)
                    myInstance = new TaskManager();
                return myInstance;
            }
        }

        public int TaskLenght {
            get {
                // A formula with n operators needs n + 1 digits.
                return myOperators.Count + 1;
            }
        }

        public int OperatorCount
        {
            get {
                return myOperators.Count;
            }
        }

        public int CurrentGoalValue { get; private set; }

        public int NextGoalValue { get; private set; }
        
        public string CurrentDisplayTask { get; private set; }

        public string PreviewDisplayTask { get; private set; }

        private List<int> myDigits = new List<int>();

        private readonly List<OperatorType> myOperators = new List<OperatorType>();

        /// <summary>
        /// The constructor starts with four additions and a goal of 5.
        /// </summary>
        public TaskManager()
        {
            TestingGoal();
        }
        
        /// <summary>
        /// To test the task
        /// </summary>
        public void TestingGoal() {
            CurrentGoalValue = 5;
            myOperators.Add(OperatorType.ADDITION);
            myOperators.Add(OperatorType.ADDITION);
            myOperators.Add(OperatorType.ADDITION);
            myOperators.Add(OperatorType.ADDITION);
        }

        public void SetStartGoal() {
            // The upper bound is exclusive for ints, so goals range from 1 to 19.
            CurrentGoalValue = UnityEngine.Random.Range(1, 20);
            NextGoalValue = UnityEngine.Random.Range(1, 20);
        }

        public void SetNewGoal() {
            CurrentGoalValue = NextGoalValue;
            NextGoalValue = UnityEngine.Random.Range(1, 20);
        }

        /// <summary>
        /// Assign a list of digits to be scored
        /// </summary>
        /// <param name="someDigit"></param>
        /// <returns> how many runs of TaskLenght digits in the list meet the goal </returns>
        public int GetScoreFor(List<int> someDigit) { 
            int Score = 0;
            for (int Index = 0; Index + OperatorCount < someDigit.Count; ++Index) {
                // Each run of TaskLenght digits is read from its first digit on.
                myDigits = someDigit.GetRange(Index, TaskLenght);
                if (TaskCompleted(0, myDigits[0]))
                    ++Score;
            }
            return Score;
        }

        /// <summary>
        /// Run the list of operator from left to right as the game's mechanic indicate
        /// </summary>
        /// <param name="aCurOprIndex"> Take the list operator item in this index </param>
        /// <param name="aCurResult"> the previous value after the last calculation </param>
        /// <returns></returns>
        public bool TaskCompleted(int aCurOprIndex, int aCurResult) {
            // Operators run left to right with no precedence; digit i + 1 is the right operand of
            // operator i.
            if (aCurOprIndex == myOperators.Count)
                return aCurResult == CurrentGoalValue;

            // Division by a zero digit fails the task instead of throwing.
            if (myOperators[aCurOprIndex] == OperatorType.DIVISION && myDigits[aCurOprIndex + 1] == 0)
                return false;

            int NewResult = Calculation(myOperators[aCurOprIndex], myDigits[aCurOprIndex + 1], aCurResult);

            return TaskCompleted(aCurOprIndex + 1, NewResult);
        }

        /// <summary>
        /// Add an operator to the back of the list
        /// </summary>
        /// <param name="aNewOperator"></param>
        public void IncreaseOperator(OperatorType aNewOperator) {
            myOperators.Add(aNewOperator);            

            CurrentDisplayTask = TaskFormulaToString();
        }

        /// <summary>
        /// Re-assign the operator type
        /// </summary>
        /// <param name="changeOprIndex">index of which operator to change</param>
        /// <param name="switchOperator">the operator type to set the index operator to</param>
        public void ChangeOperatorAt(int changeOprIndex, OperatorType switchOperator) {
            myOperators[changeOprIndex] = switchOperator;
            CurrentDisplayTask = TaskFormulaToString();
        }

        public void RemoveOperator() {
            // Keeps at least one operator in the list.
            if (myOperators.Count == 1)
                return;
            myOperators.RemoveAt(myOperators.Count - 1);
            CurrentDisplayTask = TaskFormulaToString();
        }

        public void RemoveOperator(int aRemoveOperatorIndex)
        {
            myOperators.RemoveAt(aRemoveOperatorIndex);
            CurrentDisplayTask = TaskFormulaToString();
        }

        /// <summary>
        /// Calculate the total from the list of operator 
        /// </summary>
        /// <param name="aCurOprIndex"> Take the list operator item in this index </param>
        /// <param name="aCurResult"> the previous value after the last calculation </param>
        /// <returns></returns>
        private int Outcome(int aCurOprIndex, int aCurResult)
        {
            if (aCurOprIndex == myOperators.Count)
                return aCurResult;

            if (myOperators[aCurOprIndex] == OperatorType.DIVISION && myDigits[aCurOprIndex + 1] == 0)
                return -9999999;

            return Outcome(aCurOprIndex + 1, Calculation(myOperators[aCurOprIndex], myDigits[aCurOprIndex + 1], aCurResult));
        }

        /// <summary>
        /// To display the list operator, which will be called by the UI to update the display task
        /// </summary>
        /// <returns></returns>
        private string TaskFormulaToString() {
            // Each blank stands for a digit: one more blank than operators, as in "_ + _ ".
            string TempText = "_ ";
            foreach (OperatorType Operator in myOperators) {
                if (Operator == OperatorType.DIVISION)
                    TempText += "/ _ ";
                else if (Operator == OperatorType.MULTIPLICATION)
                    TempText += "* _ ";
                else if (Operator == OperatorType.SUBTRACT)
                    TempText += "- _ ";
                else TempText += "+ _ ";            
            }
            return TempText;
        }

        /// <summary>
        /// Execute the operator agains the current value and return the result
        /// </summary>
        /// <param name="anUseOperator"></param>
        /// <param name="aDigitValue"></param>
        /// <param name="aCurrentTotalValue"></param>
        /// <returns></returns>
        private int Calculation(OperatorType anUseOperator, int aDigitValue, int aCurrentTotalValue) {
            if (anUseOperator == OperatorType.DIVISION)
                return aCurrentTotalValue / aDigitValue;
            if (anUseOperator == OperatorType.MULTIPLICATION)
                return aCurrentTotalValue * aDigitValue;
            if (anUseOperator == OperatorType.SUBTRACT)
                return aCurrentTotalValue - aDigitValue;
            return aCurrentTotalValue + aDigitValue; // OperatorType.ADDITION
        }
    }
}
