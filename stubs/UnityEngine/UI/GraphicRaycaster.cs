// Stand-in for Unity's UnityEngine.UI.GraphicRaycaster: finds the UI under a pointer; nothing is laid out, so it finds nothing.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>Finds the UI under a pointer. Nothing is laid out here, so it finds nothing.</summary>
    public class GraphicRaycaster : MonoBehaviour
    {
        /// <summary>Adds the hits under the pointer to resultAppendList: none.</summary>
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
        }
    }
}
