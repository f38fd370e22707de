/*
 * Records mask edits as a bounded undo and redo history. Each new edit goes in through Add, which
 * also empties the redo stack. GetUndoItem and GetRedoItem pop the newest item from one stack and
 * push it onto the other, so undo and redo can alternate over the same items. Each stack keeps at
 * most 100 items and drops the oldest first. HistoryItem holds the mask index and operation kind,
 * each subclass adds the data stored for its kind of edit, and HistoryItemEventArgs wraps an item
 * for events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace MaskCreator
{
    public class History
    {
        #region Public

        public void Add(HistoryItem item)
        {
            AddUndoItem(item);
            // A new edit makes the undone items unreachable, so the redo stack is emptied after
            // the item is stored.
            RedoItems.Clear();
        }

        public HistoryItem GetUndoItem()
        {
            // Stays null when the undo stack is empty, so callers get null rather than an
            // exception.
            HistoryItem item = null;

            if (UndoItems.Count > 0)
            {
                int index = UndoItems.Count - 1;
                item = UndoItems[index];
                UndoItems.RemoveAt(index);

                // The popped item moves to the redo stack so that the next GetRedoItem returns
                // this same item.
                AddRedoItem(item);
            }

            return item;
        }

        public HistoryItem GetRedoItem()
        {
            HistoryItem item = null;

            if (RedoItems.Count > 0)
            {
                int index = RedoItems.Count - 1;
                item = RedoItems[index];
                RedoItems.RemoveAt(index);

                // The redone item goes back onto the undo stack, matching what GetUndoItem does in
                // reverse.
                AddUndoItem(item);
            }

            return item;
        }

        #endregion

        #region Private

        private void AddUndoItem(HistoryItem item)
        {
            // Capacity starts at 100, and this loop runs before the Add, so the list never grows
            // and at most 100 items are kept. With 100 items, index 0 is removed and the new item
            // becomes index 99.
            while (UndoItems.Count >= UndoItems.Capacity)
            {
                UndoItems.RemoveAt(0);
            }

            UndoItems.Add(item);
        }

        private void AddRedoItem(HistoryItem item)
        {
            while (RedoItems.Count >= RedoItems.Capacity)
            {
                RedoItems.RemoveAt(0);
            }

            RedoItems.Add(item);
        }

        #endregion

        #region Field

        /// <summary>
        /// Both lists act as stacks, with the newest item at the end.
        /// </summary>
        private List<HistoryItem> UndoItems = new List<HistoryItem>(100);
        private List<HistoryItem> RedoItems = new List<HistoryItem>(100);

        #endregion

        #region Property
        public bool IsUndoItemsExist
        {
            get { return UndoItems.Count > 0; }
        }

        public bool IsRedoItemsExist
        {
            get { return RedoItems.Count > 0; }
        }
        #endregion
    }

    public class HistoryItem
    {
        #region Public

        public HistoryItem(int maskIndex, Operation operation)
        {
            Operation = operation;
            MaskIndex = maskIndex;
        }

        #endregion

        #region Properties

        public Operation Operation { get; private set; }
        public int MaskIndex { get; private set; }

        #endregion
    }

    public class NewHistoryItem : HistoryItem
    {
        #region Public

        /// <summary>
        /// Holds the whole point array of the new mask.
        /// </summary>
        public NewHistoryItem(int maskIndex, VectorPoint[] points) : base(maskIndex, Operation.New)
        {
            VectorPoints = points;
        }

        public VectorPoint[] VectorPoints { get; private set; }

        #endregion
    }

    public class InsertHistoryItem : HistoryItem
    {
        #region Public

        /// <summary>
        /// Index is where the single point was inserted.
        /// </summary>
        public InsertHistoryItem(int maskIndex, int index, VectorPoint point) : base(maskIndex, Operation.Insert)
        {
            Index = index;
            VectorPoint = point;
        }

        public int Index { get; private set; }
        public VectorPoint VectorPoint { get; private set; }

        #endregion
    }

    public class MoveHistoryItem : HistoryItem
    {
        #region Public

        public MoveHistoryItem(int maskIndex, Point location, VectorPoint[] points)
            : base(maskIndex, Operation.Move)
        {
            Location = location;
            VectorPoints = points;
        }

        public Point Location { get; private set; }
        public VectorPoint[] VectorPoints { get; private set; }

        #endregion
    }

    public class RemoveHistoryItem : HistoryItem
    {
        #region Public

        /// <summary>
        /// Indices and VectorPoints hold the removed positions and points, side by side.
        /// </summary>
        public RemoveHistoryItem(int maskIndex, int[] indices, VectorPoint[] points)
            : base(maskIndex, Operation.Remove)
        {
            Indices = indices;
            VectorPoints = points;
        }

        public int[] Indices { get; private set; }
        public VectorPoint[] VectorPoints { get; private set; }

        #endregion
    }

    public class FlipHistoryItem : HistoryItem
    {
        #region Public

        /// <summary>
        /// Only the mask index and the Flip operation are stored.
        /// </summary>
        public FlipHistoryItem(int maskIndex) : base(maskIndex, Operation.Flip)
        {
        }

        #endregion
    }

    public class HistoryItemEventArgs : EventArgs
    {
        #region Public

        public HistoryItemEventArgs(HistoryItem item)
        {
            Item = item;
        }

        public HistoryItem Item { get; private set; }

        #endregion
    }
}
