/*
 * Exposes an Entity Framework EntityCollection<T> as an IObservableSource<T> and an
 * ICollection<T>. AssociationChanged events, subscribed through the weak listener manager, become
 * Add, Remove or Reset changes, and property changes on member entities become Modify changes.
 * Every change is raised with ordinal -1. The ICollection<T> members pass straight through to the
 * wrapped collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using C1.LiveLinq.Listeners;
using C1.LiveLinq.Listeners.Weak;

namespace C1.LiveLinq.Collections
{
	internal class ObservableEntityCollection<T> : IObservableSource<T>, ICollection<T> where T : class, IEntityWithRelationships
	{
		private EntityCollection<T> _collection;
		private PropertyChangeListener<T> _itemListener;

		private readonly EventWeakListenerManager _listeners = new EventWeakListenerManager();

		public ObservableEntityCollection(EntityCollection<T> collection)
		{
			Argument.NotNull(collection, "collection");

			_collection = collection;
			_itemListener = PropertyChangeListener<T>.CreateDefault();
			_itemListener.PropertyChanged += OnItemPropertyChanged;
			

			// The last argument adapts the handler it is given into the delegate shape
			// AssociationChanged expects, forwarding sender and arguments unchanged.
			_listeners.StartListening<EntityCollection<T>, CollectionChangeEventHandler, CollectionChangeEventArgs>(
				collection,
				(c, h) => c.AssociationChanged += h,
				(c, h) => c.AssociationChanged -= h,
				OnAssociationChanged,
				h => (s, e) => h(s, e)
			);
			
			// Items are subscribed at construction only when the collection is already loaded;
			// otherwise subscription waits for a Refresh or for individual Add events.
			if (collection.IsLoaded)
				Rebuild();
		}

		private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// The direct cast throws if the sender is not a T.
			OnChanged((T)sender, SourceChangeType.Modify);
		}

		private void OnAssociationChanged(object sender, CollectionChangeEventArgs e)
		{
			switch (e.Action)
			{
				case CollectionChangeAction.Add:
					var addedItem = (T)e.Element;
					// A null element skips listening but still raises an Add change with a null
					// item.
					if (addedItem != null)
						_itemListener.StartListening(addedItem);
					OnChanged(addedItem, SourceChangeType.Add);
					break;

				case CollectionChangeAction.Remove:
					var removedItem = (T)e.Element;
					if (removedItem != null)
						_itemListener.StopListening(removedItem);
					OnChanged(removedItem, SourceChangeType.Remove);
					break;

				case CollectionChangeAction.Refresh:
					Rebuild();
					break;
			}
		}

		/// <summary>
		/// Clears every item subscription, subscribes to each current member, then raises Reset
		/// with a null item.
		/// </summary>
		private void Rebuild()
		{
			_itemListener.Clear();
			foreach (T item in _collection)
				_itemListener.StartListening(item);
			OnChanged(null, SourceChangeType.Reset);

		}

		public event EventHandler<SourceChangeEventArgs<T>> Changed;

		private void OnChanged(T item, SourceChangeType changeType)
		{
			var handler = Changed;
			if (handler != null)
				handler(this, new SourceChangeEventArgs<T>(item, changeType, -1));
		}

		public void EnableItemOrdinals() { }
		public bool SupportsItemOrdinals { get { return false; } }
		public bool IsDeletedStateAvailable { get { return true; } }
		public Func<T> CreateNew { get { return null; } }

		public IEnumerator<T> GetEnumerator()
		{
			return _collection.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public void Add(T item)
		{
			// Edits go straight to the wrapped collection; Changed fires only if that collection
			// then raises AssociationChanged.
			_collection.Add(item);
		}

		public void Clear()
		{
			_collection.Clear();
		}

		public bool Contains(T item)
		{
			return _collection.Contains(item);
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			_collection.CopyTo(array, arrayIndex);
		}

		public int Count { get { return _collection.Count; } }
		public bool IsReadOnly { get { return false; } }

		public bool Remove(T item)
		{
			return _collection.Remove(item);
		}
	}
}
