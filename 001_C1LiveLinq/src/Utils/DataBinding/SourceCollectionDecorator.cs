/*
 * Gives binding a SourceCollection that re-reads its source through a selector on each access, yet
 * keeps returning the same wrapper while that source is unchanged. The wrapper answers ITypedList
 * queries through a supplied typed list, so property metadata comes from there rather than from
 * the raw items. Lists are wrapped in a ListAdapter-based decorator and other sequences in an
 * enumerable decorator. A change of source is detected by comparing the wrapper's OriginalList
 * with the collection the selector returns.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System;
using System.Collections;
using C1.LiveLinq.Collections;
using SmartAssembly.Attributes;

namespace C1.LiveLinq.Utils.DataBinding
{
    // makes it possible to change the source collection on the fly, but still we have consistency for change-notification subscriptions
    [DoNotObfuscate]
    [DoNotPrune]
    internal class SourceCollectionDecorator
    {
        Func<IEnumerable> _sourceCollectionSelector;
        ITypedList _typedList;
        IEnumerable _sourceCollection;

        public SourceCollectionDecorator(Func<IEnumerable> sourceCollectionSelector, ITypedList typedList)
        {
            _sourceCollectionSelector = sourceCollectionSelector;
            _typedList = typedList;
        }

        [DoNotObfuscate]
        [DoNotPrune]
        public IEnumerable SourceCollection
        {
            get
            {
                // The selector runs on every read. The cached wrapper is kept only while its
                // OriginalList is the same reference as the current source (the comparison is by
                // reference); otherwise a new wrapper is built. Example: the selector returns list
                // A twice and both reads get one ListDecorator, then it returns B and a new
                // decorator wraps B.
                var sourceCollection = _sourceCollectionSelector();
                var adapter = _sourceCollection as IListAdapter;
                if (adapter == null || adapter.OriginalList != sourceCollection) _sourceCollection = null;
                if (_sourceCollection == null)
                {
                    var list = sourceCollection as IList;
                    _sourceCollection = list == null ? (IEnumerable)new EnumerableDecorator(sourceCollection, _typedList) : new ListDecorator(list, _typedList);
                }
                return _sourceCollection;
            }
        }

        internal class EnumerableDecorator : IEnumerable, ITypedList, IListAdapter
        {
            IEnumerable _enumerable;
            ITypedList _typedList;

            /// <summary>
            /// The decorator reports the exact sequence it wraps, which is what SourceCollection
            /// compares against.
            /// </summary>
            public object OriginalList { get { return _enumerable; } }

            public EnumerableDecorator(IEnumerable enumerable, ITypedList typedList)
            {
                _enumerable = enumerable;
                _typedList = typedList;
            }

            public IEnumerator GetEnumerator()
            {
                return _enumerable.GetEnumerator();
            }

            public string GetListName(PropertyDescriptor[] listAccessors)
            {
                return _typedList.GetListName(listAccessors);
            }

            public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
            {
                return _typedList.GetItemProperties(listAccessors);
            }
        }

        class ListDecorator : ListAdapter<object>, ITypedList
        {
            ITypedList _typedList;

            /// <summary>
            /// Enumeration and list access come from ListAdapter, while only the typed-list calls
            /// are redirected.
            /// </summary>
            public ListDecorator(IList list, ITypedList typedList)
                : base(list)
            {
                _typedList = typedList;
            }

            public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
            {
                return _typedList.GetItemProperties(listAccessors);
            }

            public string GetListName(PropertyDescriptor[] listAccessors)
            {
                return _typedList.GetListName(listAccessors);
            }
        }
    }
}
