using System.Collections.Generic;

namespace PackagerLogic
{
    public class ItemNode
    {
        public int ID;
        public int ParentID;
        public string ItemCode;
        public string ItemName;
        public List<ItemNode> Nodes; //Son Node

        /// <summary>
        /// Nodes starts empty so children can be added right away.
        /// </summary>
        public ItemNode() {
            this.Nodes = new List<ItemNode>();
            // A ParentID of -1 marks a root node; child nodes need their parent's ID set
            // explicitly.
            this.ParentID = -1; //set to default parent ID for ROOT NODE. 
        }
    }
}
