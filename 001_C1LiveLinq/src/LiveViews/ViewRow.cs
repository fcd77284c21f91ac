using System;
using System.Collections.Generic;
using System.ComponentModel;
using C1.LiveLinq.LiveViews.Transformation;

namespace C1.LiveLinq.LiveViews
{
	/// <summary>
	/// A row of a live view: it holds one item of the view, and gives the item's properties
	/// through the view's row properties (<see cref="View{T}.Rows"/> binds to them). A row
	/// property written with ImmediateUpdate off keeps the new value in the row until EndEdit
	/// writes it (CancelEdit drops it); a row in an edit is pinned: the view does not check it
	/// against its query until the edit ends. A row removed from its view is detached.
	/// </summary>
	public abstract class ViewRow : INotifyPropertyChanged, IEditableObject
	{
		internal int _isUpdating;
		private ViewImpl _view;
		private Dictionary<PropertyDescriptor, object> _pendingValues;
		private bool _editing;
		private bool _unpinning;

		internal ViewRow(ViewImpl view)
		{
			_view = view;
		}

		internal abstract object ValueInternal { get; }

		/// <summary>
		/// The items the row was made from: the row's own item in a view that does not make new
		/// rows.
		/// </summary>
		internal virtual object[] SourceItems
		{
			get { return new[] { ValueInternal }; }
		}

		internal bool IsPinned
		{
			get { return _editing; }
		}

		internal bool IsUnpinning
		{
			get { return _unpinning; }
		}

		/// <summary>
		/// True once the row has left its view.
		/// </summary>
		public bool IsDetached
		{
			get { return _view == null; }
		}

		/// <summary>
		/// The value of a row property (or of an item property) for this row.
		/// </summary>
		public object this[PropertyDescriptor property]
		{
			get
			{
				Argument.NotNull(property, "property");
				object value;
				if (_pendingValues != null && _pendingValues.TryGetValue(property, out value))
					return value;
				var rowProperty = property as IViewRowProperty;
				return (rowProperty != null ? rowProperty.ItemProperty : property).GetValue(ValueInternal);
			}
			set
			{
				Argument.NotNull(property, "property");
				if (property.IsReadOnly)
					throw new InvalidOperationException(EMLiveViews.ViewRow_ReadOnlyProperty.InvariantFormat(property.Name));
				var rowProperty = property as ViewRowPropertyDescriptor;
				if (rowProperty != null && !rowProperty.ImmediateUpdate)
				{
					if (_pendingValues == null)
						_pendingValues = new Dictionary<PropertyDescriptor, object>();
					_pendingValues[property] = value;
					OnPropertyChanged(property.Name);
					return;
				}
				Write(property, value);
			}
		}

		/// <summary>
		/// Writes through the property's updater: to the source item that a transformed row's
		/// property comes from, else to the row's item.
		/// </summary>
		private void Write(PropertyDescriptor property, object value)
		{
			var rowProperty = property as IViewRowProperty;
			if (rowProperty == null)
			{
				property.SetValue(ValueInternal, value);
				return;
			}
			var updater = rowProperty.UpdaterProperty;
			if (updater.SourceProperty != null && updater.Binding != null)
				updater.SourceProperty.Descriptor.SetValue(SourceItems[updater.Binding.DependParamOrdinal], value);
			else
				updater.Descriptor.SetValue(ValueInternal, value);
		}

		/// <summary>
		/// Removes the row's item from the view's source.
		/// </summary>
		public void Delete()
		{
			if (_view == null)
				throw new InvalidOperationException(EMLiveViews.ViewRow_Detached);
			_view.DeleteRow(this);
		}

		internal void TransitionToDetachedState()
		{
			_view = null;
			_pendingValues = null;
			_editing = false;
		}

		public void BeginEdit()
		{
			_editing = true;
		}

		/// <summary>
		/// Writes the values kept back, then tells the view that the row changed.
		/// </summary>
		public void EndEdit()
		{
			var pending = _pendingValues;
			_pendingValues = null;
			_unpinning = true;
			try
			{
				if (pending != null)
					foreach (var pair in pending)
						Write(pair.Key, pair.Value);
				_editing = false;
				if (_view != null)
					_view.OnRowEdited(this);
			}
			finally
			{
				_unpinning = false;
			}
		}

		public void CancelEdit()
		{
			var pending = _pendingValues;
			_pendingValues = null;
			_editing = false;
			if (pending != null)
				foreach (var property in pending.Keys)
					OnPropertyChanged(property.Name);
		}

		public event PropertyChangedEventHandler PropertyChanged;

		internal void OnPropertyChanged(string propertyName)
		{
			var handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}

		public override string ToString()
		{
			return "Row " + ValueInternal;
		}
	}

	/// <summary>
	/// A row of a view of T.
	/// </summary>
	public sealed class ViewRow<T> : ViewRow
	{
		private T _item;

		internal ViewRow(ViewImpl<T> view, T item)
			: base(view)
		{
			_item = item;
		}

		public T Item
		{
			get { return _item; }
			internal set { _item = value; }
		}

		internal override object ValueInternal
		{
			get { return _item; }
		}

		internal bool ItemIs(T item)
		{
			return EqualityComparer<T>.Default.Equals(_item, item);
		}

		/// <summary>
		/// A change of the row's item: every property of the row may have changed.
		/// </summary>
		internal void OnPropertyChanged(RowChange<T> change)
		{
			OnPropertyChanged(string.Empty);
		}
	}

	/// <summary>
	/// A property of view rows: the item property it shows, the updater that writes it, and its
	/// position among the view's row properties.
	/// </summary>
	internal interface IViewRowProperty
	{
		PropertyDescriptor ItemProperty { get; }

		UpdaterProperty UpdaterProperty { get; }

		int Ordinal { get; set; }

		IViewRowProperty Clone(bool readOnly);
	}

	/// <summary>
	/// How a row property of a view is written: the item property (Path, Descriptor) and, for a
	/// property that a transformation binds to a property of its source, that source property
	/// (SourceProperty, through Binding). A property can be updated until it is made not
	/// updatable; it is stored in the view's items unless the view rebuilds it from others.
	/// </summary>
	internal sealed class UpdaterProperty
	{
		public UpdaterProperty(PropertyPath path)
		{
			Argument.NotNull(path, "path");
			Path = path;
			CanBeUpdated = true;
			IsViewStored = true;
		}

		public PropertyPath Path { get; private set; }

		public PropertyDescriptor Descriptor
		{
			get { return Path.AsProperty(); }
		}

		public PropertyBinding Binding { get; set; }

		public UpdaterProperty SourceProperty { get; set; }

		public bool CanBeUpdated { get; private set; }

		public bool IsViewStored { get; private set; }

		public void MakeNotUpdatable()
		{
			CanBeUpdated = false;
		}

		public void MakeNotViewStored()
		{
			IsViewStored = false;
		}
	}
}
