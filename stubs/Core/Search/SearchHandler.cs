// Stand-in for the maker's search service (BrariVan.Core.Search): the handle of a search, holding the terms and
// the ids of the objects that matched them.
using System.Collections.Generic;

namespace BrariVan.Core.Search
{
    public class SearchHandler
    {
        public SearchHandler(string searchTerms, IEnumerable<int> matchedIds)
        {
            SearchTerms = searchTerms;
            MatchedIds = new List<int>(matchedIds);
        }

        public string SearchTerms { get; private set; }

        public IList<int> MatchedIds { get; private set; }
    }
}
