/*
 * Shows a wrong-way warning bound to the level's isWrongWay flag; Init starts it hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class WrongWayPanelController : DataBindingMonoBehaviour
{
    [SerializeField]
    private GameObject panel;

    public override void Init()
    {
        base.Init();

        panel.gameObject.SetActive(false);
    }

    public void Show(Level level)
    {
        Show();

        // The warning shows only when the player is going the wrong way and the level has a track
        // stage; otherwise it is hidden. It redraws only on isWrongWay changes, not on Show.
        BindField(level.play, "isWrongWay", delegate {  if(level.play.isWrongWay && level.HasTrackStage)
                                                        {
                                                            panel.gameObject.SetActive(true);
                                                        }
                                                        else
                                                        {
                                                            panel.gameObject.SetActive(false);
                                                        }});
    }
}
