/*
 * Top bar of player info: name, total distance, wrenches and coins, plus return, pause and
 * free-coins buttons. Stat panels and buttons only raise static events or toggle a sub-panel.
 * PlayerPanelState decides which buttons are usable and is remembered so the plain Show can
 * restore it. The three-argument Show binds to a player, after which data binding refreshes the
 * stats when the player's fields change.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PlayerPanelController : DataBindingMonoBehaviour
{
	[Header("Panels")]

	[SerializeField]
	private PlayerUserPanelController userPanelController;
	[SerializeField]
	private UserAvatarImageController userAvatarImageController;
	[SerializeField]
	private PlayerProgressionPanelController progressionPanelController;
	[SerializeField]
	private PlayerStatPanelController displayNamePanelController;
	[SerializeField]
	private PlayerStatPanelController totalDistancePanelController;
	[SerializeField]
	private PlayerStatPanelController wrenchesPanelController;
	[SerializeField]
	private PlayerStatPanelController coinsPanelController;

	[Header("Graphics")]
	
	[SerializeField]
	private Button returnButton;
	[SerializeField]
	private Button pauseButton;
	[SerializeField]
	private Button freeCoinsButton;
	
	public delegate void ReturnButtonClickEventHandler();

	public static event ReturnButtonClickEventHandler ReturnButtonClickEvent = () => { };

	public delegate void CurrencyButtonClickEventHandler(CurrencyCode currencyCode);

	public static event CurrencyButtonClickEventHandler CurrencyButtonClickEvent = (currencyCode) => { };

	public delegate void PauseButtonClickEventHandler();

	public static event PauseButtonClickEventHandler PauseButtonClickEvent = () => { };

	public delegate void FreeCoinsButtonClickEventHandler();

	public static event FreeCoinsButtonClickEventHandler FreeCoinsButtonClickEvent = () => { };

	/// <summary>
	/// The bound player; kept so binding happens again only when a different player is passed.
	/// </summary>
	private Player player;
	
	/// <summary>
	/// The last state shown; the parameterless Show reuses it, so before any state is set it holds
	/// the enum's default value.
	/// </summary>
	private PlayerPanelState currentState;

	public override void Init()
	{
		base.Init();

		userPanelController.Init();
		progressionPanelController.Init();
		
		// Name and distance panels toggle the sub-panels below; the currency panels raise
		// CurrencyButtonClickEvent with their own code.
		displayNamePanelController.Init(() => OnDisplayNamePanelButtonClick());
		totalDistancePanelController.Init(() => OnTotalDistanceButtonClick());
		wrenchesPanelController.Init(() => CurrencyButtonClickEvent(CurrencyCode.RM));
		coinsPanelController.Init(() => CurrencyButtonClickEvent(CurrencyCode.CO));

		returnButton.onClick.AddListener(() =>
		{
			ReturnButtonClickEvent();
		});

		pauseButton.onClick.AddListener(() =>
		{
			PauseButtonClickEvent();
		});

		freeCoinsButton.onClick.AddListener(() =>
		{
			FreeCoinsButtonClickEvent();
		});
	}

	public override void Show()
	{
		base.Show();

		Show(currentState);
	}

	public void Show(PlayerPanelState state)
	{
		// Calls base.Show only when inactive, so switching state while visible just updates the
		// buttons.
		if(!gameObject.activeInHierarchy)
		{
			base.Show();
		}

		currentState = state;

		ShowStateButtons(state);
	}

	public void Show(PlayerPanelState state, Player player, Level level)
	{
		// This compares references, so passing the same Player again skips InitPlayer and does not
		// bind its fields a second time.
		if(this.player == null || this.player != player)
		{
			InitPlayer(player);
		}

		displayNamePanelController.Show(player.user.DisplayName.ToUpper());
		// The DistanceToKMs result is formatted with two decimals, e.g. 3.5 shows as 3.50 KMs.
		totalDistancePanelController.Show(MagnitudeUtility.DistanceToKMs(player.statistics.TotalDistance.value).ToString("0.00") + " KMs");
		wrenchesPanelController.Show(player.currencies.wrenches);
		coinsPanelController.Show(player.currencies.coins);
		
		Show(state);

		// The avatar follows the panel, since its download needs the panel active.
		userAvatarImageController.Show(player.user);
	}

	/// <summary>
	/// The user and progression sub-panels are exclusive: opening one closes the other, and
	/// clicking the same stat again closes its panel.
	/// </summary>
	public void OnDisplayNamePanelButtonClick()
	{
		progressionPanelController.Hide();

		if(userPanelController.IsActive)
		{
			userPanelController.Hide();
		}
		else
		{
			userPanelController.Show(player);
		}
	}

	public void OnTotalDistanceButtonClick()
	{
		userPanelController.Hide();
		
		if(progressionPanelController.IsActive)
		{
			progressionPanelController.Hide();
		}
		else
		{
			progressionPanelController.Show(player.LicenseID);
		}
	}

	public void SetReturnButtonActive(bool isActive)
	{
		returnButton.gameObject.SetActive(isActive);
	}

	public void SetPauseButtonActive(bool isActive)
	{
		pauseButton.gameObject.SetActive(isActive);
	}

	/// <summary>
	/// Only makes the buttons non-interactive and hides their icons; the stat text stays visible.
	/// </summary>
	public void SetCurrencyButtonsActive(bool isActive)
	{
		wrenchesPanelController.SetActive(isActive);
		coinsPanelController.SetActive(isActive);
	}

	private void ShowStateButtons(PlayerPanelState state)
	{
		// Menus shows return and currency buttons, Track only pause, Map pause and currencies,
		// NoButtons none; any other state leaves the buttons as they were.
		switch(state)
		{
			case PlayerPanelState.Menus: 
				SetReturnButtonActive(true);
				SetPauseButtonActive(false);
				SetCurrencyButtonsActive(true);
				break;
			case PlayerPanelState.Track: 
				SetReturnButtonActive(false);
				SetPauseButtonActive(true);
				SetCurrencyButtonsActive(false);
				break;
			case PlayerPanelState.Map: 
				SetReturnButtonActive(false);
				SetPauseButtonActive(true);
				SetCurrencyButtonsActive(true);
				break;
			case PlayerPanelState.NoButtons: 
				SetReturnButtonActive(false);
				SetPauseButtonActive(false);
				SetCurrencyButtonsActive(false);
				break;
		}
	}
	
	private void InitPlayer(Player player)
	{
		this.player = player;

		// Each binding reruns the same formatting as the three-argument Show when its field
		// changes; the currency bindings pass true to animate the new value.
		BindField(player.user, "displayName", () =>
		{
			displayNamePanelController.Show(player.user.DisplayName.ToUpper());
		});

		BindField(player.statistics.TotalDistance, "value", () =>
		{
			totalDistancePanelController.Show(MagnitudeUtility.DistanceToKMs(player.statistics.TotalDistance.value).ToString("0.00") + " KMs");
		});

		BindField(player.currencies.wrenches, "value", () =>
		{
			wrenchesPanelController.Show(player.currencies.wrenches, true);
		});

		BindField(player.currencies.coins, "value", () =>
		{
			coinsPanelController.Show(player.currencies.coins, true);
		});
	}
}
