/*
 * Adapts an SPNode hierarchy to the tree view's ITreeModel, and offers a refresh that resets check
 * states across the whole tree.
 */
using System.Collections;
using System.Collections.Generic;

namespace SolutionPackagerWizard
{
    using SPTreeView.Controls.Tree;
    public class SPNodeTreeModel : ITreeModel
    {
        SPNode _root;
        public IEnumerable GetChildren(object parent)
        {
            // A null parent is how the tree asks for its top-level items, so both queries fall
            // back to the root.
            if (parent == null)
            {
                parent = _root;
            }
            SPNode node = parent as SPNode;
            return node.ChildNodes;
        }

        public bool HasChildren(object parent)
        {
            if (parent == null)
            {
                parent = _root;
            }
            SPNode node = parent as SPNode;
            
            return node.HasChild();
        }

        public void refreshSPTree()
        {
            updateNode(Root);
        }

        /// <summary>
        /// Post-order walk: every leaf is unchecked first, then each inner node recomputes its
        /// state from its already-updated children, unless a shift-up propagation is already
        /// running on that node.
        /// </summary>
        private void updateNode(SPNode node)
        {
            if (node == null)
            {
                return;
            }

            if (node.IsLeaf)
            {
                node.setCheckedStatus(false, false);
                return;
            }

            foreach (SPNode n in node.ChildNodes)
            {
                updateNode(n);
            }

            if(!node.IsInShiftUpPropagationProgress)
            {
                node.updateByShiftUpPropagation();
            }
        }

        public SPNode Root
        {
            set { _root = value; }
            get { return _root; }
        }
    }
}
