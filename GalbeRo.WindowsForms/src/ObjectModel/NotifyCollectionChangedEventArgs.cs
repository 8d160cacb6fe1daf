using System;
using System.Collections;
using System.Collections.Generic;

namespace GalbeRo.ObjectModel
{
    /// <summary>
    /// Collection changed event argss
    /// </summary>
    public class NotifyCollectionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Collection changed action
        /// </summary>
        private NotifyCollectionChangedAction action;

        /// <summary>
        /// Changed items
        /// </summary>
        private IList newItems;

        /// <summary>
        /// NewStartingIndex property
        /// </summary>
        private int newStartingIndex;

        /// <summary>
        /// Inits a new instance of the NotifyCollectionChangedEventArgs
        /// </summary>
        /// <param name="action">The collection changed action</param>
        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action)
        {
            // No items and an index of -1, which suits Reset. OldItems stays null and
            // OldStartingIndex keeps its default of 0.
            Init(action, null, -1);
        }

        /// <summary>
        /// Inits a new instance of the NotifyCollectionChangedEventArgs
        /// </summary>
        /// <param name="action">The collection changed action</param>
        /// <param name="changedItems">The items affected by the change</param>
        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, IList changedItems)
        {
            // An index of -1 marks the position as unknown. Which side receives the items depends
            // on the action (see Init).
            Init(action, changedItems, -1);
        }

        /// <summary>
        /// Inits a new instance of the NotifyCollectionChangedEventArgs
        /// </summary>
        /// <param name="action">The collection changed action</param>
        /// <param name="changedItem">The item affected by the change</param>
        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, object changedItem)
        {
            // The single item is wrapped in a one-element array. A null item therefore still gives
            // a list of length one, not a null list.
            Init(action, new object[] { changedItem }, -1);
        }

        /// <summary>
        /// Inits a new instance of the NotifyCollectionChangedEventArgs
        /// </summary>
        /// <param name="action">The collection changed action</param>
        /// <param name="newItems">The new items affected by the change</param>
        /// <param name="oldItems">The old items affected by the change</param>
        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, IList newItems, IList oldItems)
        {
            // Both indexes are -1, so the positions of the new and old items are unknown.
            InitMoveOrReplace(action, newItems, oldItems, -1, -1);
        }

        /// <summary>
        /// Inits a new instance of the NotifyCollectionChangedEventArgs
        /// </summary>
        /// <param name="action">The collection changed action</param>
        /// <param name="changedItems">The items affected by the change</param>
        /// <param name="startingIndex">The index where the change occured</param>
        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, IList changedItems, int startingIndex)
        {
            Init(action, changedItems, startingIndex);
        }

        /// <summary>
        /// Inits a new instance of the NotifyCollectionChangedEventArgs
        /// </summary>
        /// <param name="action">The collection changed action</param>
        /// <param name="changedItem">The item affected by the change</param>
        /// <param name="index">The index where the change occured</param>
        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, object changedItem, int index)
        {
            // The item is wrapped the same way as in the other single-item overloads. The index
            // lands in NewStartingIndex or OldStartingIndex according to the action.
            Init(action, new object[] { changedItem }, index);
        }

        /// <summary>
        /// Inits a new instance of the NotifyCollectionChangedEventArgs
        /// </summary>
        /// <param name="action">The collection changed action</param>
        /// <param name="newItem">The new item affected by the change</param>
        /// <param name="oldItem">The old item affected by the change</param>
        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, object newItem, object oldItem)
        {
            // Each item becomes its own one-element list, and both indexes are -1.
            InitMoveOrReplace(action, new object[] { newItem }, new object[] { oldItem }, -1, -1);
        }

        /// <summary>
        /// Inits a new instance of the NotifyCollectionChangedEventArgs
        /// </summary>
        /// <param name="action">The collection changed action</param>
        /// <param name="newItems">The new items affected by the change</param>
        /// <param name="oldItems">The old items affected by the change</param>
        /// <param name="startingIndex">The index where the change occured</param>
        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, IList newItems, IList oldItems, int startingIndex)
        {
            // One index is used for both sides, as for a replace in place: the new items sit where
            // the old ones were.
            InitMoveOrReplace(action, newItems, oldItems, startingIndex, startingIndex);
        }

        /// <summary>
        /// Inits a new instance of the NotifyCollectionChangedEventArgs
        /// </summary>
        /// <param name="action">The collection changed action</param>
        /// <param name="changedItems">The items affected by the change</param>
        /// <param name="index">The index where the change occured</param>
        /// <param name="oldIndex">The old index where the change occured</param>
        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, IList changedItems, int index, int oldIndex)
        {
            // The same list is stored as both NewItems and OldItems, so both sides report
            // identical items and differ only by index. Moving one item from 4 to 1 gives
            // NewStartingIndex 1 and OldStartingIndex 4.
            InitMoveOrReplace(action, changedItems, changedItems, index, oldIndex);
        }

        /// <summary>
        /// Inits a new instance of the NotifyCollectionChangedEventArgs
        /// </summary>
        /// <param name="action">The collection changed action</param>
        /// <param name="changedItem">The item affected by the change</param>
        /// <param name="index">The index where the change occured</param>
        /// <param name="oldIndex">The old index where the change occured</param>
        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, object changedItem, int index, int oldIndex)
        {
            // One array is shared by both sides, so NewItems and OldItems refer to the same list.
            IList changedItems = new object[] { changedItem };
            InitMoveOrReplace(action, changedItems, changedItems, index, oldIndex);
        }

        /// <summary>
        /// Inits a new instance of the NotifyCollectionChangedEventArgs
        /// </summary>
        /// <param name="action">The collection changed action</param>
        /// <param name="newItem">The new item affected by the change</param>
        /// <param name="oldItem">The old item affected by the change</param>
        /// <param name="index">The index where the change occured</param>
        public NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, object newItem, object oldItem, int index)
        {
            InitMoveOrReplace(action, new object[] { newItem }, new object[] { oldItem }, index, index);
        }

        /// <summary>
        /// Inits the eventargs
        /// </summary>
        /// <param name="action">The action</param>
        /// <param name="changedItems">The affected objects</param>
        /// <param name="startingIndex">The index where the change occured</param>
        private void Init(NotifyCollectionChangedAction action, IList changedItems, int startingIndex)
        {
            // Only Remove fills the old-side fields. Every other action, including Reset, Replace
            // or Move given to these overloads, fills the new side. The side left untouched keeps
            // null items and an index of 0.
            if (action == NotifyCollectionChangedAction.Remove)
            {
                InitRemove(action, changedItems, startingIndex);
            }
            else
            {
                InitAdd(action, changedItems, startingIndex);
            }
        }

        /// <summary>
        /// Inits the eventargs with new items
        /// </summary>
        /// <param name="action">The action</param>
        /// <param name="newItems">The added objects</param>
        /// <param name="newStartingIndex">The index where the change occured</param>
        private void InitAdd(NotifyCollectionChangedAction action, IList newItems, int newStartingIndex)
        {
            // The action is not checked here, which lets InitMoveOrReplace use this method to fill
            // the new side for any action.
            this.action = action;
            this.newItems = newItems;
            this.newStartingIndex = newStartingIndex;
        }

        /// <summary>
        /// Inits the eventargs with old items
        /// </summary>
        /// <param name="action">The action</param>
        /// <param name="oldItems">The removed objects</param>
        /// <param name="oldStartingIndex">The index where the change occured</param>
        private void InitRemove(NotifyCollectionChangedAction action, IList oldItems, int oldStartingIndex)
        {
            this.action = action;
            this.oldItems = oldItems;
            this.oldStartingIndex = oldStartingIndex;
        }

        /// <summary>
        /// Inits the eventargs
        /// </summary>
        /// <param name="action">The action</param>
        /// <param name="newItems">The affected objects</param>
        /// <param name="oldItems">The affected objects</param>
        /// <param name="startingIndex">The index where the change occured</param>
        /// <param name="oldStartingIndex">The old index where the change occured</param>
        private void InitMoveOrReplace(NotifyCollectionChangedAction action, IList newItems, IList oldItems, int startingIndex, int oldStartingIndex)
        {
            // Both calls write the same action and otherwise touch only their own pair of fields,
            // so their order does not matter. Neither call checks that the action is Move or
            // Replace.
            InitAdd(action, newItems, startingIndex);
            InitRemove(action, oldItems, oldStartingIndex);
        }
        
        /// <summary>
        ///  Gets the action that caused the event
        /// </summary>
        public NotifyCollectionChangedAction Action
        {
            get { return action; }
        }

        /// <summary>
        /// GetsAffected items
        /// </summary>
        public IList NewItems
        {
            get { return newItems; }
        }

        /// <summary>
        /// Starting index
        /// </summary>
        public int NewStartingIndex
        {
            get { return newStartingIndex; }
        }

        /// <summary>
        /// OldStartingIndex property
        /// </summary>
        private int oldStartingIndex;

        /// <summary>
        /// OldItems properties
        /// </summary>
        private IList oldItems;

        /// <summary>
        /// Gets the old items
        /// </summary>
        public IList OldItems
        {
            get { return oldItems; }
        }

        /// <summary>
        /// Gets the old starting index
        /// </summary>
        public int OldStartingIndex
        {
            get { return oldStartingIndex; }
        }
    }
}
