// Stand-in for Facebook's graph result: the answer to a Graph API query.
using System.Collections.Generic;

namespace Facebook.Unity
{
    /// <summary>The answer to a Graph API query.</summary>
    internal class GraphResult : IGraphResult
    {
        public string Error { get; set; }
        public bool Cancelled { get; }
        public IDictionary<string, object> ResultDictionary { get; set; }
    }
}
