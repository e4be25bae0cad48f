/*
 * Keeps the minimap image placed for the vehicle. The vehicle's world x and z are passed through
 * ExtensionMethods.Map, from the world range in mapCoords to the range in minimapCoords. This
 * happens on each currentPosition change and once on Show.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class MinimapPanelController : DataBindingMonoBehaviour
{
    [SerializeField]
    private List<Vector2> mapCoords;

    [SerializeField]
    private List<Vector2> minimapCoords;
    
    [SerializeField]
    private RectTransform map;

    public void Show(VehicleControllerData vehicleControllerData)
    {
        BindField(vehicleControllerData, "currentPosition", () => CenterMiniMapPosition(vehicleControllerData.currentPosition));

        CenterMiniMapPosition(vehicleControllerData.currentPosition);
    }

    private void CenterMiniMapPosition(Vector3 position)
    {
        // World z becomes minimap y. Both lists need at least two entries, with indexes 0 and 1 as
        // the ends of each range.
        Vector2 minimapPosition = new Vector2(position.x, position.z);
        minimapPosition.x = ExtensionMethods.Map(minimapPosition.x, mapCoords[0].x, mapCoords[1].x, minimapCoords[0].x, minimapCoords[1].x); 
        minimapPosition.y = ExtensionMethods.Map(minimapPosition.y, mapCoords[0].y, mapCoords[1].y, minimapCoords[0].y, minimapCoords[1].y); 

        map.localPosition = minimapPosition;
    }
}
