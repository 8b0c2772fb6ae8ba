/*
 * Holds the results read from results.json: national figures, plus a list of area results that
 * each carry party results and elected candidates. ResultsService.GetBannerData sets the election
 * state from the time and trims the area results to fit that state.
 */
using System;
using System.Collections.Generic;

namespace EVVEVAN.FV2016.Service.Models.Results
{
    /// <summary>
    /// The results at a moment of the election: its state, the national figures and the results by
    /// area.
    /// </summary>
    public class Result
    {
        /// <summary>
        /// GetBannerData sets this whatever the file holds and compares it with &lt; and ==, so the
        /// order of the ElectionState members matters; before PartyResults the area list is
        /// emptied.
        /// </summary>
        public ElectionState ElectionState { get; set; }
        public decimal CountedPercent { get; set; }
        public ResultType ResultType { get; set; }
        public int ShareRed { get; set; }
        public int ShareBlue { get; set; }
        public List<AreaResult> Results { get; set; }
    }

    public class AreaResult
    {
        /// <summary>
        /// While the state is PartyResults, only areas of type Landet are kept.
        /// </summary>
        public AreaType AreaType { get; set; }
        public ResultType ResultType { get; set; }
        public string Name { get; set; }
        public int Id { get; set; }
        public DateTime ResultGenerated { get; set; }
        public List<PartyResult> Results { get; set; }
        public List<ElectedCandidate> Elected { get; set; }
    }

    public class PartyResult
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Letter { get; set; }
        public decimal DeviationPercent { get; set; }
        public decimal SharePercent { get; set; }
        public int Mandates { get; set; }
        public int MandateDeviation { get; set; }
        public int Votes { get; set; }
    }

    public class ElectedCandidate
    {
        public int CandidateID { get; set; }
        public int AltingetID { get; set; }
        public string Name { get; set; }
        public string PartyLetter { get; set; }
        public decimal Share { get; set; }
        public string ImageUrl { get; set; }
    }

    public enum AreaType
    {
        Ukendt = 0,
        Landet = 1,
        Landsdel = 2,
        Storkreds = 3,
        Kreds = 4,
        Afstemningssted = 5
    }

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
