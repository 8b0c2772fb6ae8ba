/*
 * Result kinds with explicit values 0 to 6; Nulvalg is 0 and so is the default value.
 */
namespace EVVEVAN.FV2016.Web.Models.Results
{
    public enum ResultType
    {
        Nulvalg = 0,
        ExitPoll = 1,
        Optælling = 2,
        Prognose = 3,
        Resultat = 4,
        PersonligeStemmer = 5,
        Valgte = 6
    }
}
