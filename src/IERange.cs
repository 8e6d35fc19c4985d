/*
 * Lets an Excel Range, or any object that dynamic foreach can walk, be enumerated as a typed
 * IEnumerable<T>. The constructor only stores the object, so nothing is read until enumeration
 * starts, and each element is converted to T at run time.
 */
using ExcelDna.Integration;
using System.Collections.Generic;
using System.Collections;


namespace ExcelPlus
{
    /// <summary>
    /// Rangeを一次元foreachで回す拡張メソッド用クラス
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class IERange<T> : IEnumerable<T>
    {
        private dynamic _range;

        /// <summary>
        /// IEnumerableの初期化
        /// </summary>
        /// <param name="range">対象のRangeオブジェクト</param>
        public IERange(object range)
        {
            _range = range;
        }

        /// <summary>
        /// IEnumeratorの実装
        /// </summary>
        /// <returns>IEnumerator</returns>
        public IEnumerator<T> GetEnumerator()
        {
            foreach (dynamic s in _range)
            {
                // The dynamic element is converted to T here at run time, so an element that
                // cannot convert throws during iteration rather than at construction.
                yield return s;
            }
        }

        /// <summary>
        /// IEnumerableの実装
        /// </summary>
        /// <returns>IEnumerator</returns>
        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// IEnumerableの実装
        /// </summary>
        /// <returns>IEnumerator</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
