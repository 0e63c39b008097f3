/*
 * Base class that reports edits to its properties, and changes inside collection-valued
 * properties, to ChangeTracker as change records. Subclasses call TrackChange with a property's
 * old and new values. When the property's type raises collection notifications, the old collection
 * is unhooked and the new one is hooked, with a copy of its items kept. Each later collection
 * event becomes a CollectionChange of the element type, built with the copy taken before the
 * event, after which the copy is refreshed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Collections.Specialized;

namespace ZenroZa.Shared.Classes.ChangeTracking
{
    [Serializable]
    public class TrackableObject : INotifyPropertyChanged
    {
        // Listeners such as views are not part of the object's data, so they are not serialized.
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        // What each tracked collection held after its last change. A Reset event carries no old
        // items, so these are what undoing a Clear puts back.
        [NonSerialized]
        private Dictionary<object, ArrayList> collectionItems;

        private Dictionary<object, ArrayList> CollectionItems
        {
            // Created on first use, since the field is not serialized and can be null after
            // deserialization.
            get { return collectionItems ?? (collectionItems = new Dictionary<object, ArrayList>()); }
        }
 
        protected void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
 
        protected void TrackChange(string propertyName, object oldValue, object newValue)
        {
            // GetProperty returns null for an unknown name, so propertyName must name a public
            // property of the runtime type.
            PropertyInfo property = GetType().GetProperty(propertyName);
            if (typeof(INotifyCollectionChanged).IsAssignableFrom(property.PropertyType))
            {
                INotifyCollectionChanged oldCollection = oldValue as INotifyCollectionChanged;
                if (oldCollection != null)
                {
                    oldCollection.CollectionChanged -= collection_CollectionChanged;
                    CollectionItems.Remove(oldCollection);
                }
                INotifyCollectionChanged newCollection = newValue as INotifyCollectionChanged;
                if (newCollection != null)
                {
                    newCollection.CollectionChanged += collection_CollectionChanged;
                    // The new collection must also implement ICollection for its items to be
                    // copied.
                    CollectionItems[newCollection] = new ArrayList((ICollection)newCollection);
                }
            }
 
            PropertyChange change = new PropertyChange{
                Sender = this, Property = property, OldValue = oldValue, NewValue = newValue, 
            };
            ChangeTracker.TrackChange(change);
        }
        private void collection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The sender must be generic with its element type first, so an
            // ObservableCollection<string> yields a CollectionChange<string>.
            Type type = sender.GetType().GetGenericArguments()[0];
            Type changeType = typeof(CollectionChange<>);
            Type genericChange = changeType.MakeGenericType(new Type[] { type });
            ArrayList itemsBefore;
            // itemsBefore is left null when the sender has no stored copy.
            CollectionItems.TryGetValue(sender, out itemsBefore);
            CollectionItems[sender] = new ArrayList((ICollection)sender);
            IChange change = (IChange)Activator.CreateInstance(genericChange, new object[] { sender, e, itemsBefore });
            ChangeTracker.TrackChange(change);
        }
    }
}
