/*
 * Lists three size choices in declaration order, Large to Small, with implicit values 0, 1 and 2.
 */
namespace EVVEVAN.FV2016.Web.Models.Candidate.Configs
{
    public enum PartyLetterSize
    {
        Large,
        Medium,
        Small
    }
}
