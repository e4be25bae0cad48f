// Stand-in for Facebook's Facebook.Unity.HttpMethod: the verb of a Graph API query.
namespace Facebook.Unity
{
    /// <summary>The verb of a Graph API query.</summary>
    public enum HttpMethod
    {
        GET
    }
}
