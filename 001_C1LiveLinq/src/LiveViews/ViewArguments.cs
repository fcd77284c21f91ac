using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using C1.LiveLinq.Listeners;
using C1.LiveLinq.Utils.DataBinding;

namespace C1.LiveLinq.LiveViews
{
	/// <summary>
	/// A view that another view is built over, as that view sees it: it starts listening when the
	/// view over it initializes, keeps the changes that view has not read yet, and reports the
	/// changes of the item properties that view reads.
	/// </summary>
	internal interface IViewArgument : IDisposable
	{
		ViewImpl View { get; }

		void StartListening();

		void RequestChangeNotificationsFor(PropertyPath path);

		bool HasChanges { get; }

		void ResetLog();
	}

	internal sealed class ViewArgument<T> : IViewArgument
	{
		private readonly ViewImpl<T> _view;
		private readonly List<PropertyPath> _paths = new List<PropertyPath>();
		private ChangeLog<T>.Reader _log;
		private IDisposable _subscription;
		private ViewItemListener<T> _pathListener;

		public ViewArgument(ViewImpl<T> view)
		{
			Argument.NotNull(view, "view");
			_view = view;
		}

		public ViewImpl View
		{
			get { return _view; }
		}

		public ViewImpl<T> Source
		{
			get { return _view; }
		}

		/// <summary>
		/// The changes of the argument view as they come, for the view over it.
		/// </summary>
		public event Action<RowChange<T>> Changed;

		public void StartListening()
		{
			if (_log != null)
				return;
			_log = _view.Log.AddReader();
			_subscription = _view.ChangeEvents.Subscribe(OnChanged);
		}

		private void OnChanged(RowChange<T> change)
		{
			if (_pathListener != null)
				_pathListener.Maintain(change);
			var changed = Changed;
			if (changed != null)
				changed(change);
		}

		/// <summary>
		/// From now on a change along the path in an item (x.A.B: A replaced, or B changed in the
		/// same A) is reported as a change of the item's rows.
		/// </summary>
		public void RequestChangeNotificationsFor(PropertyPath path)
		{
			Argument.NotNull(path, "path");
			if (path.Length == 0 || _paths.Contains(path))
				return;
			_paths.Add(path);
			_pathListener = new ViewItemListener<T>(_view.AsItems(), new PathListener(_paths.ToArray()));
			_pathListener.Changed += OnPathChanged;
			_pathListener.Maintain(RowChange<T>.Reset);
		}

		private void OnPathChanged(T item)
		{
			var ordinal = 0;
			foreach (var row in _view)
			{
				if (row.ItemIs(item))
					OnChanged(RowChange<T>.CreatePerformed(row, RowChangeType.Modify, ordinal));
				ordinal++;
			}
		}

		public bool HasChanges
		{
			get { return _log != null && _log.HasChanges; }
		}

		/// <summary>
		/// The argument's changes not read yet; they count as read after.
		/// </summary>
		public IList<RowChange<T>> ReadChanges()
		{
			return _log == null ? new RowChange<T>[0] : _log.Read();
		}

		public void ResetLog()
		{
			if (_log != null)
				_log.Reset();
		}

		public void Dispose()
		{
			if (_subscription != null)
				_subscription.Dispose();
			if (_log != null)
				_log.Dispose();
			if (_pathListener != null)
				_pathListener.Changed -= OnPathChanged;
		}

		/// <summary>
		/// Listens along property paths: to each item for the path's first property, and to the
		/// object found at each step for the next one (where it tells of its changes). After a
		/// change the path is followed again, since the objects on it may be others now.
		/// </summary>
		private sealed class PathListener : IPropertyChangeListener<T>
		{
			private readonly PropertyPath[] _paths;
			private readonly Dictionary<T, List<Action>> _subscriptions = new Dictionary<T, List<Action>>();

			public PathListener(PropertyPath[] paths)
			{
				_paths = paths;
			}

			public event PropertyChangedEventHandler PropertyChanged;

			public void StartListening(T item)
			{
				if (item == null || _subscriptions.ContainsKey(item))
					return;
				var unsubscribe = new List<Action>();
				_subscriptions.Add(item, unsubscribe);
				foreach (var path in _paths)
				{
					object component = item;
					for (var i = 0; i < path.Length && component != null; i++)
					{
						var notifying = component as INotifyPropertyChanged;
						if (notifying != null)
						{
							var name = path[i].Name;
							PropertyChangedEventHandler handler = (s, e) =>
							{
								if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == name)
									OnChanged(item);
							};
							notifying.PropertyChanged += handler;
							unsubscribe.Add(() => notifying.PropertyChanged -= handler);
						}
						component = path[i].GetValue(component);
					}
				}
			}

			private void OnChanged(T item)
			{
				StopListening(item);
				StartListening(item);
				var handler = PropertyChanged;
				if (handler != null)
					handler(item, new PropertyChangedEventArgs(null));
			}

			public void StopListening(T item)
			{
				List<Action> unsubscribe;
				if (item == null || !_subscriptions.TryGetValue(item, out unsubscribe))
					return;
				_subscriptions.Remove(item);
				foreach (var action in unsubscribe)
					action();
			}

			public void Clear()
			{
				foreach (var item in _subscriptions.Keys.ToList())
					StopListening(item);
			}
		}
	}

	/// <summary>
	/// What a view over one argument view is made with.
	/// </summary>
	internal sealed class UnaryViewArguments<T>
	{
		public ViewArgument<T> Source { get; set; }

		public bool IsUpdateTarget { get; set; }
	}

	/// <summary>
	/// Listens to the items of a view (those its rows hold, kept up to date through the view's
	/// changes) and tells which item changed.
	/// </summary>
	internal sealed class ViewItemListener<T>
	{
		private readonly IEnumerable<T> _items;
		private readonly IPropertyChangeListener<T> _listener;

		public ViewItemListener(IEnumerable<T> items, IPropertyChangeListener<T> listener)
		{
			Argument.NotNull(items, "items");
			Argument.NotNull(listener, "listener");
			_items = items;
			_listener = listener;
			_listener.PropertyChanged += OnPropertyChanged;
		}

		public event Action<T> Changed;

		private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var changed = Changed;
			if (changed != null && sender is T)
				changed((T)sender);
		}

		public void Maintain(RowChange<T> change)
		{
			switch (change.Type)
			{
				case RowChangeType.Add:
					_listener.StartListening(change.Row.Item);
					break;
				case RowChangeType.Remove:
					_listener.StopListening(change.OldItem);
					break;
				case RowChangeType.Replace:
					_listener.StopListening(change.OldItem);
					_listener.StartListening(change.Row.Item);
					break;
				case RowChangeType.Reset:
					_listener.Clear();
					foreach (var item in _items)
						_listener.StartListening(item);
					break;
			}
		}
	}

	/// <summary>
	/// The collection view that data binding gets from a view: sorting, grouping, filtering and a
	/// current item over the view's items, with the view as the sender of its events, adding and
	/// removing through the view, and new items made as the view makes them.
	/// </summary>
	internal sealed class ViewFrontEnd<T> : C1CollectionView<T>
	{
		public ViewFrontEnd(ViewImpl<T> view)
			: base(view.Wrapper, view.Wrapper)
		{
			var createNew = view.CreateNewItem;
			if (createNew != null)
				CreateNew = createNew;
		}
	}
}
