/*
 * Holds an overall election result: its state, the counted percentage, the result type, two
 * integer shares and a list of per-area results.
 */
using System.Collections.Generic;
using EVVEVAN.FV2016.Service.Models;

namespace EVVEVAN.FV2016.Web.Models.Results
{
    public class Result
    {
        public ElectionState ElectionState { get; set; }
        public decimal CountedPercent { get; set; }
        public ResultType ResultType { get; set; }
        public int ShareRed { get; set; }
        public int ShareBlue { get; set; }
        public List<AreaResult> Results { get; set; }
    }
}
