/*
 * Watches an XObject subtree rooted at Node and republishes its changes as NodeChange events
 * through a WeakChangeEvent. Subscription to the node's Changing and Changed events starts only on
 * first access to ChangeEvents. Changing records a pending change for the sender, capturing data
 * that is gone afterwards, and Changed pulls that record, completes it and triggers it. While
 * BeginUpdate calls are open, per-node events are suppressed, and closing the outermost update
 * fires a single NodeChange.Reset.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using C1.LiveLinq.Collections;
using C1.LiveLinq.DataStructures;

namespace C1.LiveLinq.LiveViews.Xml
{
    internal class Annotation
    {
        public readonly XObject Node;

        // what is being currently updated
        internal int _loading;

        private WeakChangeEvent<NodeChange> _changeEvents;
        public object View;
        private bool _listening;

        #region Looking into the future
        /// <summary>
        /// Holds each change between its Changing and Changed events, keyed by the changed node, so
        /// that the two handlers can share it.
        /// </summary>
        Associations<XObject, NodeChange> _upcomingChanges = new Associations<XObject,NodeChange>();
        #endregion Looking into the future

        #region Mechanics

        public Annotation(XObject node)
        {
            this.Node = node;
        }

        private void StartListening()
        {
            // Guards against subscribing twice, which would record and trigger every change twice.
            if (_listening)
            {
                return;
            }

            Node.Changing += Node_Changing;
            Node.Changed += Node_Changed;

            _listening = true;
        }


        private void Node_Changing(object sender, XObjectChangeEventArgs e)
        {
            // With no subscribers or an open update, nothing is recorded, and Changed checks the
            // same condition before it pulls.
            if ( ChangeEvents.IsEmpty || _loading > 0 )
            {
                return;
            }

            XObject node = sender as XObject;

            NodeChange change;
            if ( e.ObjectChange == XObjectChange.Name )
            {
                // name changing won't be available during Changed event
                change = new NameChange(node)
                {
                    OldName = node.GetName(),
                };
            }
            else
            {
                change = new NodeChange(node, e.ObjectChange.ToNodeChangeType());
                if ( e.ObjectChange == XObjectChange.Remove )
                {
                    // ancestors won't be available during Changed event
                    change.Ancestors = ObtainAncestors(node);
                }
            }

            _upcomingChanges.Push(node, change);
        }

        private void Node_Changed(object sender, XObjectChangeEventArgs e)
        {
            if ( ChangeEvents.IsEmpty ||  _loading > 0 )
            {
                return;
            }

            XObject node = sender as XObject;

            // Retrieves the record that Changing pushed for this same sender.
            NodeChange change = _upcomingChanges.Pull(node);

            if ( e.ObjectChange == XObjectChange.Name )
            {
                NameChange nameChange = (NameChange)change;
                nameChange.NewName = node.GetName();

                if ( nameChange.OldName == nameChange.NewName )
                {
                    // XName is not working properly here: some hash is missing
                    return;
                }
            }

            // For every change except removal, ancestors are taken after the change, so an added
            // node reports its new position.
            if ( e.ObjectChange != XObjectChange.Remove )
            {
                change.Ancestors = ObtainAncestors(node);
            }

            ChangeEvents.Trigger(change);
        }

        private XObject[] ObtainAncestors(XObject node)
        {
            // A change to Node itself gets an empty chain, which NodeChange.IsRootChange reads as
            // a root change.
            if ( ReferenceEquals(node, Node) )
            {
                return EmptyArray<XObject>.Instance;
            }

            List<XObject> nodes = new List<XObject>();
            // Walks upward from the parent, nearest first, until Node is reached; for an attribute
            // on child element c of Node the result is [c, Node].
            for ( XContainer iter = node.GetParent() ; !ReferenceEquals(iter, Node) ; iter = iter.GetParent() )
            {
                nodes.Add(iter);
            }
            nodes.Add(Node);

            return nodes.ToArray();
        }

        #endregion Mechanics

        #region Types
        public void BeginUpdate()
        {
            _loading++;
        }

        public void EndUpdate()
        {
            if ( _loading == 0 )
            {
                // shouldn't call EndUpdate without BeginUpdate
                return;
            }

            _loading--;

            // Changes during the update were dropped, so closing the outermost update sends one
            // Reset instead.
            if ( _loading == 0 && _changeEvents != null )
            {
                _changeEvents.Trigger(NodeChange.Reset);
            }
        }

        [Conditional("DEBUG")]
        private void AssertSingleAnnoitation()
        {
        }

        #endregion Types

        public WeakChangeEvent<NodeChange> ChangeEvents
        {
            get
            {
                if ( _changeEvents == null )
                {
                    _changeEvents = new WeakChangeEvent<NodeChange>(Node);

                    // Listening starts on the first access, so annotations that are never read do
                    // not subscribe to node events.
                    StartListening();
                }

                return _changeEvents;
            }
        }
    }
}
