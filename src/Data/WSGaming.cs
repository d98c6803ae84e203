using System.Collections.Generic;
using System.Threading.Tasks;

using Models;

namespace Data
{
    /// <summary>
    /// Journey and team calls.
    /// </summary>
    public static class WSGaming
    {
        /// <summary>
        /// The journey of the given member, or of the user for an empty id; it is also kept in
        /// JourneyCacheData for the level pages.
        /// </summary>
        public static async Task<BRAREVELJourney> GetBrarevelJourney(string memberId)
        {
            var journey = new BRAREVELJourney();
            var body = await WSRequest.Post("gaming/GetBrarevelJourney", new Dictionary<string, object> { { "MemberId", memberId } }, "Brarevel Journey", journey.Response);
            if (body != null)
            {
                journey.Parent = body["Parent"].ToObject<BRAREVELParent>();
                JourneyCacheData.Parent = journey.Parent;
            }
            return journey;
        }

        public static async Task<MyTeamJourney> GetMyTeamJourney()
        {
            var team = new MyTeamJourney();
            var body = await WSRequest.Post("gaming/GetMyTeamJourney", new Dictionary<string, object>(), "My Team Journey", team.Response);
            if (body != null)
            {
                team.Left = body["Left"].ToObject<List<BRAREVELSide>>();
                team.Right = body["Right"].ToObject<List<BRAREVELSide>>();
            }
            return team;
        }
    }
}
