using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Modal pop-up that shows either a loader or a notification with close, accept and cancel buttons,
/// each routed to its notification callback.
/// </summary>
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

        // Replays a stored notification when the pop-up is reopened. It is cleared by every button
        // handler.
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
        loaderPanel.gameObject.SetActive(false);
        closeButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// Calls base.Show directly so the stored notification is not replayed over the loader.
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

        // Only the accept label comes from the notification; the cancel label keeps whatever text
        // it already had.
        acceptButtonText.text = notification.button;

        onAcceptButtonClick = notification.onAccept;
        onCloseButtonClick = notification.onClose;
        onCancelButtonClick = notification.onCancel;
    }

    private void OnCloseButtonClick()
    {
        // State is cleared before the callback runs, so a callback that opens a new notification
        // is not wiped. Hide still runs afterwards and will close that new notification.
        currentNotification = null;

        if (onCloseButtonClick != null)
            onCloseButtonClick();
        onCloseButtonClick = null;

        Hide();
    }

    private void OnAcceptButtonClick()
    {
        currentNotification = null;

        if (onAcceptButtonClick != null)
            onAcceptButtonClick();
        onAcceptButtonClick = null;

        Hide();
    }

    private void OnCancelButtonClick()
    {
        currentNotification = null;

        if (onCancelButtonClick != null)
            onCancelButtonClick();
        onCancelButtonClick = null;

        Hide();
    }
    #endregion
}
