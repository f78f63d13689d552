using System;
using System.Collections.Generic;

namespace SPTreeView.Controls.Tree
{
    /// <summary>
    /// Contract a hierarchical source implements; GetChildren and HasChildren take any item,
    /// untyped.
    /// </summary>
    public interface ITreeModel
    {
        // Retrieves the children of the specified parent
        System.Collections.IEnumerable GetChildren(Object parent);

        // Determines whether or not the specified parent has any children
        bool HasChildren(Object parent);
    }
}
