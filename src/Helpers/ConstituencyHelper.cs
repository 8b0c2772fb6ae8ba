/*
 * Maps the constituency service's greater constituencies into GreaterConstituency page models,
 * using the mapping engine the caller passes in.
 */
using System.Collections.Generic;
using AutoMapper;
using EVVEVAN.FV2016.Service.Interfaces;
using EVVEVAN.FV2016.Web.Models.Constituency;

namespace EVVEVAN.FV2016.Web.Helpers
{
    public static class ConstituencyHelper
    {
        /// <summary>
        /// Every greater constituency with its constituencies, as page models.
        /// </summary>
        public static List<GreaterConstituency> AllConstituencies(IMappingEngine mappingEngine, IConstituencyService constituencyService)
        {
            // The service result passes to the mapper unfiltered, so the list keeps whatever order
            // and content the service returns.
            return mappingEngine.Map<List<GreaterConstituency>>(constituencyService.GetGreaterConstituencies());
        }
    }
}
