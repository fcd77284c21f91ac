/*
 * Describes one change in a watched XML tree: the changed node, the kind of change and its
 * ancestor chain, listed from the nearest parent up to the watched root. A shared Reset instance
 * with no node stands for a bulk refresh. CutAncestors trims the root end of the chain through the
 * virtual Clone, so NameChange keeps its old and new names in the trimmed copy.
 */
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using C1.LiveLinq.Collections;
using SmartAssembly.Attributes;

namespace C1.LiveLinq.LiveViews.Xml
{
    internal class NodeChange : IValidatable
    {
        public XObject ChangedNode;
        public XObject[] Ancestors;
        public NodeChangeType Type;

        /// <summary>
        /// Shared sentinel with a null node and no ancestors; ToString special-cases it before it
        /// reads either.
        /// </summary>
        public static readonly NodeChange Reset = new NodeChange(null, NodeChangeType.Reset);

        /// <summary>
        /// An empty chain means the changed node is the watched root itself.
        /// </summary>
        public bool IsRootChange
        {
            get
            {
                return Ancestors.Length == 0;
            }
        }

        public NodeChange(XObject changedNode, NodeChangeType type)
        {
            ChangedNode = changedNode;
            Type = type;
        }

        public override string ToString()
        {
            if ( Type == NodeChangeType.Reset )
            {
                return "Reset";
            }

            StringBuilder sb = new StringBuilder();

            sb.Append("Type = ").Append(Type);
            sb.Append("; Type = ").Append(ChangedNode.NodeType);

            AppendAdditionalInfo(sb);

            sb.AppendLine().Append("; Node: ").Append(ChangedNode.ToDebugString());
            sb.AppendLine().Append("Ancestors {");
            foreach ( XObject ancestor in Ancestors )
            {
                sb.Append('\t').Append(ancestor.ToDebugString()); ;
                sb.AppendLine();
            }
            sb.Append("}");

            return sb.ToString();
        }

        protected virtual void AppendAdditionalInfo(StringBuilder sb)
        {
        }

        /// <summary>
        /// Removes count entries from the end of the chain, which is the root side; [p, q, root]
        /// with count 1 gives [p, q]. A count of zero returns this same instance, not a copy.
        /// </summary>
        public NodeChange CutAncestors(int count)
        {
            if ( count == 0 )
            {
                return this;
            }

            if ( count == Ancestors.Length )
            {
                // Cutting the whole chain uses the shared empty array, which turns the copy into a
                // root change.
                return Clone(EmptyArray<XObject>.Instance);
            }

            XObject[] ancestors = new XObject[Ancestors.Length - count];
            System.Array.Copy(Ancestors, ancestors, ancestors.Length);
            return Clone(ancestors);
        }

        /// <summary>
        /// Subclasses override this so that their extra fields survive CutAncestors.
        /// </summary>
        protected virtual NodeChange Clone(XObject[] ancestors)
        {
            return new NodeChange(ChangedNode, Type) { Ancestors = ancestors };
        }

        /// <summary>
        /// Because of the Conditional attribute, direct calls to this method are compiled only in
        /// DEBUG builds.
        /// </summary>
        [Conditional("DEBUG")]
        public virtual void Validate()
        {
        }

        /// <summary>
        /// Forwards calls made through the interface to the virtual method, so overrides such as
        /// NameChange's are reached.
        /// </summary>
        [DoNotObfuscate]
        void IValidatable.Validate()
        {
            Validate();
        }
    }

    internal class NameChange : NodeChange
    {
        public XName NewName;
        public XName OldName;

        public NameChange(XObject changedNode)
            : base(changedNode, NodeChangeType.Name)
        {
        }

        protected override void AppendAdditionalInfo(System.Text.StringBuilder sb)
        {
            sb.Append("; New name = ").Append(NewName).
                Append("; Old name = ").Append(OldName);
        }

        /// <summary>
        /// Copies both names, because the Changing event is the only place where the old name is
        /// still available.
        /// </summary>
        protected override NodeChange Clone(XObject[] ancestors)
        {
            return new NameChange(ChangedNode)
            {
                NewName = NewName,
                OldName = OldName,
                Ancestors = ancestors
            };
        }

        public override void Validate()
        {
        }
    }
}
