/*
 * Keeps a bindable list sorted and filtered, and turns list changes into the events that data
 * binding listens for. BindingHelper<T> holds the list and the current item comparer, and sorts
 * the list's items in place between BeginSort and EndSort. BindingListViewImpl<T> builds that
 * comparer from ListSortDescriptions, combining them when there are several, and adds string
 * filtering and a property search. The static BindingHelper raises PropertyChanged for "Item[]"
 * and "Count", converts NotifyCollectionChanged arguments into ListChanged events, maps
 * PropertyDescriptors to ItemPropertyInfo and copies a WPF Binding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using C1.LiveLinq.Comparers;
using C1.LiveLinq.Metadata;
using C1.LiveLinq.Utils.DataBinding;
using SmartAssembly.Attributes;

namespace C1.LiveLinq
{
	/// <summary>
	/// Holds the sort state of one list; a null SortItemComparer means unsorted, and filtering is
	/// switched off unless a subclass overrides it.
	/// </summary>
	internal class BindingHelper<T>
	{
		public IDataBindableList<T> List { get; private set; }
		public int Count { get { return List.Count; } }
		
		protected BindingHelper(IDataBindableList<T> list)
		{
			List = list;
		}

		/// <summary>
		/// Wraps a key selector as an item comparer, ascending only for
		/// ListSortDirection.Ascending, and passes CompareTypeNames as the mode for keys of
		/// different types.
		/// </summary>
		internal static IComparer<T> CreateComparer(Func<T, object> sortKeySelector, Type sortKeyType, ListSortDirection direction)
		{
			return sortKeySelector.CreateItemComparer(sortKeyType, direction == ListSortDirection.Ascending, PropertyDescriptorExtensions.DifferentTypeComparison.CompareTypeNames);
		}

		/// <summary>
		/// Returns null for no comparers, so IsSorted becomes false, the single comparer as it is,
		/// or a composite that uses the comparers in the given order, e.g. Name first, then Age.
		/// </summary>
		protected IComparer<T> BuildComparer(IEnumerable<IComparer<T>> subComparers)
		{
			var comparers = subComparers.ToArray();
			if (comparers.Length == 0)
				return null;
			if (comparers.Length == 1)
				return comparers.First();
			return new ComparerExtensions.CompositeComparer<T>(comparers);
		}

		/// <summary>
		/// Reapplies the current comparer, for example after items were changed; does nothing while
		/// unsorted.
		/// </summary>
		public void Resort()
		{
			if (SortItemComparer != null)
				ApplySort(SortItemComparer);
		}

		/// <summary>
		/// A null comparer only clears the sort state and leaves the items in their present order.
		/// </summary>
		internal void ApplySort(IComparer<T> sortItemComparer)
		{
			if (sortItemComparer == null)
			{
				SortItemComparer = null;
				return;
			}

			List.BeginSort();
			try
			{
				SortItemComparer = sortItemComparer;
				Algorithms.QuickSort(List.Items, SortItemComparer);
			}
			finally
			{
				// Runs in finally so the list leaves sort mode even if a comparer throws during
				// QuickSort.
				List.EndSort();
			}
		}

		public IComparer<T> SortItemComparer { get; protected set; }
		public bool IsSorted { get { return SortItemComparer != null; } }

		public virtual bool IsFiltered { get { return false; } }
		public virtual bool SupportsFiltering { get { return false; } }

		public virtual bool PassesFilter(T item)
		{
			return true;
		}

		public virtual void RemoveFilter()
		{
		}
	}


	internal class BindingListViewImpl<T> : BindingHelper<T>
	{
		/// <summary>
		/// Hides the base List with a cast, so the list passed in must also implement
		/// IC1BindingList&lt;T&gt; or this getter throws InvalidCastException.
		/// </summary>
		public IC1BindingList<T> List 
		{ 
			get { return (IC1BindingList<T>)base.List; } 
		}

		private Utils.DataBinding.StringFilter _filter;

		public BindingListViewImpl(IDataBindableList<T> list)
			: base(list)
		{
			// The filter reads each property it names through the list's GetPropertyValue.
			_filter = new Utils.DataBinding.StringFilter((x, pn) => list.GetPropertyValue((T)x, pn));
		}


		public ListSortDescriptionCollection SortDescriptions { get; private set; }

		/// <summary>
		/// Reports a property only when exactly one sort description is active; a multi-column sort
		/// yields null here and Ascending for SortDirection.
		/// </summary>
		public PropertyDescriptor SortProperty
		{
			get
			{
				return (SortDescriptions == null || SortDescriptions.Count != 1) ? null : SortDescriptions[0].PropertyDescriptor;
			}
		}

		public ListSortDirection SortDirection
		{
			get
			{
				return (SortDescriptions == null || SortDescriptions.Count != 1) ? ListSortDirection.Ascending : SortDescriptions[0].SortDirection;
			}
		}


		/// <summary>
		/// Builds one comparer per description, each reading its key through
		/// PropertyDescriptor.GetValue; an empty collection clears the comparer but is still stored
		/// as SortDescriptions.
		/// </summary>
		public void ApplySort(ListSortDescriptionCollection sorts)
		{
			Argument.NotNull(sorts, "sorts");

			var comparer = BuildComparer
				(
					sorts.Cast<ListSortDescription>().Select
						(
							lsd =>
								CreateComparer
								(
									x => lsd.PropertyDescriptor.GetValue(x), 
									lsd.PropertyDescriptor.PropertyType, 
									lsd.SortDirection
								)
						)
				);

			ApplySort(comparer);
			// Stored only after sorting succeeds, so a throwing comparer leaves the previous
			// descriptions in place.
			SortDescriptions = sorts;
		}

		public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
		{
			Argument.NotNull(property, "property");
			ApplySort(new ListSortDescriptionCollection(new[] { new ListSortDescription(property, direction) }));
		}

		/// <summary>
		/// Clears the sort state without restoring any earlier item order.
		/// </summary>
		public void RemoveSort()
		{
			SortDescriptions = null;
			SortItemComparer = null;
		}


		public override bool SupportsFiltering
		{
			get { return true; }
		}

		public override bool IsFiltered
		{
			get { return !string.IsNullOrEmpty(Filter); }
		}

		public string Filter
		{
			get { return _filter.Filter; }
			set { _filter.Filter = value; }
		}

		public override bool PassesFilter(T item)
		{
			return _filter.PassesFilter(item);
		}

		/// <summary>
		/// Setting the empty string makes IsFiltered false.
		/// </summary>
		public override void RemoveFilter()
		{
			Filter = string.Empty;
		}

		public int Find(PropertyDescriptor property, object key)
		{
			Argument.NotNull(property, "property");
			// Compares each item's property value with the key using object.Equals, so a null key
			// matches null values.
			return List.LinearSearch(x => Equals(property.GetValue(x), key));
		}
	}


	[DoNotObfuscateType, DoNotPruneType]
	static class BindingHelper
	{
		/// <summary>
		/// Shared across all calls; "Item[]" is the name WPF bindings use for indexer changes.
		/// </summary>
		private static readonly PropertyChangedEventArgs itemsChanged = new PropertyChangedEventArgs("Item[]");
		private static readonly PropertyChangedEventArgs countChanged = new PropertyChangedEventArgs("Count");

		public static void RaiseNotifyPropertyChanged(PropertyChangedEventHandler handler, object sender, SourceChangeType changeType)
		{
			if (handler == null)
				return;

			handler(sender, itemsChanged);			
			// A Modify leaves the count unchanged, so only the indexer change is raised; Add,
			// Remove and Reset also raise Count.
			if (changeType != SourceChangeType.Modify)
				handler(sender, countChanged);
		}

		public static void RaiseNotifyPropertyChanged<T>(PropertyChangedEventHandler handler, object sender, SourceChangeEventArgs<T> e)
		{
			RaiseNotifyPropertyChanged(handler, sender, e.ChangeType);
		}
		
		public static void RaiseListChanged(ListChangedEventHandler handler, object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			if (handler == null)
				return;

			switch (e.Action)
			{
				case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
				case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
					// One event per new item at consecutive indices; three items added at 5 give
					// ItemAdded 5, 6 and 7.
					int index = e.NewStartingIndex;
					var type = e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add ? ListChangedType.ItemAdded : ListChangedType.ItemChanged;
					foreach (var item in e.NewItems)
						handler(sender, new ListChangedEventArgs(type, index++));
					break;
				case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
					foreach (var item in e.OldItems)
						handler(sender, new ListChangedEventArgs(ListChangedType.ItemDeleted, e.OldStartingIndex));
					break;
				case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
					int newIndex = e.NewStartingIndex;
					int oldIndex = e.OldStartingIndex;
					// A block moved forward goes item by item from its old start to its new end.
					int step = newIndex > oldIndex ? 0 : 1;
					// Moving two items from 0 to 3 gives step 0 and newIndex 4, so the events are
					// (4,0) and (4,0); moving them from 3 to 0 gives (0,3) and (1,4).
					if (step == 0) newIndex += e.NewItems.Count - 1;
					foreach (var item in e.NewItems)
					{
						handler(sender, new ListChangedEventArgs(ListChangedType.ItemMoved, newIndex, oldIndex));
						newIndex += step;
						oldIndex += step;
					}
					break;
				default:
					// Reset and any other action become a single Reset with index -1.
					handler(sender, new ListChangedEventArgs(ListChangedType.Reset, -1));
					break;
			}
		}

		internal static System.Collections.ObjectModel.ReadOnlyCollection<ItemPropertyInfo> ToItemPropertyInfos(PropertyDescriptorCollection propertyDescriptors)
		{
			return propertyDescriptors
				.Cast<PropertyDescriptor>()
				.Select(p => new ItemPropertyInfo(p.Name, p.PropertyType, p))
				.ToList()
				.AsReadOnly();
		}

		internal static System.Windows.Data.Binding CloneBinding(System.Windows.Data.Binding binding)
		{
			System.Windows.Data.Binding newBinding = null;

			// A binding without a Path is copied as a pathless Binding, and Source is only
			// assigned when the original has one.
			if (binding.Path == null)
				newBinding = new System.Windows.Data.Binding();
			else
				newBinding = new System.Windows.Data.Binding(binding.Path.Path);
			newBinding.Mode = binding.Mode;
			newBinding.Converter = binding.Converter;
			newBinding.ConverterCulture = binding.ConverterCulture ?? System.Globalization.CultureInfo.CurrentCulture; // set a default value because Binding does nullity check
			newBinding.ConverterParameter = binding.ConverterParameter;
			newBinding.NotifyOnValidationError = binding.NotifyOnValidationError;
			if (binding.Source != null)
				newBinding.Source = binding.Source;
			newBinding.ValidatesOnExceptions = binding.ValidatesOnExceptions;
			newBinding.ValidatesOnDataErrors = binding.ValidatesOnDataErrors;
			newBinding.UpdateSourceTrigger = binding.UpdateSourceTrigger;
			return newBinding;
		}
	}
}
