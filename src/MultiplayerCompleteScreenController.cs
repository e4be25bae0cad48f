/*
 * Shows one panel per rival with that rival's total time, and raises static events for its two
 * buttons. Init wires the buttons; Show stores the rival list, after which Update rebuilds the
 * panels every frame, cloning extra panels when rivals outnumber them.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public partial class MultiplayerCompleteScreenController : BaseMonoBehaviour
{
	#region Fields

	[SerializeField] private List<LapPanelController> lapPanelControllers;
	[SerializeField] private Button tryAgainButton;
	[SerializeField] private Button setupButton;

	private List<RivalData> rivalsData;

	#endregion

	#region UnityMethods

	private void Update()
	{
		if (rivalsData != null)
		{
			ShowRivalsPanels();
		}
	}

	#endregion

	#region Methods

	public override void Init()
	{
		base.Init();

		tryAgainButton.onClick.AddListener(InvokePlayAgainButtonClickEvent);
		setupButton.onClick.AddListener(InvokeSetupButtonClickEvent);
	}

	public void Show(List<RivalData> rivalsData)
	{
		base.Show();

		this.rivalsData = rivalsData;
	}

	public void InvokePlayAgainButtonClickEvent()
	{
		PlayAgainButtonClickEvent();
	}

	public void InvokeSetupButtonClickEvent()
	{
		SetupButtonClickEvent();
	}
	
	private void ShowRivalsPanels()
	{
		lapPanelControllers.ForEach(panel => panel.Hide());
		
		// Example: with 2 panels and 3 rivals, i = 2 meets Count <= i, so a third panel is cloned
		// before it is shown; surplus panels stay hidden.
		for (int i = 0; i < rivalsData.Count(); i++)
		{
			if (lapPanelControllers.Count <= i)
			{
				InstantiateLapPanelController();
			}
			
			lapPanelControllers[i].Show(i, rivalsData[i].totalTime);
		}
	}

	private void InstantiateLapPanelController()
	{
		// Clones the first panel under its own parent, so at least one panel must be assigned or
		// First throws.
		var panel = Instantiate(lapPanelControllers.First(), lapPanelControllers.First().transform.parent).GetComponent<LapPanelController>();
		lapPanelControllers.Add(panel);
	}

	#endregion
}
