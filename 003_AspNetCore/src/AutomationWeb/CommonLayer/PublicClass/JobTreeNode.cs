using AutomationWeb.DataModelLayer.ViewModels;
using System.Collections.Generic;

namespace AutomationWeb.CommonLayer.PublicClass
{
    /// <summary>
    /// The org-chart tree of the send and refer dialogs (TreeViewCreator) gives each post holder a
    /// node: after the root node "1", each row of JobsChartWithUserInfo gets its post's id, plus 200
    /// as many times as that id is already taken (a post's next holder).
    /// </summary>
    public static class JobTreeNode
    {
        /// <summary>
        /// The post of a tree node, numbering the rows as the tree does; a number no node has is
        /// taken as a post id.
        /// </summary>
        public static int JobID(int nodeId, IEnumerable<JobsChartWithUserInfoViewModel> rows)
        {
            var taken = new HashSet<int> { 1 };
            foreach (var row in rows)
            {
                int id = row.JobsChartID;
                while (taken.Contains(id))
                {
                    id += 200;
                }
                taken.Add(id);
                if (id == nodeId)
                {
                    return row.JobsChartID;
                }
            }
            return nodeId;
        }
    }
}
