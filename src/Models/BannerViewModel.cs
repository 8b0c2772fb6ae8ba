/*
 * Holds the data a banner view needs: the election state, candidates both as a JSON string and as
 * a list, a post, the server time, streaming and test links, and a results model.
 */
using System;
using System.Collections.Generic;
using EVVEVAN.FV2016.Service.Models;
using EVVEVAN.FV2016.Web.Models.Candidate;
using EVVEVAN.FV2016.Web.Models.Results;
using EVVEVAN.Sosy.Model;

namespace EVVEVAN.FV2016.Web.Models
{
    public class BannerViewModel
    {
        public ElectionState ElectionState { get; set; }
        public string CandidatesJson { get; set; }
        public ScribblePost ScribblePost { get; set; }
        public DateTime Servertime { get; set; }
        public string StreamingImageUrl { get; set; }
        public string StreamingUrl { get; set; }
        public string CandidateTestUrl { get; set; }
        public List<NotSoTinyCandidate> InitialCandidates {get;set;}
        public Result Result { get; set; }
    }
}
