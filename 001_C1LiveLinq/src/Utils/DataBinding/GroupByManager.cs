/*
 * Builds and maintains a tree of CollectionViewGroups for a collection view, one level per
 * GroupDescription, with items held only in the bottom-level groups. Rebuild clears the tree and
 * reinserts every source item; after that, the source's Changed event drives incremental
 * InsertItem, RemoveItem and UpdateItem calls. Groups at each level are kept in order of their
 * Name. Each NodeGroup indexes its child groups by name, and a dictionary maps each item to its
 * leaf so that removals need no search.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using C1.LiveLinq.DataStructures;
using System.Windows.Data;
using C1.LiveLinq.Comparers;

namespace C1.LiveLinq.Utils.DataBinding
{
    /// <summary>
    /// Provides support for grouping items within a collection using <see cref="GroupDescription"/> 
    /// and maintaining hierarchical item groupings using <see cref="CollectionViewGroup"/>.
    /// </summary>
	internal class GroupByManager<T>
	{
		private ICollectionView _source;
		/// <summary>
		/// One comparer per grouping level, created in Rebuild, ordering groups by Name with the
		/// source's culture; InsertItem depends on Rebuild having filled it.
		/// </summary>
		private IComparer<object>[] _groupComparers;

		/// <summary>
		/// Gets a collection of <see cref="GroupDescription"/> objects currently grouping 
		/// the items in the collection.
		/// </summary>
		public ObservableCollection<GroupDescription> GroupDescriptions { get; private set; }
		/// <summary>
		/// Gets the cached groups of the items in the collection.
		/// </summary>
		public ReadOnlyObservableCollection<object> Groups
		{
			get { return _rootGroup.Items; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GroupByManager{T}"/> class. 
		/// </summary>
		/// <param name="source">The source collection</param>
		/// <param name="groupDescriptions">A collection of group descriptions</param>
		public GroupByManager(ICollectionView source, ObservableCollection<GroupDescription> groupDescriptions = null)
		{
			_source = source;
			_rootGroup = new NodeGroup(null);
			GroupDescriptions = groupDescriptions ?? new ObservableCollection<GroupDescription>();
			// The root group must exist before Rebuild, and the subscription to Changed comes only
			// after the initial build.
			Rebuild();
			((IObservableSource<T>)_source).Changed += Maintain;
		}

		void Maintain(object sender, SourceChangeEventArgs<T> e)
		{
			if (e.ChangeType == SourceChangeType.Reset)
			{
				Rebuild();
				return;
			}

			if (GroupDescriptions.Count == 0)
				return;

			switch (e.ChangeType)
			{
				case SourceChangeType.Add:
					// The item currently being added is skipped, and the item being edited is
					// skipped below, so pending rows are not regrouped until they are committed.
					if (!Equals(e.Item, (_source as IEditableCollectionView).CurrentAddItem))
						InsertItem(e.Item, e.Ordinal);
					break;
				case SourceChangeType.Remove:
					RemoveItem(e.Item);
					break;
				case SourceChangeType.Modify:
					if (!Equals(e.Item, (_source as IEditableCollectionView).CurrentEditItem))
						UpdateItem(e.Item, e.Ordinal);
					break;
			}
		}


		/// <summary>
		/// Maps each grouped item to its leaf; equal items share one entry, and a later insert
		/// overwrites an earlier one.
		/// </summary>
		private Dictionary<T, LeafGroup> _leafs = new Dictionary<T, LeafGroup>();
		private Group _rootGroup;

		private abstract class Group : CollectionViewGroup
		{
			public NodeGroup Parent { get; set; }

			public Group(object name)
				: base(name)
			{
			}

			public ObservableCollection<object> InternalItems { get { return ProtectedItems; } }
			public int InternalItemCount { get { return ProtectedItemCount; } set { ProtectedItemCount = value; } }
		}

		private class LeafGroup : Group
		{
			public override bool IsBottomLevel { get { return true; } }

			public LeafGroup(object name) : base(name)
			{
			}
		}

		private class NodeGroup : Group
		{
			/// <summary>
			/// Lookup of child groups by Name; this dictionary type also accepts a null group name.
			/// </summary>
			internal IDictionary<object, Group> _groupIndex = new DictionaryWithNullKeySupport<object, Group>();

			public NodeGroup(object name)
				: base(name)
			{
				ProtectedItems.CollectionChanged += MaintainIndex;
			}

			/// <summary>
			/// Keeps the name index and each child's Parent in step with the child list on every
			/// Add, Remove or Replace.
			/// </summary>
			private void MaintainIndex(object sender, NotifyCollectionChangedEventArgs e)
			{
				switch (e.Action)
				{
					case NotifyCollectionChangedAction.Add:
					case NotifyCollectionChangedAction.Remove:
					case NotifyCollectionChangedAction.Replace:
						if (e.NewItems != null)
						{
							foreach (Group g in e.NewItems)
							{
								_groupIndex.Add(g.Name, g);
								g.Parent = this;
							}
						}
						if (e.OldItems != null)
						{
							foreach (Group g in e.OldItems)
							{
								_groupIndex.Remove(g.Name);
								g.Parent = null;
							}
						}
						break;
					default:
						// Reset and Move rebuild the index from the current children.
						_groupIndex.Clear();
						foreach (Group g in ProtectedItems)
						{
							_groupIndex.Add(g.Name, g);
						}
						break;
				}
			}

			public override bool IsBottomLevel { get { return false; } }
		}
		
		internal void InsertItem(T item, int ordinal)
		{
			if (item == null)
				return;

			Action<LeafGroup> insertAsLeaf = leaf =>
			{
				var items = leaf.InternalItems;
				if (ordinal == -1)
					items.Add(item);
				else if (items.Count == 0 || ordinal == 0)
					items.Insert(0, item);
				else
				{
					// Places the item after the nearest earlier source item that is already in
					// this leaf; if ordinal is 4 and source[3] is not in the leaf but source[2]
					// sits at leaf index 1, the item goes to index 2, and it goes to index 0 if
					// none is found.
					var list = _source as IList<T>;
					int index = -1;
					for (int j = ordinal - 1; j >= 0 && index == -1; j--)
						index = items.IndexOf(list[j]);
					items.Insert(index + 1, item);
				}
				_leafs[item] = leaf;
			};

			var group = _rootGroup;
			for (int i = 0; i < GroupDescriptions.Count; i++)
			{
				var groupName = GroupDescriptions[i].GroupNameFromItem(item, i, _source.Culture);
				var nodeGroup = group as NodeGroup;
				Group subgroup;
				if (!nodeGroup._groupIndex.TryGetValue(groupName, out subgroup))
				{
					// A missing group is created as a leaf at the last level and as a node above
					// it, and is inserted at its sorted position by Name.
					subgroup = (i == GroupDescriptions.Count - 1)
						? (Group)new LeafGroup(groupName)
						: (Group)new NodeGroup(groupName);
					group.InternalItems.Insert(Algorithms.BinarySearchForInsert(group.InternalItems, _groupComparers[i], subgroup), subgroup);
				}
				// Every group on the item's path below the root counts the new item.
				subgroup.InternalItemCount += 1;
				group = subgroup;
			}

			insertAsLeaf(group as LeafGroup);
		}

		internal void RemoveItem(T item)
		{
			if (item == null)
				return;

			LeafGroup leaf;
			if (!_leafs.TryGetValue(item, out leaf))
				return;

			leaf.InternalItems.Remove(item);
			// Walks from the leaf up to the root, decrementing counts and dropping groups left
			// empty; the root itself is never removed.
			for (Group group = leaf, parent; group != null; group = parent)
			{
				// Parent is read first because removing the group from its parent's items sets its
				// Parent to null through MaintainIndex.
				parent = group.Parent;
				group.InternalItemCount -= 1;
				if (group.InternalItems.Count == 0 && group.Parent != null)
					group.Parent.InternalItems.Remove (group);
			}

			_leafs.Remove(item);
		}

		internal void UpdateItem(T item, int ordinal)
		{
			// Removing and reinserting moves the item to a new group when its group name has
			// changed.
			RemoveItem(item);
			InsertItem(item, ordinal);
		}

        /// <summary>
        /// Cache the groups and their items
        /// </summary>
        internal void Rebuild()
        {
            this._rootGroup.InternalItems.Clear();
            this._leafs.Clear();

			if (GroupDescriptions.Count == 0)
				return;

			_groupComparers = new IComparer<object>[GroupDescriptions.Count];
			for (int i = 0; i < GroupDescriptions.Count; i++)
			{
				_groupComparers[i] = ComparerExtensions.CreateItemComparer((object g) => ((Group)g).Name, _source.Culture);
			}

			// Skipped for the same reason as in Maintain; every other item is appended with
			// ordinal -1, keeping the source order within each leaf.
			object addedItem = (_source as IEditableCollectionView).CurrentAddItem;

            foreach (T item in _source)
            {
				if (Equals(item, addedItem))
					continue;

				InsertItem(item, -1);
            }
        }
    }
}
