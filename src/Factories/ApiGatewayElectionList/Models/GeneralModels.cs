using System;

namespace EVVEVAN.FV2016.Web.Factories.ApiGatewayElectionList.Models.General
{
    public class Parties
    {
        /// <summary>
        /// The party's CSS hex colour, without the leading hash.
        /// </summary>
        public string Color { get; set; }
    }

    public class PartyModel
    {
        public string Name { get; set; }

        /// <summary>
        /// The party's CSS hex colour, without the leading hash.
        /// </summary>
        public string CSSColor { get; set; }
    }

    /// <summary>
    /// A comment message of a party.
    /// </summary>
    public class Message
    {
        public string RepliedMessage { get; set; }
        public DateTime Screendate { get; set; }
    }
}
