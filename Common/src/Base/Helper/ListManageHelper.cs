using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Base.Helper
{
    public static class ListManageHelper<T>
    {
        /// <summary>
        /// The items of the list for which mustDelete is false; the list itself is not changed.
        /// </summary>
        public static IEnumerable<T> DeleteDataFromList(IEnumerable<T> list, Func<T, bool> mustDelete)
        {
            return list.Where(item => !mustDelete(item)).ToList();
        }
    }
}
