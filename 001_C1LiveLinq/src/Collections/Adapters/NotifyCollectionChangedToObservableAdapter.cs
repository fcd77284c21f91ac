using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace C1.LiveLinq.Collections.Adapters
{
	/// <summary>
	/// An observable source over a list that tells of its changes (an ObservableCollection): as
	/// the ObservableAdapter, and besides it gives the position of a changed item and tells a move
	/// of an item as its removal from the old position and its addition at the new one.
	/// </summary>
	internal sealed class NotifyCollectionChangedToObservableAdapter<T> : ObservableAdapter<T>
	{
		private readonly IList<T> _list;

		public NotifyCollectionChangedToObservableAdapter(INotifyCollectionChanged source)
			: base(source, null)
		{
			_list = source as IList<T> ?? new ListAdapter<T>((IList)source);
			source.CollectionChanged += OnMoved;
		}

		private void OnMoved(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.Action != NotifyCollectionChangedAction.Move)
				return;
			for (int i = 0; i < e.OldItems.Count; i++)
				OnChanged(new SourceChangeEventArgs<T>((T)e.OldItems[i], SourceChangeType.Remove, e.OldStartingIndex));
			for (int i = 0; i < e.NewItems.Count; i++)
				OnChanged(new SourceChangeEventArgs<T>((T)e.NewItems[i], SourceChangeType.Add, e.NewStartingIndex + i));
		}

		protected override int FindOrdinal(T item)
		{
			return _list.IndexOf(item);
		}

		public override bool SupportsItemOrdinals
		{
			get { return true; }
		}
	}
}
