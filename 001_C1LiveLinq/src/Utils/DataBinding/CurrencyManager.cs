using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace C1.LiveLinq.Utils.DataBinding
{
	/// <summary>
	/// The current item of a collection view over a list: its position runs from -1 (before the
	/// first item) to Count (after the last one), starting at the first item. A move asks the
	/// CurrentChanging handlers first (any of them may cancel it), then raises CurrentChanged and
	/// the property changes. The list's own changes (OnCollectionChanged, called after the list
	/// changed) keep the same item current where it stays in the list; when the current item
	/// leaves it, the item that takes its place becomes current.
	/// </summary>
	internal sealed class CurrencyManager<T>
	{
		private readonly IList<T> _items;
		private int _position;
		private object _currentItem;
		private int _deferLevel;
		private bool _changedWhileDeferred;

		public CurrencyManager(IList<T> items)
		{
			Argument.NotNull(items, "items");
			_items = items;
			_position = items.Count > 0 ? 0 : -1;
			_currentItem = _position == 0 ? (object)items[0] : null;
		}

		public event CurrentChangingEventHandler CurrentChanging;

		public event EventHandler CurrentChanged;

		public event PropertyChangedEventHandler PropertyChanged;

		public object CurrentItem
		{
			get { return _currentItem; }
		}

		public int CurrentPosition
		{
			get { return _position; }
		}

		public bool IsCurrentBeforeFirst
		{
			get { return _position < 0 || _items.Count == 0; }
		}

		public bool IsCurrentAfterLast
		{
			get { return _position >= _items.Count || _items.Count == 0; }
		}

		private bool IsCurrentInView
		{
			get { return _position >= 0 && _position < _items.Count; }
		}

		public bool MoveCurrentToPosition(int position)
		{
			Argument.NotLess(position, -1, "position");
			Argument.NotGreater(position, _items.Count, "position");
			if (position != _position || !Equals(ItemAt(position), _currentItem))
			{
				var args = new CurrentChangingEventArgs();
				var changing = CurrentChanging;
				if (changing != null)
					changing(this, args);
				if (args.Cancel)
					return false;
				SetCurrent(position);
			}
			return IsCurrentInView;
		}

		/// <summary>
		/// An item that is not in the list moves the current position before the first item.
		/// </summary>
		public bool MoveCurrentTo(object item)
		{
			var position = item is T ? _items.IndexOf((T)item) : -1;
			return MoveCurrentToPosition(position);
		}

		public bool MoveCurrentToFirst()
		{
			return MoveCurrentToPosition(_items.Count > 0 ? 0 : -1);
		}

		public bool MoveCurrentToLast()
		{
			return MoveCurrentToPosition(_items.Count - 1);
		}

		public bool MoveCurrentToNext()
		{
			return _position < _items.Count && MoveCurrentToPosition(_position + 1);
		}

		public bool MoveCurrentToPrevious()
		{
			return _position >= 0 && MoveCurrentToPosition(_position - 1);
		}

		/// <summary>
		/// Holds back CurrentChanged until the returned scope is disposed; the event is then raised
		/// once if the current item or position changed meanwhile. Scopes nest.
		/// </summary>
		public IDisposable DeferCurrentChanged()
		{
			_deferLevel++;
			return Disposable.Create(() =>
			{
				if (--_deferLevel == 0 && _changedWhileDeferred)
				{
					_changedWhileDeferred = false;
					RaiseCurrentChanged();
				}
			});
		}

		public void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					if (e.NewStartingIndex >= 0 && e.NewStartingIndex <= _position)
						SetPosition(_position + e.NewItems.Count);
					break;
				case NotifyCollectionChangedAction.Remove:
					if (e.OldStartingIndex < 0 || e.OldStartingIndex > _position)
						break;
					if (e.OldStartingIndex + e.OldItems.Count <= _position)
						SetPosition(_position - e.OldItems.Count);
					else
						SetCurrent(Math.Min(e.OldStartingIndex, _items.Count - 1));  // the current item left
					break;
				case NotifyCollectionChangedAction.Replace:
					if (e.NewStartingIndex == _position)
						SetCurrent(_position);
					break;
				default:
					// A move or a reset: the current item keeps its place where it is still there.
					var position = _currentItem is T ? _items.IndexOf((T)_currentItem) : -1;
					SetCurrent(position >= 0 ? position : Math.Min(Math.Max(_position, 0), _items.Count - 1));
					break;
			}
		}

		private object ItemAt(int position)
		{
			return position >= 0 && position < _items.Count ? (object)_items[position] : null;
		}

		private void SetPosition(int position)
		{
			if (position == _position)
				return;
			_position = position;
			OnPropertyChanged("CurrentPosition");
		}

		private void SetCurrent(int position)
		{
			var item = ItemAt(position);
			var changed = position != _position || !Equals(item, _currentItem);
			var wasBeforeFirst = IsCurrentBeforeFirst;
			var wasAfterLast = IsCurrentAfterLast;
			SetPosition(position);
			if (!Equals(item, _currentItem))
			{
				_currentItem = item;
				OnPropertyChanged("CurrentItem");
			}
			if (wasBeforeFirst != IsCurrentBeforeFirst)
				OnPropertyChanged("IsCurrentBeforeFirst");
			if (wasAfterLast != IsCurrentAfterLast)
				OnPropertyChanged("IsCurrentAfterLast");
			if (!changed)
				return;
			if (_deferLevel > 0)
				_changedWhileDeferred = true;
			else
				RaiseCurrentChanged();
		}

		private void RaiseCurrentChanged()
		{
			var handler = CurrentChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		private void OnPropertyChanged(string propertyName)
		{
			var handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
