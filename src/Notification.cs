using System;
using UnityEngine;

/// <summary>
/// Describes a message shown to the player: title, body, button label, icon and callbacks. Each
/// longer constructor chains to a shorter one and sets its own field on top, while the icon
/// overload sets only the title and icon. No constructor sets onCancel, so it has to be assigned
/// directly.
/// </summary>
public class Notification
{
    public string title;
    public string content;
    public string button;
    public NotificationIconID iconID;
    public Action onAccept;
    public Action onClose;
    public Action onCancel;

    public Notification(string title, string content)
    {
        this.title = title;
        this.content = content;
    }

    public Notification(string title, string content, Action onAccept) : this(title, content)
    {
        this.onAccept = onAccept;
    }

    public Notification(string title, string content, string button, Action onAccept) : this(title, content, onAccept)
    {
        this.button = button;
    }

    public Notification(string title, string content, string button, Action onAccept, Action onClose) : this(title, content, button, onAccept)
    {
        this.onClose = onClose;
    }

    public Notification(string title, NotificationIconID iconID)
    {
        this.title = title;
        this.iconID = iconID;
    }
}
