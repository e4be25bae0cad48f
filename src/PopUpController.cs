/*
 * Shows a modal pop-up that holds either a loading indicator or a notification with text and
 * close, accept and cancel actions. `ShowNotification` stores the notification's callbacks and the
 * notification itself. `Show` draws the stored notification again, so it comes back if the pop-up
 * is hidden and shown by other code. Each button clears the stored state, hides the pop-up and
 * then runs its saved callback, so that callback can open a new notification.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopUpController : BaseMonoBehaviour
{
    #region PROPERTIES
    [SerializeField]
    GameObject contentPanel;
    [SerializeField]
    GameObject loaderPanel;
    [SerializeField]
    Text contentText;
    [SerializeField]
    Button closeButton;
    [SerializeField]
    Button acceptButton;
    [SerializeField]
    Text acceptButtonText;
    [SerializeField]
    Button cancelButton;
    [SerializeField]
    Text cancelButtonText;

    /// <summary>
    /// Replaced by each `ShowNotification`. A button click takes its callback and sets the field to
    /// null.
    /// </summary>
    Action onCloseButtonClick;
    Action onAcceptButtonClick;
    Action onCancelButtonClick;
    Notification currentNotification;
    #endregion

    #region METHODS

    public override void Init()
    {
        base.Init();

        closeButton.onClick.AddListener(OnCloseButtonClick);
        acceptButton.onClick.AddListener(OnAcceptButtonClick);
        cancelButton.onClick.AddListener(OnCancelButtonClick);
    }

    public override void Show()
    {
        base.Show();

        // Only a notification that was not closed through a button is drawn again.
        if (currentNotification != null)
            ShowNotification(currentNotification);
    }

    public void Show(Notification notification)
    {
        Show();

        ShowNotification(notification);
    }

    public override void Hide()
    {
        base.Hide();

        contentPanel.SetActive(false);
        // Hiding turns off the content, the loader and the close button, so the next `Show` starts
        // with none of them visible.
        loaderPanel.gameObject.SetActive(false);
        closeButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// Calls `base.Show` rather than this class's `Show`, so a stored notification is not drawn
    /// over the loader.
    /// </summary>
    public void ShowLoader()
    {
        base.Show();

        contentPanel.SetActive(false);
        loaderPanel.gameObject.SetActive(true);
        closeButton.gameObject.SetActive(false);
    }

    private void ShowNotification(Notification notification)
    {
        contentPanel.SetActive(true);
        loaderPanel.gameObject.SetActive(false);

        contentText.text = notification.content;
        closeButton.gameObject.SetActive(true);

        // Only the accept label comes from the notification. The text of the other buttons is not
        // changed here.
        acceptButtonText.text = notification.button;

        onAcceptButtonClick = notification.onAccept;
        onCloseButtonClick = notification.onClose;
        onCancelButtonClick = notification.onCancel;
        currentNotification = notification;
    }

    private void OnCloseButtonClick()
    {
        // State is cleared and the pop-up hidden before the callback runs, so a callback that
        // opens a new notification keeps it.
        currentNotification = null;

        // The callback is copied and the field set to null before running it, so a second click on
        // the same button does not run it again.
        Action onClose = onCloseButtonClick;
        onCloseButtonClick = null;

        Hide();

        if (onClose != null)
            onClose();
    }

    private void OnAcceptButtonClick()
    {
        currentNotification = null;

        Action onAccept = onAcceptButtonClick;
        onAcceptButtonClick = null;

        Hide();

        if (onAccept != null)
            onAccept();
    }

    private void OnCancelButtonClick()
    {
        currentNotification = null;

        Action onCancel = onCancelButtonClick;
        onCancelButtonClick = null;

        Hide();

        if (onCancel != null)
            onCancel();
    }
    #endregion
}
