/*
 * A collectable that spins around its Y axis and reports its box data when it is picked up.
 */
using UnityEngine;

public class CollectableBoxController : CollectableController
{
    [Header("Collectable Box")]
    public CollectableBoxData boxData;
    [SerializeField] private float rotationSpeed = 1.0f;

    public override CollectableData Data
    {
        get { return boxData; }
    }

    private void Update()
    {
        // Turns by rotationSpeed degrees each frame.
        transform.Rotate(new Vector3(0, rotationSpeed, 0));
    }

    public void Show(CollectableBoxData boxData)
    {
        Show();
        // Stores the data after Show, and Data returns boxData, so the pickup event carries this
        // box data.
        this.boxData = boxData;
    }
}
