using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;
using C1.LiveLinq.LiveViews.Transformation;
using C1.LiveLinq.Optimization.LogicalOperators;
using SmartAssembly.Attributes;

namespace C1.LiveLinq.LiveViews
{
	/// <summary>
	/// What every live view is, whatever its item type: its argument views (the views it is built
	/// over, none for a view over a source), its life (initialized, built, disposed), how it is
	/// maintained, its item and row properties and its public wrapper. ViewImpl&lt;T&gt; holds the
	/// rows; the concrete views say where the rows come from.
	/// </summary>
	[DoNotObfuscate]
	internal abstract class ViewImpl : IDisposable, IOperatorFactory
	{
		internal ViewState _state;
		internal View _wrapper;
		internal bool _deferredMaintenance;
		internal bool _provideItemOrdinals;
		internal Action<ViewRow> _addNewHandler;
		private readonly IViewArgument[] _arguments;
		private PropertyDescriptorCollection _itemProperties;
		private ViewRowPropertyDescriptorCollection _rowProperties;
		private bool _disposing;

		protected ViewImpl(bool isUpdateTarget, params IViewArgument[] arguments)
		{
			IsUpdateTarget = isUpdateTarget;
			_arguments = arguments;
		}

		/// <summary>
		/// Whether the view's rows can be written back to its items (and so to its sources).
		/// </summary>
		public bool IsUpdateTarget { get; private set; }

		public bool IsDisposedOrDisposing
		{
			get { return _disposing; }
		}

		public abstract OperatorType OpType { get; }

		public abstract ViewOrder Order { get; }

		public abstract ViewType Type { get; }

		public abstract int Count { get; }

		public abstract Type ItemType { get; }

		public abstract bool CanAddNew { get; }

		public abstract bool CanEdit { get; }

		public abstract bool CanDelete { get; }

		public virtual bool ItemsAreEnhanced
		{
			get { return false; }
		}

		public abstract IViewResultInfo ResultInfo { get; }

		internal abstract bool ProducesNewRows { get; }

		/// <summary>
		/// Whether this view or one it is built over makes items of its own.
		/// </summary>
		internal virtual bool OpTreeReshapesItems
		{
			get { return AnyOfArguments(arg => arg.View.OpTreeReshapesItems, true); }
		}

		internal abstract bool HasRowsOf(ViewImpl view);

		#region Arguments

		public IViewArgument ArgView1
		{
			get { return GetArgView(0); }
		}

		public IViewArgument ArgView2
		{
			get { return GetArgView(1); }
		}

		/// <summary>
		/// The argument view at the ordinal, null where the view has none there.
		/// </summary>
		public IViewArgument GetArgView(int ordinal)
		{
			return ordinal >= 0 && ordinal < _arguments.Length ? _arguments[ordinal] : null;
		}

		public void PerformArgumentAction(Action<IViewArgument> action)
		{
			foreach (var argument in _arguments)
				action(argument);
		}

		/// <summary>
		/// Whether the predicate holds for an argument; without shortCircuit it runs for every
		/// argument (as maintaining each of them must).
		/// </summary>
		public bool AnyOfArguments(Func<IViewArgument, bool> predicate, bool shortCircuit)
		{
			var any = false;
			foreach (var argument in _arguments)
			{
				if (!predicate(argument))
					continue;
				any = true;
				if (shortCircuit)
					break;
			}
			return any;
		}

		/// <summary>
		/// Whether an argument view changed since this view last read its changes.
		/// </summary>
		public bool SourceLogsHasChanges
		{
			get { return AnyOfArguments(arg => arg.HasChanges, true); }
		}

		public void ResetSourceLogs()
		{
			PerformArgumentAction(arg => arg.ResetLog());
		}

		#endregion

		#region Life and maintenance

		public abstract long TimeLastMaintained { get; set; }

		public abstract bool DeferredMaintenance { get; }

		public abstract bool Maintain(bool force = false);

		public abstract bool EnsureInitialized(bool build);

		public abstract void Rebuild();

		public abstract void PurgeEmptyGroups();

		internal abstract void CheckAnonymousTypesUsage();

		internal abstract void ValidateAnyway(bool suppressItemValidation = false);

		/// <summary>
		/// Stops following the sources and the argument views; the rows stay as they are.
		/// </summary>
		public void Dispose()
		{
			if (_disposing)
				return;
			_disposing = true;
			Dispose(true);
		}

		protected virtual void Dispose(bool disposing)
		{
			PerformArgumentAction(arg => arg.Dispose());
		}

		#endregion

