using System;
using System.Linq;
using System.Collections.ObjectModel;

namespace GalbeRo.ObjectModel
{
    /// <summary>
    /// This class is implementer intance of interface <see cref="T:INotifyCollectionChanged"/>.
    /// Describe the action of the list add, remove, refresh, clear.
    /// </summary>
    /// <typeparam name="T">Element type of the collection</typeparam>
    public class ObservableCollectionThreadSafe<T> : ObservableCollection<T>
    {
        private NotifyCollectionChangedEventHandler collectionChanged;
        /// <summary>
        /// Event occur when the collection changed
        /// </summary>
        public override event NotifyCollectionChangedEventHandler CollectionChanged
        {
            add
            {
                // The null check comes first because calling GetInvocationList on a null field
                // would throw. A handler that is already present is ignored, so it runs once per
                // change and a single remove detaches it.
                if (collectionChanged == null || !collectionChanged.GetInvocationList().Contains(value))
                {
                    collectionChanged += value;
                }
            }
            remove
            {
                collectionChanged -= value;
            }
        }

        /// <summary>
        /// OnColleactionChanged
        /// </summary>
        /// <param name="e">NotifyCollectionChangedEventArgs</param>

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // With no subscribers nothing is raised. Otherwise the collection itself is passed as
            // the sender.
            if (collectionChanged != null)
            {
                collectionChanged((object)this, e);
            }
        }
    }
}
