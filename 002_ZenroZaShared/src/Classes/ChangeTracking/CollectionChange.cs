/*
 * Records one ObservableCollection<T> change event with its arguments and replays it forward or
 * backward by editing the collection directly. Redo repeats the event's action, and Undo applies
 * the inverse: added items are removed, removed items are put back at their old index, and a reset
 * is undone by adding back the earlier items. Move and Replace events can't be replayed and throw
 * NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ZenroZa.Shared.Classes.ChangeTracking
{
    public class CollectionChange<T> : IChange
    {
        #region Constructors

        public CollectionChange(ICollection collection, System.Collections.Specialized.NotifyCollectionChangedEventArgs args, IList itemsBefore = null)
        {
            // The cast yields null for any other collection type, and Redo and Undo then fail on
            // first use.
            Collection = collection as ObservableCollection<T>;
            Args = args;
            // This is read only when undoing a Reset whose event carries no OldItems.
            ItemsBefore = itemsBefore;
        }

        #endregion Constructors

        #region Properties

        private ObservableCollection<T> Collection { get; set; }

        private System.Collections.Specialized.NotifyCollectionChangedEventArgs Args { get; set; }

        private IList ItemsBefore { get; set; }

        #endregion Properties

        #region Methods

        public void Redo()
        {
            // Redoing a reset simply clears the collection again, so no item list is needed.
            if (Args.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
            {
                Collection.Clear();
                return;
            }

            switch (Args.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    foreach (T item in Args.NewItems)
                        Collection.Insert(Args.NewStartingIndex, item);
                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    foreach (T item in Args.OldItems)
                        Collection.Remove(item);
                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                    throw new NotSupportedException();

                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                    throw new NotSupportedException();
            }
        }

        public void Undo()
        {
            if (Args.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
            {
                // The list's own Reset event carries no OldItems, so the items it held before the
                // reset are put back instead.
                foreach (T item in Args.OldItems ?? ItemsBefore)
                    Collection.Add(item);
                return;
            }

            switch (Args.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    foreach (T item in Args.NewItems)
                        Collection.Remove(item);
                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    foreach (T item in Args.OldItems)
                        Collection.Insert(Args.OldStartingIndex, item);
                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                    throw new NotSupportedException();

                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                    throw new NotSupportedException();
            }
        }

        #endregion Methods
    }
}
