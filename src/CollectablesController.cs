/*
 * Places and shows collectable boxes at spawn points for three box types: standard, gold and
 * premium. Show walks each type's index list, skips indexes that the state data already records
 * for that type, and hands the rest to ShowBox. ShowBox gets a controller from GetInactiveBox,
 * moves it to the spawn point at the box's index and shows it. GetInactiveBox reuses a controller
 * already set to that type and index, and otherwise calls InstantiateBox, which adds the new box
 * to boxControllers so later calls reuse it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CollectablesController : BaseMonoBehaviour
{
    [Header("Game Objects")]
    [SerializeField]
    List<CollectableBoxController> boxPrefabs;

    public List<Transform> standardBoxesSpawnPoints;

    public List<Transform> goldBoxesSpawnPoints;

    public List<Transform> premiumBoxesSpawnPoints;

    [Header("Data")]
    public List<CollectableBoxController> boxControllers;

    /// <summary>
    /// Builds a new list on each get, holding the boxes whose IsActive is false.
    /// </summary>
    public List<CollectableBoxController> InactiveBoxControllers
    {
        get
        {
            return boxControllers.Where(controller => !controller.IsActive).ToList();
        }
    }

    /// <summary>
    /// Example: with standardBoxesIndexes [0, 2] and state data holding a Standard box at index 2,
    /// only Standard box 0 is shown, at standardBoxesSpawnPoints[0].
    /// </summary>
    public void Show(CollectableBoxesData collectableBoxesData, CollectablesStateData collectablesStateData)
    {
        base.Show();

        collectableBoxesData.standardBoxesIndexes.ForEach(i =>
        {
            if (!collectablesStateData.boxesData.Any(data => data.boxType == CollectableBoxType.Standard && data.index == i))
            {
                // Each box has its own try, so an exception from one box, such as an index outside
                // its spawn-point list, is logged and the remaining boxes are still shown.
                try
                {
                    ShowBox(new CollectableBoxData(CollectableBoxType.Standard, i));
                }
                catch (Exception exc)
                {
                    Debug.LogException(exc);
                }
            }
        });

        collectableBoxesData.goldBoxesIndexes.ForEach(i =>
        {
            if (!collectablesStateData.boxesData.Any(data => data.boxType == CollectableBoxType.Gold && data.index == i))
            {
                try
                {
                    ShowBox(new CollectableBoxData(CollectableBoxType.Gold, i));
                }
                catch (Exception exc)
                {
                    Debug.LogException(exc);
                }
            }
        });

        collectableBoxesData.premiumBoxesIndexes.ForEach(i =>
        {
            if (!collectablesStateData.boxesData.Any(data => data.boxType == CollectableBoxType.Premium && data.index == i))
            {
                try
                {
                    ShowBox(new CollectableBoxData(CollectableBoxType.Premium, i));
                }
                catch (Exception exc)
                {
                    Debug.LogException(exc);
                }
            }
        });

    }

    public override void Hide()
    {
        base.Hide();

        // Hides every box that was created, not only the ones the last Show call displayed.
        boxControllers.ForEach(controller =>
        {
            controller.Hide();
        });
    }

    void ShowBox(CollectableBoxData collectableBoxData)
    {
        CollectableBoxController collectableBoxController = GetInactiveBox(collectableBoxData);

        // The box index picks the spawn point within its type's list, so it must be within that
        // list's range or the indexer throws.
        switch (collectableBoxData.boxType)
        {
            case CollectableBoxType.Standard:
                collectableBoxController.transform.position = standardBoxesSpawnPoints[collectableBoxData.index].position;
                break;
            case CollectableBoxType.Gold:
                collectableBoxController.transform.position = goldBoxesSpawnPoints[collectableBoxData.index].position;
                break;
            case CollectableBoxType.Premium:
                collectableBoxController.transform.position = premiumBoxesSpawnPoints[collectableBoxData.index].position;
                break;
        }

        collectableBoxController.Show(collectableBoxData);
    }

    CollectableBoxController GetInactiveBox(CollectableBoxData collectableBoxData)
    {
        // Matches on type and index only, not on IsActive, so the controller that last held this
        // box is taken again.
        CollectableBoxController collectableBoxController = boxControllers.FirstOrDefault(controller =>
        {
            if (controller.boxData.boxType == collectableBoxData.boxType && controller.boxData.index == collectableBoxData.index)
            {
                return true;
            }
            else
            {
                return false;
            }
        });

        if (collectableBoxController == null)
        {
            collectableBoxController = InstantiateBox(collectableBoxData);
        }

        return collectableBoxController;
    }

    CollectableBoxController InstantiateBox(CollectableBoxData collectableBoxData)
    {
        // Casts each prefab's Data to CollectableBoxData to compare types; if no prefab matches,
        // FirstOrDefault gives null and reading gameObject throws.
        GameObject boxPrefabGameObject = boxPrefabs.FirstOrDefault(p => (p.Data as CollectableBoxData).boxType == collectableBoxData.boxType).gameObject;

        // Parented under this controller's transform.
        CollectableBoxController collectableBoxController = Instantiate(boxPrefabGameObject.gameObject, transform).GetComponent<CollectableBoxController>();
        collectableBoxController.Init();

        boxControllers.Add(collectableBoxController);

        return collectableBoxController;
    }
}
