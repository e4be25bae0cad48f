/*
 * A collectable that reacts to colliders on layer 8. It plays a sound, disables its collider,
 * spawns an optional particle effect and raises a static event with Data. When the sound has
 * finished, it hides itself. OnEnable turns the collider and renderers back on, so a hidden
 * collectable can be shown again and collected again.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CollectableController : BaseMonoBehaviour
{
    public delegate void OnTriggerEnterEventHandler(CollectableData data);
    /// <summary>
    /// The empty default handler lets the event be raised with no subscribers.
    /// </summary>
    public static event OnTriggerEnterEventHandler OnTriggerEnterEvent = (data) => { };

    [Header("Collectable")]
    [SerializeField] private CollectableData data;
    [SerializeField] private GameObject onTriggerEnterPSPrefab;

    private AudioSourceController audioSourceController;
    private ParticleSystem onTriggerEnterPS;
    private List<Renderer> rends;
    private Collider col;

    public virtual CollectableData Data
    {
        get { return data; }
    }

    private void Awake()
    {
        // Awake runs before OnEnable, so the renderer list exists when OnEnable first uses it.
        rends = GetComponentsInChildren<Renderer>().ToList();
        col = GetComponent<Collider>();
    }

    private void OnEnable()
    {
        rends.SetActive(true);
        col.enabled = true;
    }

    private void OnTriggerEnter(Collider other)
    {
        // Colliders on any other layer are ignored.
        if (other.gameObject.layer != 8)
        {
            return;
        }

        StartCoroutine(OnTriggerEnterRoutine());
    }

    private IEnumerator OnTriggerEnterRoutine()
    {
        // The audio controller is looked up lazily on the first pickup and cached for later ones.
        if (audioSourceController == null)
        {
            audioSourceController = GetComponent<AudioSourceController>();
        }
        audioSourceController.Play();
        // Disables the collider before anything else, so overlaps during the sound cannot start a
        // second routine.
        col.enabled = false;
        InstantiateOnTriggerEnterPS();
        // Uses the virtual Data property, so subclasses can choose what payload is sent.
        OnTriggerEnterEvent(Data);
        // Polls every 0.1 seconds, so Hide can run up to about 0.1 seconds after the sound ends.
        while (audioSourceController.IsPlaying)
        {
            yield return new WaitForSeconds(0.1f);
        }
        Hide();
    }

    private void InstantiateOnTriggerEnterPS()
    {
        if (onTriggerEnterPSPrefab == null)
        {
            return;
        }
        // Parents the effect to the VFXSystem singleton rather than to this object, so the effect
        // does not depend on this object after it hides.
        onTriggerEnterPS = Instantiate(onTriggerEnterPSPrefab, MonoBehaviourSingleton<VFXSystem>.Instance.transform).GetComponent<ParticleSystem>();
        onTriggerEnterPS.transform.position = transform.position;
        onTriggerEnterPS.Play();
    }
}
