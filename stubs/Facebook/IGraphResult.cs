// Stand-in for Facebook's Facebook.Unity.IGraphResult: the answer to a Graph API query.
using System.Collections.Generic;

namespace Facebook.Unity
{
    /// <summary>The answer to a Graph API query.</summary>
    public interface IGraphResult : IResult
    {
        /// <summary>The answer's JSON object; nested objects are dictionaries too.</summary>
        IDictionary<string, object> ResultDictionary { get; }
    }
}
