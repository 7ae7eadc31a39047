/*
 * Keeps the top, left, bottom and right edges of diagram items in four ascending lists of doubles,
 * each paired with a list of BoundIndexes at the same positions, so an edge value can be found by
 * binary search and traced back to its item. Each BoundIndexes records its item's position in all
 * four lists. The helpers that move or remove a single entry shift the stored positions of its
 * neighbours so those positions stay matched. Batch insertion and removal skip that per-entry
 * shifting and instead renumber every list once at the end through UpdateValueIndexes. Range
 * queries turn two coordinates into a span of positions in one edge list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Infragistics.Controls.Charts.VisualData;

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// Links a diagram item to the positions of its four edge values in the manager's sorted lists;
    /// each field has to equal the item's index in the matching list for removals and moves to hit
    /// the right entry.
    /// </summary>
    internal class BoundIndexes
    {
        public BoundIndexes( DiagramItem diagramItem )
        {
            // -1 means the item has no position yet; real positions are assigned once the item is
            // inserted and the lists are renumbered.
            Bottom = Right = Left = Top = -1;
            DiagramItem = diagramItem;
        }

        public DiagramItem  DiagramItem { get; set; }             
        int _top; 
        public int Top 
        { 
            get
            {
                return _top;
            }
            set
            {
                _top = value;
            }
        }
        public int Left { get; set; }
        public int Bottom { get; set; }
        public int Right { get; set; }
    }  

    internal class BoundsManager
    {
        #region Members

        /// <summary>
        /// Ascending edge coordinates, kept sorted by inserting at the binary-search position.
        /// </summary>
        ArrayList _topValues;
        ArrayList _leftValues;
        ArrayList _bottomValues;
        ArrayList _rightValues;

        /// <summary>
        /// Parallel to the value lists: entry i is the item whose edge value sits at position i of
        /// the list for the same edge.
        /// </summary>
        List<BoundIndexes> _topValuesIndexes;
        List<BoundIndexes> _leftValuesIndexes;
        List<BoundIndexes> _bottomValuesIndexes;
        List<BoundIndexes> _rightValuesIndexes;

        #endregion //Members

        #region Constructor

        public BoundsManager()
        {
            _topValues = new ArrayList();
            _leftValues = new ArrayList();
            _bottomValues = new ArrayList();
            _rightValues = new ArrayList();

            _topValuesIndexes = new List<BoundIndexes>();
            _leftValuesIndexes = new List<BoundIndexes>();
            _bottomValuesIndexes = new List<BoundIndexes>();
            _rightValuesIndexes = new List<BoundIndexes>();
        }

        #endregion //Constructor

        #region Methods

        /// <summary>
        /// Maps two coordinates to insertion points in one edge list and returns them lowest first.
        /// hide is set when the second point lies before the first for Left or Top, or at or after
        /// it for Right or Bottom. Example: left values [0, 20, 40, 60] with value1 = 10 and value2
        /// = 50 give points 1 and 3, so (1, 3) with hide false; swapping the two values gives (1,
        /// 3) with hide true.
        /// </summary>
        public Tuple<int, int> GetIdexesInRange(double value1, double value2, EdgeType edgeType, out bool hide)
        {
            int index1 = FindBoundIndex(value1, edgeType);
            int index2 = FindBoundIndex(value2, edgeType);

            int minIndex, maxIndex;

            if (index2 >= index1)
            {
                minIndex = index1;
                maxIndex = index2;
            }
            else
            {
                minIndex = index2;
                maxIndex = index1;
            }

            hide = (index2 < index1 && (edgeType == EdgeType.Left || edgeType == EdgeType.Top)) || (index2 >= index1 && (edgeType == EdgeType.Right || edgeType == EdgeType.Bottom));

            return new Tuple<int, int>(minIndex, maxIndex);
        }

        /// <summary>
        /// Returns the manager's own list for the edge, so changes made through it change the
        /// manager; an edge outside the four cases yields null.
        /// </summary>
        public ArrayList GetValues(EdgeType edgeType)
        {
            ArrayList values = null;

            switch (edgeType)
            {
                case EdgeType.Top:
                    values = _topValues;
                    break;
                case EdgeType.Left:
                    values = _leftValues;
                    break;
                case EdgeType.Bottom:
                    values = _bottomValues;
                    break;
                case EdgeType.Right:
                    values = _rightValues;
                    break;
            }

            return values;
        }

        /// <summary>
        /// Same lookup as GetValues, for the paired item lists.
        /// </summary>
        public List<BoundIndexes> GetValueIndexes(EdgeType edgeType)
        {
            List<BoundIndexes> valuesIndexes = null;

            switch (edgeType)
            {
                case EdgeType.Top:
                    valuesIndexes = _topValuesIndexes;
                    break;
                case EdgeType.Left:
                    valuesIndexes = _leftValuesIndexes;
                    break;
                case EdgeType.Bottom:
                    valuesIndexes = _bottomValuesIndexes;
                    break;
                case EdgeType.Right:
                    valuesIndexes = _rightValuesIndexes;
                    break;
            }

            return valuesIndexes;
        }

        /// <summary>
        /// Returns the position of value if present, or else the position that keeps the list
        /// sorted. BinarySearch returns the bitwise complement of that position for a missing
        /// value, and ~ turns it back. Example: in [10, 20, 30] the value 25 gives ~2 = -3, turned
        /// back into 2. With equal values in the list, any matching position may come back. The
        /// list has to be sorted and hold only doubles.
        /// </summary>
        public int FindBoundIndex(double value, EdgeType edgeType)
        {
            ArrayList values = GetValues(edgeType);
            int foundIndex = values.BinarySearch(value);

            if (foundIndex < 0)
            {
                foundIndex = ~foundIndex;
            }

            return foundIndex;
        }

        /// <summary>
        /// Inserts an entry at index as a move from one past the end, so DecreaseBoundsIndex raises
        /// by one the stored positions of the entries from index on.
        /// </summary>
        private void AddIndex(int index, BoundIndexes boundIndexes, EdgeType edgeType)
        {
            List<BoundIndexes> valuesIndexes = GetValueIndexes(edgeType);
            DecreaseBoundsIndex(index, valuesIndexes.Count, boundIndexes, edgeType);
        }

        /// <summary>
        /// Treats removal as a move from index to the end of the list; the entry then sits last,
        /// and the caller has to drop it, as RemoveBoundsIndex does.
        /// </summary>
        private void RemoveIndex(int index, BoundIndexes boundIndexes, EdgeType edgeType)
        {
            List<BoundIndexes> valuesIndexes = GetValueIndexes(edgeType);
            IncreaseBoundsIndex(valuesIndexes.Count, index, boundIndexes, edgeType);
        }

        /// <summary>
        /// Moves an entry back from oldIndex to newIndex. The entries in between shift one place
        /// later, so their stored positions go up by one, and the moved entry takes newIndex.
        /// Example: moving D in [A, B, C, D] from 3 to 1 raises B and C to 2 and 3 and gives [A, D,
        /// B, C]. When oldIndex equals the count there is nothing to remove, so the call acts as a
        /// plain insert.
        /// </summary>
        private void DecreaseBoundsIndex(int newIndex, int oldIndex, BoundIndexes boundIndexes, EdgeType edgeType)
        {
            if (oldIndex < newIndex)
            {
                throw new InvalidOperationException("Cannot move index forward: The new index is greater than the old one.");
            }

            List<BoundIndexes> valuesIndexes = GetValueIndexes(edgeType);

            switch (edgeType)
            {
                case EdgeType.Top:
                    for (int i = newIndex; i < oldIndex; i++)
                    {
                        valuesIndexes[i].Top++;
                    }
                    boundIndexes.Top = newIndex;
                    break;
                case EdgeType.Left:
                    for (int i = newIndex; i < oldIndex; i++)
                    {
                        valuesIndexes[i].Left++;
                    }
                    boundIndexes.Left = newIndex;
                    break;
                case EdgeType.Bottom:
                    for (int i = newIndex; i < oldIndex; i++)
                    {
                        valuesIndexes[i].Bottom++;
                    }
                    boundIndexes.Bottom = newIndex;
                    break;
                case EdgeType.Right:
                    for (int i = newIndex; i < oldIndex; i++)
                    {
                        valuesIndexes[i].Right++;
                    }
                    boundIndexes.Right = newIndex;
                    break;
            }

            if (oldIndex < valuesIndexes.Count)
                valuesIndexes.RemoveAt(oldIndex);

            valuesIndexes.Insert(newIndex, boundIndexes);
        }

        /// <summary>
        /// Moves an entry forward, with newIndex an insertion point counted while the entry is
        /// still in place, so the entry ends at newIndex - 1. The entry is inserted first and its
        /// field set to newIndex. Then each entry from oldIndex to newIndex - 1 is lowered by one;
        /// when the entry passed is the one at oldIndex, it drops as well. Last, the old slot is
        /// removed. Example: moving A in [A, B, C, D] to 3 gives [B, C, A, D] at positions 0, 1, 2.
        /// </summary>
        private void IncreaseBoundsIndex(int newIndex, int oldIndex, BoundIndexes boundIndexes, EdgeType edgeType)
        {
            if (oldIndex == newIndex)
            {
                throw new InvalidOperationException("Cannot increase the index: The new index is the same as the old one.");
            }

            if (oldIndex > newIndex)
            {
                throw new InvalidOperationException("Cannot decrease the index: The old index is greater than the new one.");
            }

            List<BoundIndexes> valuesIndexes = GetValueIndexes(edgeType);

            if (newIndex <= valuesIndexes.Count)
            {
                valuesIndexes.Insert(newIndex, boundIndexes);
            }

            switch (edgeType)
            {
                case EdgeType.Top:
                    boundIndexes.Top = newIndex;
                    for (int i = oldIndex; i < newIndex; i++)
                    {
                        valuesIndexes[i].Top--;
                    }
                    break;
                case EdgeType.Left:
                    boundIndexes.Left = newIndex;
                    for (int i = oldIndex; i < newIndex; i++)
                    {
                        valuesIndexes[i].Left--;
                    }
                    break;
                case EdgeType.Bottom:
                    boundIndexes.Bottom = newIndex;
                    for (int i = oldIndex; i < newIndex; i++)
                    {
                        valuesIndexes[i].Bottom--;
                    }
                    break;
                case EdgeType.Right:
                    boundIndexes.Right = newIndex;
                    for (int i = oldIndex; i < newIndex; i++)
                    {
                        valuesIndexes[i].Right--;
                    }
                    break;
            }

            valuesIndexes.RemoveAt(oldIndex);
        }

        /// <summary>
        /// Inserts value at its sorted position and the item at the same position of the paired
        /// list, then returns that position. Stored positions, including this item's, are not
        /// updated here; InsertBoundsIndexesRange renumbers them afterwards.
        /// </summary>
        public int AddBoundsValue(double value, EdgeType edgeType, BoundIndexes boundIndexes)
        {
            ArrayList values = GetValues(edgeType);

            int insertIndex = FindBoundIndex(value, edgeType);
            values.Insert(insertIndex, value);

            AddIndexEx(insertIndex, boundIndexes, edgeType);

            return insertIndex;
        }

        /// <summary>
        /// Plain insert into the paired list, with no renumbering.
        /// </summary>
        public void AddIndexEx(int insertIndex, BoundIndexes boundIndexes, EdgeType edgeType)
        {
            List<BoundIndexes> valuesIndexes = GetValueIndexes(edgeType);
            valuesIndexes.Insert(insertIndex, boundIndexes);
        }

        /// <summary>
        /// Removes the value and then the item. IncreaseBoundsIndex moves the item to the end and
        /// lowers by one the stored positions of the entries after it, and the last RemoveAt drops
        /// it. Example: removing B from [A, B, C] leaves [A, C] with C at 1.
        /// </summary>
        public void RemoveBoundsIndex(int indexToRemove, BoundIndexes boundIndexes, EdgeType edgeType)
        {
            ArrayList values = GetValues(edgeType);

            values.RemoveAt(indexToRemove);
            List<BoundIndexes> valuesIndexes = GetValueIndexes(edgeType);

            IncreaseBoundsIndex(valuesIndexes.Count, indexToRemove, boundIndexes, edgeType);
            valuesIndexes.RemoveAt(valuesIndexes.Count - 1);
        }

        /// <summary>
        /// Stored positions have to be current on entry, since they choose what each edge list
        /// removes. Removal leaves the positions of later entries stale, so all four lists are
        /// renumbered once at the end. An empty list returns at once.
        /// </summary>
        public void RemoveBoundsIndexesRange(IList<BoundIndexes> boundIndexesItems)
        {
            if (boundIndexesItems.Count == 0)
            {
                return;
            }

            IList<int> orderedIndexes = boundIndexesItems.Select(bi => bi.Top).OrderBy(i => i).ToList();
            RemoveBoundsIndexesRange(orderedIndexes, EdgeType.Top);

            orderedIndexes = boundIndexesItems.Select(bi => bi.Left).OrderBy(i => i).ToList();
            RemoveBoundsIndexesRange(orderedIndexes, EdgeType.Left);

            orderedIndexes = boundIndexesItems.Select(bi => bi.Bottom).OrderBy(i => i).ToList();
            RemoveBoundsIndexesRange(orderedIndexes, EdgeType.Bottom);

            orderedIndexes = boundIndexesItems.Select(bi => bi.Right).OrderBy(i => i).ToList();
            RemoveBoundsIndexesRange(orderedIndexes, EdgeType.Right);

            UpdateValueIndexes();
        }

        private void RemoveBoundsIndexesRange(IList<int> orderedIndexes, EdgeType edgeType)
        {
            ArrayList values = GetValues(edgeType);
            List<BoundIndexes> valuesIndexes = GetValueIndexes(edgeType);

            // Removing from the highest position down keeps the lower positions still pending
            // valid. For positions 1 and 4, removing 1 first would move the entry meant by 4 to 3.
            for (int i = orderedIndexes.Count - 1; i >= 0; i--)
            {
                int index = orderedIndexes[i];

                values.RemoveAt(index);
                valuesIndexes.RemoveAt(index);
            }
        }

        /// <summary>
        /// Inserts the four edges of each item's Bounds, read from its DiagramItem, then renumbers
        /// all lists once, because AddBoundsValue leaves stored positions stale.
        /// </summary>
        public void InsertBoundsIndexesRange(IList<BoundIndexes> boundIndexesItems)
        {
            if (boundIndexesItems.Count == 0)
            {
                return;
            }

            foreach (BoundIndexes boundIndexes in boundIndexesItems)
            {
                Rect itemBounds = boundIndexes.DiagramItem.Bounds;
                AddBoundsValue(itemBounds.Top, EdgeType.Top, boundIndexes);
                AddBoundsValue(itemBounds.Left, EdgeType.Left, boundIndexes);
                AddBoundsValue(itemBounds.Bottom, EdgeType.Bottom, boundIndexes);
                AddBoundsValue(itemBounds.Right, EdgeType.Right, boundIndexes);
            }

            UpdateValueIndexes();
        }

        /// <summary>
        /// Sets each entry's field for the list's edge to its position, restoring the position
        /// invariant after batch changes.
        /// </summary>
        private void UpdateValueIndexes()
        {
            for (int i = 0; i < _bottomValuesIndexes.Count; i++)
            {
                _bottomValuesIndexes[i].Bottom = i;
            }

            for (int i = 0; i < _leftValuesIndexes.Count; i++)
            {
                _leftValuesIndexes[i].Left = i;
            }

            for (int i = 0; i < _rightValuesIndexes.Count; i++)
            {
                _rightValuesIndexes[i].Right = i;
            }

            for (int i = 0; i < _topValuesIndexes.Count; i++)
            {
                _topValuesIndexes[i].Top = i;
            }
        }

        // Returns the new index to use.
        public int UpdateBoundsValue(int currentIndex, double newValue, EdgeType edgeType)
        {
            // newIndex is the insertion point for newValue while the old value is still in the
            // list.
            int newIndex = FindBoundIndex(newValue, edgeType);

            ArrayList values = GetValues(edgeType);
            if (newIndex != currentIndex)
            {
                // An insertion point right after the current slot means the new value is above the
                // old one but not above the next, so overwriting keeps the order.
                if (currentIndex == newIndex - 1)
                {//We can edit the existing index by editing it as it neighbors to the current index position
                    values[currentIndex] = newValue;
                    return currentIndex;
                }

                // We remove and insert because we do not want to invalidate the references to the actual indexes.
                List<BoundIndexes> valuesIndexes = GetValueIndexes(edgeType);

                values.RemoveAt(currentIndex);

                // Removing the old slot shifts later positions down by one, so a forward move ends
                // one place before the insertion point. Example: in [10, 20, 30, 40], changing the
                // 10 at 0 to 35 gives point 3; after the removal the value goes in at 2, giving
                // [20, 30, 35, 40].
                if (newIndex > currentIndex)
                {
                    IncreaseBoundsIndex(newIndex, currentIndex, valuesIndexes[currentIndex], edgeType);
                    newIndex--;
                }
                else
                {
                    // A backward move keeps the insertion point, because positions before the old
                    // slot do not shift. Example: changing the 40 at 3 to 15 gives [10, 15, 20,
                    // 30], with the value at 1.
                    DecreaseBoundsIndex(newIndex, currentIndex, valuesIndexes[currentIndex], edgeType);
                }

                values.Insert(newIndex, newValue);
            }
            else
            {
                // The insertion point is the current slot, so the new value still fits between its
                // neighbours.
                values[currentIndex] = newValue;
            }

            return newIndex;
        }

        #endregion //Methods

        /// <summary>
        /// The value lists are assigned by reference, and the paired lists are wrapped for export.
        /// </summary>
        public DiagramBoundsManagerVisualData ExportVisualData()
        {
            return new DiagramBoundsManagerVisualData()
            {
                TopValues = this._topValues,
                LeftValues = this._leftValues,
                RightValues = this._rightValues,
                BottomValues = this._bottomValues,
                TopIndexes = new DiagramBoundsIndexesListVisualData(this._topValuesIndexes),
                LeftIndexes = new DiagramBoundsIndexesListVisualData(this._leftValuesIndexes),
                RightIndexes = new DiagramBoundsIndexesListVisualData(this._rightValuesIndexes),
                BottomIndexes = new DiagramBoundsIndexesListVisualData(this._bottomValuesIndexes)
            };
        }
    }
}
