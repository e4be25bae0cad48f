/*
 * Shows a random tip from ContentData without repeating one until all have been shown. Show sets
 * the text but doesn't call the base Show.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TipsPanelController : BaseMonoBehaviour
{
    const string TIP_MARK = ">> ";

    [SerializeField]
    private Text tipText;

    [SerializeField]
    private ContentData contentData;

    private List<string> shownTips = new List<string>();

    public void Init(ContentData contentData)
    {
        this.contentData = contentData;
    }

    public override void Show()
    {
        int index = GetRandomTipIndex();
        shownTips.Add(contentData.tips[index].id);
        tipText.text = TIP_MARK + contentData.tips[index].content;
    }

    private int GetRandomTipIndex()
    {
        // Once every tip has been seen, the history is cleared and the cycle starts again.
        if(shownTips.Count >= contentData.tips.Count)
        {
            shownTips.Clear();
        }

        int index = Random.Range(0, contentData.tips.Count);
        // Walks forward from a random start, wrapping around, to the first unseen tip. With 4
        // tips, the tips at indexes 1 and 2 already seen, and a start of 1, it returns 3.
        while(shownTips.Contains(contentData.tips[index].id))
        {
            index = (index + 1) % contentData.tips.Count;
        }

        return index;
    }
}
