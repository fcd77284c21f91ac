/*
 * Turns a collection raising INotifyCollectionChanged into an IObservableSource<T>, reporting both
 * collection events and item property changes through Changed. The CollectionChanged handler keeps
 * the item listener subscribed to exactly the items added, removed or reset, and the item listener
 * raises Modify changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using C1.LiveLinq.Listeners;
using C1.LiveLinq.Listeners.Weak;

namespace C1.LiveLinq.Collections.Adapters
{
	internal class ObservableAdapter<T> : IObservableSource<T>, IListAdapter
	{
		internal readonly INotifyCollectionChanged _source;
		private readonly PropertyChangeListener<T> _itemListener;

		public object OriginalList
		{
			get { return _source; }
		}

		public ObservableAdapter(INotifyCollectionChanged source, PropertyChangeListener<T> itemListener)
		{
			Argument.NotNull(source, "source");

			source.CollectionChanged += source_CollectionChanged;
			_source = source;

			// A null listener falls back to the default one, so _itemListener is never null after
			// construction.
			_itemListener = itemListener ?? PropertyChangeListener<T>.CreateDefault();
			_itemListener.PropertyChanged += _itemListener_PropertyChanged;

			foreach (T item in (IEnumerable)source)
				_itemListener.StartListening(item);
		}

		private void _itemListener_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (sender is T)
			{
				var item = (T)sender;
				// Modify carries FindOrdinal's result, which is -1 here unless a subclass
				// overrides it.
				OnChanged(new SourceChangeEventArgs<T>(item, SourceChangeType.Modify, FindOrdinal(item)));
			}
		}

		protected virtual int FindOrdinal(T item)
		{
			return -1;
		}

		private void source_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
				case NotifyCollectionChangedAction.Remove:
				case NotifyCollectionChangedAction.Replace:
					// Replace arrives as old items removed, then new items added; every removed
					// item is reported at OldStartingIndex.
					if (e.OldItems != null)
					{
						foreach (T oldItem in e.OldItems)
						{
							_itemListener.StopListening(oldItem);
							OnChanged(new SourceChangeEventArgs<T>(oldItem, SourceChangeType.Remove, e.OldStartingIndex));
						}
					}
					if (e.NewItems != null)
					{
						// New items get consecutive ordinals: NewStartingIndex 3 with two items
						// yields Add events at 3 and 4.
						int index = e.NewStartingIndex;
						foreach (T newItem in e.NewItems)
						{
							_itemListener.StartListening(newItem);
							OnChanged(new SourceChangeEventArgs<T>(newItem, SourceChangeType.Add, index++));
						}
					}
					break;

				// Reset drops every item subscription and resubscribes to whatever the source now
				// enumerates before raising Reset. Move and any other action raise nothing.
				case NotifyCollectionChangedAction.Reset:
					_itemListener.Clear();
					foreach (T item in this)
						_itemListener.StartListening(item);
					OnChanged(SourceChangeEventArgs<T>.Reset);
					break;
			}		
		}

		public event EventHandler<SourceChangeEventArgs<T>> Changed;

		protected void OnChanged(SourceChangeEventArgs<T> e)
		{
			EventHandler<SourceChangeEventArgs<T>> handler = Changed;
			if (handler != null)
				handler(this, e);
		}

		public virtual void EnableItemOrdinals() { }

		public virtual bool SupportsItemOrdinals
		{
			get { return false; }
		}

		public bool IsDeletedStateAvailable
		{
			get { return true; }
		}

		public Func<T> CreateNew { get; set; }
		Func<T> IObservableSource<T>.CreateNew
		{
			get { return CreateNew; }
		}

		public IEnumerator<T> GetEnumerator()
		{
			// Uses the typed enumerator when the source has one; otherwise Cast<T> converts each
			// element and throws if one is not a T.
			var source = (_source as IEnumerable<T>) ?? ((IEnumerable)_source).Cast<T>();
			return source.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return ((IEnumerable)_source).GetEnumerator();
		}
	}
}