		#region Rows

		public abstract IEnumerable<ViewRow> AsRowSequence();

		public abstract bool Contains(ViewRow row);

		/// <summary>
		/// Adds an item to the view's source.
		/// </summary>
		internal abstract void AddItem(object item);

		/// <summary>
		/// Removes the row's item from the view's source.
		/// </summary>
		internal abstract void DeleteRow(ViewRow row);

		/// <summary>
		/// Tells the view that an edit of the row ended (its item changed).
		/// </summary>
		internal abstract void OnRowEdited(ViewRow row);

		/// <summary>
		/// Removes every row's item from the view's source.
		/// </summary>
		public virtual void Clear()
		{
			foreach (var row in AsRowSequence().ToList())
				row.Delete();
		}

		#endregion

		#region Properties

		public PropertyDescriptorCollection ItemProperties
		{
			get { return _itemProperties ?? (_itemProperties = CreateItemPropertyCollection()); }
		}

		internal ViewRowPropertyDescriptorCollection RowProperties
		{
			get { return _rowProperties ?? (_rowProperties = CreateRowPropertyCollection()); }
		}

		protected abstract PropertyDescriptorCollection CreateItemPropertyCollection();

		protected abstract ViewRowPropertyDescriptorCollection CreateRowPropertyCollection();

		/// <summary>
		/// A property can be written through the rows where the view takes updates, can edit, and
		/// the item property itself can be written.
		/// </summary>
		internal void InitUpdaterProperties(UpdaterProperty[] properties)
		{
			foreach (var property in properties)
				if (!IsUpdateTarget || !CanEdit || property.Descriptor == null || property.Descriptor.IsReadOnly)
					property.MakeNotUpdatable();
		}

		/// <summary>
		/// The item properties of the collection that the items' property at the path holds (null
		/// path: the items themselves), for binding to nested lists.
		/// </summary>
		public IEnumerable<PropertyDescriptor> GetPropertiesOfNestedCollections(PropertyPath itemProperty)
		{
			return GetPropertiesOfNestedCollectionCore(itemProperty);
		}

		public IEnumerable<PropertyDescriptor> GetPropertiesOfNestedCollections()
		{
			return GetPropertiesOfNestedCollections(null);
		}

		/// <summary>
		/// From the types alone: the properties of the element type of the property at the path.
		/// </summary>
		protected virtual IEnumerable<PropertyDescriptor> GetPropertiesOfNestedCollectionCore(PropertyPath itemProperty)
		{
			if (itemProperty == null || itemProperty.Length == 0)
				return ItemProperties.Cast<PropertyDescriptor>();
			var elementType = itemProperty.PropertyType.GetSequenceElementType();
			return elementType == null ? null : TypeInfo.GetProperties(elementType).Cast<PropertyDescriptor>();
		}

		#endregion

		#region Wrapper

		/// <summary>
		/// The public object of the view, made on first use.
		/// </summary>
		internal View Wrapper
		{
			get
			{
				if (_wrapper == null)
				{
					_wrapper = CreateWrapperUntyped();
					CheckAnonymousTypesUsage();
				}
				return _wrapper;
			}
		}

		internal abstract View CreateWrapperUntyped();

		#endregion

		public XElement ToXml()
		{
			var name = GetType().Name;
			var tick = name.IndexOf('`');
			return new XElement(tick < 0 ? name : name.Substring(0, tick),
				new XAttribute("ItemType", ItemType.Name),
				new XAttribute("Order", Order),
				new XAttribute("State", _state),
				_arguments.Select(arg => arg.View.ToXml()));
		}

		#region IOperatorFactory

		/// <summary>
		/// The view's items as the leaf of an operator tree, whose operators the optimizer makes
		/// over the view.
		/// </summary>
		private IOperatorFactory ItemsOperator
		{
			get
			{
				var items = GetType().GetMethod("AsItems").Invoke(this, null);
				return typeof(SourceOperator<>).MakeGenericType(ItemType).CreateInstance<IOperatorFactory>(items);
			}
		}

		ISelection IOperatorFactory.Where(LambdaExpression predicate, OperatorOrder order)
		{
			return ItemsOperator.Where(predicate, order);
		}

		IOrdering IOperatorFactory.OrderBy(IList<IKeyComponent> keys)
		{
			return ItemsOperator.OrderBy(keys);
		}

		IKeyComponent IOperatorFactory.CreateOrderingKey(LambdaExpression keySelector, Order order)
		{
			return ItemsOperator.CreateOrderingKey(keySelector, order);
		}

		#endregion
	}
}
