// Stand-in for the maker's search service (BrariVan.Core.Search): the handle of a search, holding the ids of the
// objects that matched its terms.
using System.Collections.Generic;

namespace BrariVan.Core.Search
{
    public class SearchHandler
    {
        public SearchHandler(IEnumerable<int> matchedIds)
        {
            MatchedIds = new List<int>(matchedIds);
        }

        public IList<int> MatchedIds { get; private set; }
    }
}
