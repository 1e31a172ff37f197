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
            // Both values are read before writing, so passing the same variable twice leaves it
            // unchanged.
            T tmp = a;
            T tmp2 = b;
            b = tmp;
            a = tmp2;
        }
    }
}
