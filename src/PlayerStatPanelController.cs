/*
 * One labelled stat with a button. Init wires the click callback, the Show overloads turn a
 * string, statistic or currency into label text, and SetActive toggles the button's interactivity
 * and its icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerStatPanelController : BaseMonoBehaviour
{
	[SerializeField]
	private Button button;

    [SerializeField]
	private GameObject buttonIcon;

	[SerializeField]
	private Text text;

	[SerializeField]
	private TextAnimationBehaviour textAnimationBehaviour;

	public void Init(System.Action onClick)
	{
		base.Init();

		button.onClick.AddListener(() => onClick());
	}

	public void Show(string text)
	{
		base.Show();

		this.text.text = text;
	}

	public void Show(Statistic statistic)
	{
		Show(statistic.value.ToString());
	}

	public void Show(Currency currency, bool withAnimation = false)
	{
		// Animation runs only when requested and a TextAnimationBehaviour is assigned; in either
		// case the text is set afterwards.
		if(withAnimation && textAnimationBehaviour != null)
		{
			textAnimationBehaviour.Show(currency.value);
		}

		Show(currency.value.ToString());
	}

	public void SetActive(bool isActive)
	{
		button.interactable = isActive;
		buttonIcon.gameObject.SetActive(isActive);
	}
}
