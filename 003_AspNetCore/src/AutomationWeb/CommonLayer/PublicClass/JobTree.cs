using AutomationWeb.DataModelLayer;
using AutomationWeb.DataModelLayer.ViewModels;
using System.Collections.Generic;
using System.Linq;

namespace AutomationWeb.CommonLayer.PublicClass
{
    /// <summary>
    /// The org-chart tree of the send and refer pages (TreeViewCreator): the root "1", then one
    /// node per post and holder of JobsChartWithUserInfo, a post already in the tree moved on by
    /// 200 until its id is free.
    /// </summary>
    public static class JobTree
    {
        /// <summary>
        /// The active holder of the post a node stands for, the one the node names; null for a
        /// vacant post or an unknown node.
        /// </summary>
        public static string UserOfNode(ApplicationDbContex db, List<JobsChartWithUserInfoViewModel> jobs, string nodeId)
        {
            var ids = new List<int> { 1 };
            foreach (var job in jobs)
            {
                int id = job.JobsChartID;
                while (ids.Contains(id))
                {
                    id += 200;
                }
                ids.Add(id);
                if (id.ToString() == nodeId)
                {
                    return (from e in db.Tbl_EntesabJobs
                            join u in db.Users on e.UserID equals u.Id
                            where e.jobsChartID == job.JobsChartID && e.StstusEntesabJob == true
                                && u.UserFirstName == job.FirstName && u.UserFamily == job.Family
                            select e.UserID).FirstOrDefault();
                }
            }
            return null;
        }
    }
}
