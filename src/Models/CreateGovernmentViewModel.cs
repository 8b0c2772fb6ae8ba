/*
 * Adds no members of its own; a page using it gets only the shared lists and flag from FvViewBase.
 */
using EVVEVAN.FV2016.Web.Models.Candidate;
using EVVEVAN.Web.UI.Model;

namespace EVVEVAN.FV2016.Web.Models
{
    using EVVEVAN.FV2016.Service.Helpers;

    public class CreateGovernmentViewModel : FvViewBase
    {
        public CreateGovernmentViewModel()
        {
        }
    }
}
