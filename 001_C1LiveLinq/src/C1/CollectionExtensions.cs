/*
 * Array, list, dictionary and collection helpers plus live-collection plumbing. The small helpers
 * cover in-place array shifts and swaps, cached index lookups that try a remembered position
 * before a full search, get-or-add dictionary access and CopyTo argument checks. SyncOneWay,
 * LiveWhere and LivePage mirror an observable source into a target: each fills it once, then
 * applies item-level changes as they arrive and resynchronizes from the whole source on Reset.
 * SubscribeItems and ListenChanges keep a per-item subscription for items while they sit in a
 * collection.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using C1.LiveLinq;
using C1.LiveLinq.Collections;
using C1.LiveLinq.DataStructures;
using C1.LiveLinq.Listeners;
using C1.LiveLinq.Listeners.Weak;
using C1.LiveLinq.Utils;
using C1.LiveLinq.Threading;
using ListenerList = C1.LiveLinq.Listeners.Weak.EventWeakListenerManager;

namespace C1 {
	[SmartAssembly.Attributes.DoNotObfuscateType]
	[SmartAssembly.Attributes.DoNotPruneType]
	static class CollectionExtensions {
		/// <summary>
		/// Walks from the high end down, so each element is copied into the next slot before that
		/// slot's own value is moved; the array must have a slot at index+count+1.
		/// </summary>
		public static void ShiftRight<T>(this T[] array, int index, int count) {
			for (int i = index+count; i > index; i--)
				array[i+1] = array[i];
		}

		/// <summary>
		/// Moves elements index..index+count-1 one slot left, ascending so each value is read
		/// before it is overwritten; the old element at index-1 is lost and index must be at least
		/// 1. Example: [a,b,c,d] with index 1, count 2 gives [b,c,c,d].
		/// </summary>
		public static void ShiftLeft<T>(this T[] array, int index, int count) {
			for (int i = index; i < index+count; i++)
				array[i-1] = array[i];
		}

		public static void Clear<T>(this T[] array) {
			Clear(array, 0, array.Length);
		}
		/// <summary>
		/// Sets count slots from startIndex to default(T), such as null for reference types, so
		/// cleared slots no longer hold references.
		/// </summary>
		public static void Clear<T>(this T[] array, int startIndex, int count) {
			for (int i = startIndex; i < startIndex+count; i++)
				array[i] = default(T);
		}

		public static void Add<TKey,TValue>(this IList<KeyValuePair<TKey,TValue>> list, TKey key, TValue value) {
			list.Add(new KeyValuePair<TKey,TValue>(key, value));
		}

		public static void Swap<T>(this T[] array, int index1, int index2) {
			T temp = array[index1]; array[index1] = array[index2]; array[index2] = temp;
		}
		public static void Swap<T>(this List<T> array, int index1, int index2) {
			T temp = array[index1]; array[index1] = array[index2]; array[index2] = temp;
		}

		/// <summary>
		/// Returns false at the first key HashSet.Add rejects, so the sequence is enumerated only
		/// up to its first duplicate; an empty sequence counts as distinct.
		/// </summary>
		public static bool IsDistinct<T,TKey>(this IEnumerable<T> sequence, Func<T,TKey> keySelector) {
			var set = new HashSet<TKey>();
			foreach (T item in sequence)
				if (!set.Add(keySelector(item)))
					return false;
			return true;
		}
		public static bool IsDistinct<T>(this IEnumerable<T> sequence) {
			return sequence.IsDistinct(x => x);
		}
		/// <summary>
		/// True when the map is a permutation of 0..Count-1: no repeated entries and each entry in
		/// range. Example: [2,0,1] passes, [0,0,1] fails on the repeat and [0,3,1] fails because 3
		/// is not below Count 3; an empty map passes.
		/// </summary>
		public static bool IsOneToOneMap(this IList<int> map) {
			return map.IsDistinct(IdentityFunction<int>.Delegate) && map.All(x => x >= 0 && x < map.Count);
		}

		/// <summary>
		/// Pushes a child only when it exists, so a traversal stack built with these helpers never
		/// holds null nodes.
		/// </summary>
		public static void PushLeft<TKey>(this Stack<RBNodeBase<TKey>> stack, RBNodeBase<TKey> node) {
			if (node.Left != null)
				stack.Push(node.Left);
		}
		public static void PushRight<TKey>(this Stack<RBNodeBase<TKey>> stack, RBNodeBase<TKey> node) {
			if (node.Right != null)
				stack.Push(node.Right);
		}

		
		/// <summary>
		/// Checks the remembered position first and falls back to a linear IndexOf only on a miss;
		/// lastUsedIndex changes only when the item is found, so a failed lookup keeps the old
		/// hint.
		/// </summary>
		public static int FastIndexOf<T>(this IList<T> list, T item, ref int lastUsedIndex) {
			if (lastUsedIndex >= 0 && lastUsedIndex < list.Count && EqualityComparer<T>.Default.Equals(item, list[lastUsedIndex]))
				return lastUsedIndex;
			int index = list.IndexOf(item);
			if (index != -1)
				lastUsedIndex = index;
			return index;
		}

		/// <summary>
		/// A hit at probableOrdinal wins over the remembered index and also becomes the new hint;
		/// otherwise the lookup goes through the cached search above.
		/// </summary>
		public static int FastIndexOf<T>(this IList<T> list, T item, int probableOrdinal, ref int lastUsedIndex) {
			if (probableOrdinal >= 0 && probableOrdinal < list.Count && EqualityComparer<T>.Default.Equals(item, list[probableOrdinal]))
				return lastUsedIndex = probableOrdinal;
			else
				return FastIndexOf(list, item, ref lastUsedIndex);
		}


		public static int FastLastIndexOf<T>(this List<T> list, T item, ref int lastUsedIndex) {
			return FastLastIndexOf(list, item, list.Count-1, list.Count, ref lastUsedIndex);
		}

		/// <summary>
		/// Clamps the window so it never starts past the last element or reaches before index 0.
		/// Example: a 5-item list with startIndex 10 and count 10 becomes startIndex 4, count 5, so
		/// the hint is accepted only if it lies in 0..4. On an empty list startIndex becomes -1 and
		/// count 0, so the hint test fails before any indexing.
		/// </summary>
		public static int FastLastIndexOf<T>(this List<T> list, T item, int startIndex, int count, ref int lastUsedIndex) {
			if (startIndex >= list.Count) startIndex = list.Count-1;
			if (count > startIndex+1) count = startIndex+1;

			if (lastUsedIndex <= startIndex && lastUsedIndex > startIndex-count && EqualityComparer<T>.Default.Equals(item, list[lastUsedIndex]))
				return lastUsedIndex;
			
			if (startIndex >= list.Count) startIndex = list.Count-1;
			if (count > startIndex+1) count = startIndex+1;

			int index = list.LastIndexOf(item, startIndex, count);
			if (index != -1)
				lastUsedIndex = index;
			return index;
		}


		/// <summary>
		/// A missing key is not just answered with defaultValue: the value is also stored under
		/// that key, so later lookups find it.
		/// </summary>
		public static TValue GetValue<TKey,TValue>(this IDictionary<TKey,TValue> source, TKey key, TValue defaultValue) {
			return source.GetValue(key, k => defaultValue);
		}
		/// <summary>
		/// Get-or-add: on a miss the factory runs with the key and its result is stored in the
		/// dictionary before being returned, so the source must be writable.
		/// </summary>
		public static TValue GetValue<TKey,TValue>(this IDictionary<TKey,TValue> source, TKey key, Func<TKey,TValue> defaultValueSource) {
			Argument.NotNull(source, "source");
			Argument.NotNull(defaultValueSource, "defaultValueSource");

			TValue value;
			if (source.TryGetValue(key, out value))
				return value;
			else
				return source[key] = defaultValueSource(key);
		}


		/// <summary>
		/// Bounds-checked equality test, so a negative or out-of-range index gives false instead of
		/// throwing.
		/// </summary>
		public static bool SameItem<T>(this IList<T> list, T item, int index) {
			return index >= 0 && index < list.Count && EqualityComparer<T>.Default.Equals(item, list[index]);
		}


		/// <summary>
		/// An empty collection yields EmptyArray&lt;Attribute&gt;.Instance instead of a newly
		/// allocated array.
		/// </summary>
		public static Attribute[] ToArray(this AttributeCollection attibutes) {
			if (attibutes.Count == 0)
				return C1.LiveLinq.EmptyArray<Attribute>.Instance;
			var array = new Attribute[attibutes.Count];

			for (int i = 0; i < attibutes.Count; i++)
				array[i] = attibutes[i];
			return array;
		}


		
		/// <summary>
		/// Throws OverflowException when the room after arrayIndex is smaller than the count to
		/// copy. Example: a 5-slot array with arrayIndex 3 has 2 free slots, so copying 3 items
		/// throws; with a count of 0, arrayIndex may equal the array length.
		/// </summary>
		internal static void CheckCopyToArgs(this Array array, int arrayIndex, int actualCount) {
			Argument.NotNull(array, "array");
			Argument.NotLess(arrayIndex, 0, "arrayIndex");

			if (array.Length-arrayIndex < actualCount)
				throw new OverflowException(EMCommon.Argument_ArrayIsTooSmall);
			if (actualCount != 0 && array.Length > 0)
				Argument.NotGreater(arrayIndex, array.Length-1, "arrayIndex");
		}

		/// <summary>
		/// Writes through Array.SetValue, so the target can be any array whose element type accepts
		/// T; a mismatched element type makes SetValue throw.
		/// </summary>
		internal static void CopyToArray<T>(this ICollection<T> collection, Array array, int arrayIndex) {
			CheckCopyToArgs(array, arrayIndex, collection.Count);

			foreach (var item in collection)
				array.SetValue(item, arrayIndex++);
		}

		/// <summary>
		/// Returns the stored value along with the removal; on a missing key it returns false,
		/// leaves the map unchanged and value is default.
		/// </summary>
		internal static bool Remove<TKey,TValue>(this IDictionary<TKey,TValue> map, TKey key, out TValue value) {
			if (!map.TryGetValue(key, out value))
				return false;
			return map.Remove(key);
		}

		/// <summary>
		/// A List&lt;T&gt; uses its own RemoveAll; any other IList is walked from the end, so each
		/// RemoveAt shifts only items already checked and no index is skipped.
		/// </summary>
		internal static int RemoveAll<T>(this IList<T> list, Predicate<T> match) {
			var actualList = list as List<T>;
			if (actualList != null)
				return actualList.RemoveAll(match);

			int removed = 0;
			for (int i = list.Count-1; i >= 0; i--)
				if (match(list[i])) {
					list.RemoveAt(i);
					removed++;
				}
			return removed;
		}

		/// <summary>
		/// Makes dest hold the same items as src without clearing it unless src is empty: items
		/// absent from src are removed, missing ones are appended, and items in both stay where
		/// they are, so dest is not reordered to match src. Example: dest [a,b,c] with src [c,d,a]
		/// becomes [a,c,d].
		/// </summary>
		internal static void SyncOnce<T>(ICollection<T> dest, IEnumerable<T> src) {
			// src is materialized once because it is searched for every dest item.
			IList<T> srcList = src as IList<T> ?? src.ToList();

			Trampoline.Current.EnsureRunning(delegate {
				// Fast paths: an empty source just clears dest, and an empty dest receives every
				// source item, duplicates included.
				if (srcList.Count == 0) {
					dest.Clear();
					return;
				}
				if (dest.Count == 0) 
					foreach (T item in srcList)
						dest.Add(item);
				else { 
					// Lists remove by index from the end; other collections first snapshot the
					// items to drop with ToList, so dest is not modified while Where enumerates
					// it.
					var destList = dest as IList<T>;
					if (destList != null) {
						for (int i = destList.Count-1; i >= 0; i--)
							if (!srcList.Contains(destList[i]))
								destList.RemoveAt(i);
					}
					else {
						foreach (T item in dest.Where(x => !srcList.Contains(x)).ToList())
							dest.Remove(item);
					}

					// Contains keeps an item from being added twice when src repeats it or dest
					// already has it.
					foreach (T item in srcList)
						if (!dest.Contains(item))
							dest.Add(item);
				}
			});
		}

		

		/// <summary>
		/// Keeps target in step with source until the returned handle is disposed; every update
		/// runs through scheduler, which by default calls the work at once. With syncAsSet, items
		/// are matched by equality and ones already present are not added again; otherwise target
		/// is treated as a positional copy of source.
		/// </summary>
		internal static IDisposable SyncOneWay<T>(INotifyCollectionChanged source, IList<T> target, Action<Action> scheduler = null, bool syncAsSet = true) {
			if (scheduler == null)
				scheduler = f => f();

			// Full resync: set mode uses SyncOnce, while list mode rebuilds target only when its
			// sequence differs from the source, avoiding needless Clear and Add calls.
			Action reset = () => { 
				var items = ((IEnumerable)source).Cast<T>();
				if (syncAsSet)
					SyncOnce(target, items);
				else if (!target.SequenceEqual(items)) {
					target.Clear();
					foreach (T item in items)
						target.Add(item);
				}
			};

			// initial sync
			reset();
			// keep in sync
			var sync = new NotifyCollectionChangedEventHandler((s,e) => scheduler(delegate {
				// Only Add, Remove and Replace are applied item by item; Move, Reset and any other
				// action fall through to a full reset.
				switch (e.Action) {
					case NotifyCollectionChangedAction.Add :
					case NotifyCollectionChangedAction.Remove :
					case NotifyCollectionChangedAction.Replace :
						if (e.OldItems != null) {
							// Set mode removes every target entry equal to an old item; list mode
							// removes OldItems.Count entries at OldStartingIndex, relying on
							// target mirroring source positions.
							if (syncAsSet)
								target.RemoveAll(x => e.OldItems.Contains(x));
							else
								for (int i = 0; i < e.OldItems.Count; i++)
									target.RemoveAt(e.OldStartingIndex);
						}
						if (e.NewItems != null) {
							// The insert position is clamped to the target size, and a missing
							// index (-1) appends. Example: NewStartingIndex 7 on a 4-item target
							// inserts at 4, with later new items at 5, 6 and so on.
							int index = e.NewStartingIndex >= 0 ? Math.Min(e.NewStartingIndex, target.Count) : target.Count;
							foreach (T item in e.NewItems)
								if (!syncAsSet || !target.Contains(item))
									target.Insert(index++, item);
						}
						break;
					default :
						reset();
						break;
				}
			}));
			// Subscribing after the initial reset means the handler sees only changes made after
			// that first sync.
			source.CollectionChanged += sync;

			// unsubscribe
			return Disposable.Create(() => source.CollectionChanged -= sync);
		}


		/// <summary>
		/// Read-only view whose backing ObservableCollection is reached through Writable, so the
		/// Live methods below can edit it while consumers get only the read-only wrapper.
		/// </summary>
		private class LiveCollection<T> : ReadOnlyObservableCollection<T> {
			public LiveCollection() : base(new ObservableCollection<T>()) {
			}

			/// <summary>
			/// Registers handler through Listeners, then calls it once with a Reset so the
			/// collection is filled from the current source before any real change arrives.
			/// </summary>
			public void Listen(INotifyCollectionChanged source, EventHandler<NotifyCollectionChangedEventArgs> handler, bool raiseReset = true) {
				Listeners.OnCollectionChanged(source, handler);
				handler(source, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
			}

			/// <summary>
			/// Items is the ObservableCollection passed to the base constructor, so this cast
			/// always succeeds.
			/// </summary>
			public ObservableCollection<T> Writable { get { return (ObservableCollection<T>)Items; } }

			internal ListenerList Listeners = new ListenerList();
		}


		/// <summary>
		/// Live filtered view that keeps the source order of the items passing predicate; source
		/// must also implement IList, or the cast throws.
		/// </summary>
		internal static ReadOnlyObservableCollection<T> LiveWhere<T>(this INotifyCollectionChanged source, Func<T,bool> predicate) {
			var result = new LiveCollection<T>();
			IList sourceList = (IList)source;

			result.Listen(source, (s,e) => {
				var items = result.Writable;
				switch (e.Action) {
					case NotifyCollectionChangedAction.Add   :
					case NotifyCollectionChangedAction.Remove:
					case NotifyCollectionChangedAction.Replace:
					case NotifyCollectionChangedAction.Move:
						// Old items are removed by equality, so each old item removes only the
						// first equal entry in the result.
						if (e.OldItems != null)
							foreach (T item in e.OldItems)
								items.Remove(item);

						if (e.NewItems != null) {
							// To keep source order, new items go before the first later source
							// item already in the result, or at the end if there is none. Example:
							// source [a,b,c,d] with result [a,d]; adding b at 1 scans from index
							// 2, finds d at result index 1 and inserts b there.
							int startIndex = e.NewStartingIndex + e.NewItems.Count;
							int insertIndex = (
								from i in Enumerable.Range(startIndex, sourceList.Count-startIndex)
								let cindex = items.IndexOf((T)sourceList[i])
								where cindex >= 0
								select cindex
							).DefaultIfEmpty(items.Count).First();

							foreach (T item in e.NewItems) {
								if (predicate(item))
									items.Insert(insertIndex++, item);
							}
						}
						break;
					// Reset rebuilds the whole result by filtering the current source contents.
					case NotifyCollectionChangedAction.Reset :
						items.Clear();
						foreach (T item in sourceList)
							if (predicate(item))
								items.Add(item);
						break;
				}
			});

			return result;
		}
		
		/// <summary>
		/// Live view of one page of source, from pageSize*pageIndex up to but not including the
		/// next page start; pageSize 10 and pageIndex 2 cover source 20..29. source must also
		/// implement IList, and each incremental change must carry a single item.
		/// </summary>
		internal static ReadOnlyObservableCollection<T> LivePage<T>(this INotifyCollectionChanged source, int pageSize, int pageIndex) {
			var result = new LiveCollection<T>();
			int pageStart = pageSize*pageIndex, pageEnd = pageStart+pageSize;
			IList sourceList = (IList)source;

			result.Listen(source, (s,e) => {
				var items = result.Writable;
				switch (e.Action) {
					case NotifyCollectionChangedAction.Add   :
					case NotifyCollectionChangedAction.Remove:
					case NotifyCollectionChangedAction.Replace:
					case NotifyCollectionChangedAction.Move:
						// Changes at or after pageEnd leave the page alone. A removal before the
						// page shifts every page item left by one, so the index clamped to 0 drops
						// the old first item. Example: removing source 5 from page 20..29 drops
						// items[0], then the top-up below appends the new source[29].
						if (e.OldItems != null && e.OldStartingIndex < pageEnd) {
							Ensure.That(e.OldItems.Count == 1);
							int index = e.OldStartingIndex-pageStart;
							if (index < 0) index = 0;
							items.RemoveAt(index);
						}
						if (e.NewItems != null && e.NewStartingIndex < pageEnd) {
							Ensure.That(e.NewItems.Count == 1);
							// An insert before the page pushes the item now at pageStart into the
							// page, so it goes in at the front and the trim below drops the item
							// pushed off the end.
							if (e.NewStartingIndex >= pageStart)
								items.Insert(e.NewStartingIndex-pageStart, (T)e.NewItems[0]);
							else
								items.Insert(0, (T)sourceList[pageStart]);
						}
						// Trims the page back to size after an insert, then tops it up from the
						// source after removals.
						while (items.Count > pageSize)
							items.RemoveAt(items.Count-1);
						while (items.Count < pageSize && pageStart+items.Count < sourceList.Count)
							items.Add((T)sourceList[pageStart+items.Count]);
						break;
					case NotifyCollectionChangedAction.Reset :
						items.Clear();
						// Refills the page from the current source, stopping early on a short last
						// page.
						for (int i = pageStart; i < pageEnd && i < sourceList.Count; i++)
							items.Add((T)sourceList[i]);
						break;
				}
			});

			return result;
		}

		/// <summary>
		/// Calls subscribe for each item now in the collection and for each item added later, keeps
		/// the results in a dictionary keyed by item, and disposes an item's subscription when a
		/// change reports it as removed or replaced.
		/// </summary>
		internal static void SubscribeItems<T>(INotifyCollectionChanged collection, Func<T,IDisposable> subscribe, Action<NotifyCollectionChangedEventArgs> collectionChanged = null) {
			var subscriptions = new Dictionary<T,IDisposable>();

			Action<IEnumerable> subscribeMany = (items) => {
				foreach (T item in items)
					subscriptions[item] = subscribe(item);
			};
				
			subscribeMany((IEnumerable)collection);
			collection.CollectionChanged += (s,args) => {
				switch (args.Action) {
					case NotifyCollectionChangedAction.Reset :
						// Reset disposes every tracked subscription, then subscribes whatever the
						// collection now holds.
						foreach (IDisposable subscription in subscriptions.Values)
							subscription.Dispose();
						subscribeMany((IEnumerable)collection);
						break;
					case NotifyCollectionChangedAction.Add :
					case NotifyCollectionChangedAction.Remove :
					case NotifyCollectionChangedAction.Replace :
						if (args.OldItems != null)
							foreach (T item in args.OldItems) {
								IDisposable subscription;
								if (subscriptions.TryGetValue(item, out subscription))
									subscription.Dispose();
							}

						if (args.NewItems != null)
							subscribeMany(args.NewItems);
						break;
				}

				// The optional callback runs after subscriptions are updated, for every action,
				// including Move, which changes no subscriptions.
				if (collectionChanged != null)
					collectionChanged(args);
			};
		}

		/// <summary>
		/// Calls changeHandler when the collection changes, and subscribes it to each named
		/// property of each item through BindingObserver.Subscribe. Each item's per-property
		/// handles are combined with Disposable.Concat into one; Aggregate has no seed, so at least
		/// one property name is needed.
		/// </summary>
		internal static void ListenChanges(INotifyCollectionChanged collection, Action changeHandler, params string[] dependencyProperties) {
			SubscribeItems<DependencyObject>(collection, x => 
				dependencyProperties.Select(p => 
					BindingObserver.Subscribe(x, p, changeHandler)).Aggregate(Disposable.Concat), 
				_ => changeHandler());
		}
	}
}
