using AutomationWeb.DataModelLayer.ViewModels;
using System.Collections.Generic;
using System.Linq;

namespace AutomationWeb.CommonLayer.PublicClass
{
    /// <summary>
    /// The trees of posts a record is sent or referred through (the controllers' TreeViewCreator):
    /// the root "1", then one node per post holder, its id the post's id plus 200 as long as an
    /// earlier node has that id (a second holder of the same post).
    /// </summary>
    public static class SendTreeUsers
    {
        /// <summary>
        /// The user the node nodeId stands for in the tree drawn from jobs; null for a vacant post or
        /// a node the tree does not have.
        /// </summary>
        public static string UserOfNode(List<JobsChartWithUserInfoViewModel> jobs, string nodeId)
        {
            return Nodes(jobs).Where(n => n.Id == nodeId).Select(n => n.UserID).FirstOrDefault();
        }

        /// <summary>
        /// The node the user stands at in the tree drawn from jobs; null for a user who holds no post.
        /// </summary>
        public static string NodeOfUser(List<JobsChartWithUserInfoViewModel> jobs, string userId)
        {
            return Nodes(jobs).Where(n => n.UserID == userId).Select(n => n.Id).FirstOrDefault();
        }

        private static IEnumerable<(string Id, string UserID)> Nodes(List<JobsChartWithUserInfoViewModel> jobs)
        {
            var ids = new List<string> { "1" };
            foreach (var item in jobs)
            {
                int id = item.JobsChartID;
                while (ids.Contains(id.ToString()))
                {
                    id += 200;
                }
                ids.Add(id.ToString());
                yield return (id.ToString(), item.UserID);
            }
        }
    }
}
