using UnityEngine;

namespace Assets.Scripts.BackEnd.Tools
{
    /// <summary>
    /// Store additional function 
    /// </summary>
    public class Misc
    {
        /// <summary>
        /// Swap items' position in a list
        /// </summary>
        /// <typeparam name="T"> Datatype use in this function </typeparam>
        /// <param name="a"> the entry point for swap </param>
        /// <param name="b"> the ending point for swap </param>
        public static void Swap<T>(ref T a, ref T b)
        {
            T tmp = a;
            a = b;
            b = tmp;
        }
    }
}
