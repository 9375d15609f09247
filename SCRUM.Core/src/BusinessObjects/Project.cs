/*
 * A project is the top-level item: it extends DescriptedBusinessObject with a customer and a start
 * date. SuperiorItemID is fixed to -1, so a project never has an item above it. Releases are
 * loaded from DAORelease by project ID the first time they are read. The constructor passes the
 * shared fields, including stateID, to the base and then sets the state type to Project.
 */
using System;
using System.Collections.Generic;
using SCRUM.Core;
using SCRUM.Core.BusinessObjects;
using SCRUM.Core.DAO;
namespace SCRUM.Core.BusinessObjects
{
    [Serializable]
    public class Project : DescriptedBusinessObject
    {
        private IList<Release> releases;
        #region Member Variables
        private string customer;
        private DateTime startDate;
        #endregion
        #region Constructor
        public Project(int id, int stateID, string name, string description,
            double estimation, double progress, DateTime startDate, String customer, DateTime change)
            : base(id, name, description, estimation, progress, change, stateID)
        {
            this.StartDate = startDate;
            this.Customer = customer;
            // The state type is set here after the base constructor has run, not passed to it.
            this.stateType = State.StateTypes.Project;
        }
        #endregion
        #region Properties
        public override int SuperiorItemID
        {
            get
            {
                // This always reads -1, and the empty setter discards any value assigned to it.
                return -1;
            }
            set
            {
            }
        }
        public string Customer { 
            get => customer;
            set => customer = value;
        }
        public DateTime StartDate
        {
            get => startDate;
            set => startDate = value;
        }
        #endregion
        public IList<Release> Releases
        {
            get
            {
                // The list is loaded once and cached. Assigning a list replaces the cache, and
                // assigning null makes the next read load it again.
                if (this.releases == null)
                {
                    this.releases = DAORelease.GetAllReleasesForProject(ID);
                }
                return releases;
            }
            set
            {
                releases = value;
            }
        }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
