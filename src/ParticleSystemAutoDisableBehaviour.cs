using UnityEngine;

public class ParticleSystemAutoDisableBehaviour : MonoBehaviour
{
    private ParticleSystem ps;

    // Start is called before the first frame update
    void Start()
    {
        ps = GetComponent<ParticleSystem>();
    }

    private void Update()
    {
        // The null check covers a missing ParticleSystem. Once every particle is gone, the object
        // deactivates itself.
        if (ps && !ps.IsAlive())
        {
            ps.gameObject.SetActive(false);
        }
    }
}
