/*
 * Event data naming a kind of index change and the IndexDefinition it concerns; a definition is
 * demanded only for Add and Remove, and neither value can change after construction.
 */
using System;

namespace C1.LiveLinq.Indexing
{
    internal class IndexChangedEventArgs<T> : EventArgs
    {
        public IndexDefinition<T> Definition { get; private set; }

        public IndexChangeType ChangeType { get; private set; }

        public IndexChangedEventArgs(IndexChangeType changeType, IndexDefinition<T> definition)
        {
            // Definition may be null for other change types
            if (changeType == IndexChangeType.Add || changeType == IndexChangeType.Remove)
            {
                Argument.NotNull(definition, "definition");
            }

            ChangeType = changeType;
            Definition = definition;
        }
    }
}
