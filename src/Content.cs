/*
 * ContentData holds a list of tip posts; each Post stores an id, timestamp, title and body text.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ContentData
{
    public List<Post> tips = new List<Post>();

    public ContentData()
    {

    }
}

[Serializable]
public class Post
{
    public string id;
    public DateTime timestamp;
    public string title;
    public string content;

    public Post(string id, DateTime timestamp, string title, string content)
    {
        this.id = id;
        this.timestamp = timestamp;
        this.title = title;
        this.content = content;
    }

    /// <summary>
    /// Creates a fresh GUID string for the id and stamps the post with the local time.
    /// </summary>
    public Post(string title, string content) : this(Guid.NewGuid().ToString(), DateTime.Now, title, content)
    {
        
    }
}
