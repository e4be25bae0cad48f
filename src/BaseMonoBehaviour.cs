using UnityEngine;

/// <summary>
/// Base of the game's screens, panels and scene controllers. Init sets the object up once and
/// leaves it hidden; Show and Hide activate and deactivate its GameObject.
/// </summary>
public class BaseMonoBehaviour : MonoBehaviour
{
    /// <summary>
    /// True while the object is shown, that is while its own GameObject is active.
    /// </summary>
    public bool IsActive
    {
        get { return gameObject.activeSelf; }
    }

    /// <summary>
    /// Called once before first use. The object starts hidden until Show; overrides add their own
    /// set-up (listeners, children) after base.Init.
    /// </summary>
    public virtual void Init()
    {
        gameObject.SetActive(false);
    }

    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }
}
