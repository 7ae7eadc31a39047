/*
 * Filters and projects a sequence in one lazy pass: each item that passes the where test is mapped
 * through select, and nothing runs until the result is enumerated.
 */
using System;
using System.Collections.Generic;

namespace Infragistics.Controls.Charts
{
    internal static class EnumerableExtensions
    {
        public static IEnumerable<TResult> SelectWhere<TSource, TResult>(this IEnumerable<TSource> source, Func<TSource, TResult> select, Func<TSource, bool> where)
        {
            foreach (TSource item in source)
            {
                if (where(item))
                    yield return select(item);
            }
        }
    }
}
