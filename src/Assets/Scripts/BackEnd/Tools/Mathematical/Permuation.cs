using System.Collections.Generic;
using System.Linq;

namespace Assets.Scripts.BackEnd.Tools.Mathematical
{
    /// <summary>
    /// Provide a collection of permutation for the operator list
    /// </summary>
    public class Permuation<T>
    {
        /// <summary>
        /// Swaps in place, recurses, then swaps back so the array returns to its input order; n
        /// items give n! lists.
        /// </summary>
        public static List<List<T>> DoPermute(T[] nums, int start, int end, List<List<T>> initList)
        {
            if (start == end)
            {
                initList.Add(nums.ToList());
            }
            else
            {
                for (int i = start; i <= end; i++)
                {
                    Misc.Swap(ref nums[start], ref nums[i]);
                    DoPermute(nums, start + 1, end, initList);
                    Misc.Swap(ref nums[start], ref nums[i]);
                }
            }
            return initList;
        }

        public static List<List<T>> Permute(T[] nums)
        {
            List<List<T>> ResultList = new List<List<T>>();
            // An empty array passes end = -1, so start never equals end and the result is empty.
            return DoPermute(nums, 0, nums.Length - 1, ResultList);
        }

        /// <summary>
        /// Return a set of permutation without getting the duplicate ones
        /// </summary>
        /// <param name="nums"></param>
        /// <returns></returns>
        public static List<List<T>> PermuteWithoutDuplicateSets(T[] nums)
        {            
            // Needed when items repeat: 3 items with two equal give 6 lists but 3 distinct ones.
            return Permute(nums).Distinct(new ListEqualityComparer<T>()).ToList();
        }
    }
}
