/*
 * Bundles what a physical scan needs to read one index: a factory for its scanner, the index
 * definition, the element sequence, and whether the optimizer created the index while planning.
 * The unassigned Empty field is the default value, whose null ScanSource makes IsEmpty true and
 * stands for "no usable index".
 */
using System;
using System.Collections.Generic;
using I = C1.LiveLinq.Indexing;
using IS = C1.LiveLinq.Indexing.Search;

namespace C1.LiveLinq.Optimization.LogicalOperators
{
    internal struct IndexSource<T>
    {
        public readonly Func<IS.IIndexScanner<T>> ScanSource;
        public readonly I.IndexDefinition<T> Definition;
        public readonly IEnumerable<T> Sequence;
        public readonly bool IndexWasCreated;
        public readonly I.IDefinitionCollection<T> Collection;

        public static IndexSource<T> Empty;

        public Type KeyType
        {
            get { return IsEmpty ? typeof(object) : Definition.KeyType; }
        }

        public IndexSource(Func<IS.IIndexScanner<T>> scanSource, I.IndexDefinition<T> definition, IEnumerable<T> sequence, bool indexWasCreated, I.IDefinitionCollection<T> collection)
        {
            Definition = definition;
            ScanSource = scanSource;
            Collection = collection;
            IndexWasCreated = indexWasCreated;
            Sequence = sequence;
        }

        /// <summary>
        /// Removes the definition from its collection only when this source created it, so indexes
        /// that already existed are left alone.
        /// </summary>
        public void FreeIfCreated()
        {
            if (IndexWasCreated)
                Collection.Remove(Definition);
        }

        public bool IsEmpty { get { return ScanSource == null; } }
    }
}
