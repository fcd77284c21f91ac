/*
 * Keeps an indexed copy of a list that raises INotifyCollectionChanged, and re-raises its own
 * changes in the same form. The constructor hands the source, cast to IList<T>, to the base. It
 * also subscribes synchronizeSelf to the source's CollectionChanged through a listener manager.
 * synchronizeSelf replays each source action on this collection with SyncSelf set, and clears the
 * flag in a finally block even if a step throws. Changes the base reports come out through
 * RaiseChangedEventsCore, which converts them to NotifyCollectionChangedEventArgs.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

using C1.LiveLinq;
using C1.LiveLinq.Collections;
using C1.LiveLinq.Indexing;
using C1.LiveLinq.Listeners;
using C1.LiveLinq.Listeners.Weak;

namespace C1.WPF.LiveLinq
{
	internal class IndexedObservableCollection<T> : CollectionAdapterBase<T>,
		INotifyCollectionChanged
	{
		/// <summary>
		/// The source must also implement IList&lt;T&gt;; otherwise the cast throws before any
		/// subscription is made.
		/// </summary>
		internal IndexedObservableCollection(INotifyCollectionChanged source,
		                                     PropertyChangeListener<T> itemPropertyChangeListener)
			: base((IList<T>)Argument.ArgNotNull(source, "source"), itemPropertyChangeListener)
		{
			this.Source = source;

			this._listeners = new EventWeakListenerManager();
			this._listeners.OnCollectionChanged(source, this.synchronizeSelf);
		}

		internal IndexedObservableCollection(INotifyCollectionChanged source)
			: this(source, PropertyChangeListener<T>.CreateDefault())
		{
		}

		private void synchronizeSelf(object sender, NotifyCollectionChangedEventArgs e)
		{
			this.SyncSelf = true;

			try
			{
				switch (e.Action)
				{
					case NotifyCollectionChangedAction.Add:
						for (int i = 0; i < e.NewItems.Count; i++)
							this.Insert(e.NewStartingIndex + i,
							            (T)e.NewItems[i]);
						break;
					// Each removal shifts later items down, so every old item is removed at the
					// same OldStartingIndex; removing three items from index 2 gives RemoveAt(2)
					// three times.
					case NotifyCollectionChangedAction.Remove:
						foreach (var x in e.OldItems)
						{
							var item = (T)x;
							this.RemoveAt(e.OldStartingIndex);
						}
						break;
					case NotifyCollectionChangedAction.Replace:
						for (int i = 0; i < e.OldItems.Count; i++)
							this[e.OldStartingIndex + i] =
								(T)e.NewItems[i];
						break;
					case NotifyCollectionChangedAction.Move:
						// All moved items are removed first and then reinserted, e.g. two items from 0
						// to 3 become remove 0, remove 0, insert 3, insert 4.
						for (int i = 0; i < e.OldItems.Count; i++)
						{
							this.RemoveAt(e.OldStartingIndex);
						}
						for (int i = 0; i < e.NewItems.Count; i++)
						{
							this.Insert(e.NewStartingIndex + i,
							            (T)e.NewItems[i]);
						}
						break;
					case NotifyCollectionChangedAction.Reset:
						this.Reset();
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}
			finally
			{
				this.SyncSelf = false;
			}
		}

		protected INotifyCollectionChanged Source { get; private set; }

		private readonly EventWeakListenerManager _listeners;

		public event NotifyCollectionChangedEventHandler CollectionChanged;

		internal override void RaiseChangedEventsCore(SourceChangeEventArgs<T> e)
		{
			base.RaiseChangedEventsCore(e);

			// The handler is copied to a local before the null check and the call.
			var handler = this.CollectionChanged;
			if (handler != null)
				handler(this, ChangeEvents.ToCollectionChangedEventArgs(e));
		}
	}
}
