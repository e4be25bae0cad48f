/*
 * Displays one promoted title, its uppercased name and image, and makes both the title button and
 * the download button open that title's link.
 */
using UnityEngine;
using UnityEngine.UI;

public class CrossPromoTitlePanelController : BaseMonoBehaviour
{
    [SerializeField]
    private Text titleText;
    [SerializeField]
    private RawImage titleImage;
    [SerializeField]
    private Button titleButton;
    [SerializeField]
    private Button downloadButton;

    private PromoTitleData titleData;

    public void Show(PromoTitleData titleData, Texture texture)
    {
        base.Show();
        this.titleData = titleData;

        titleText.text = titleData.displayName.ToUpper();
        titleImage.texture = texture;

        // Removing before adding leaves exactly one OpenTitleURL listener per button across
        // repeated Show calls; it reads the titleData stored above, so it opens the latest title.
        titleButton.onClick.RemoveListener(OpenTitleURL);
        titleButton.onClick.AddListener(OpenTitleURL);
        downloadButton.onClick.RemoveListener(OpenTitleURL);
        downloadButton.onClick.AddListener(OpenTitleURL);
    }

    public void OpenTitleURL()
    {
        Application.OpenURL(titleData.linkURL);
    }
}
