/*
 * Sets the scene skybox to the material at the sibling Dropdown's selected index.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkyboxChanger : MonoBehaviour
{
    private Dropdown _dropdown;
    public Material[] Skyboxes;
    public void Awake()
    {
        _dropdown = GetComponent<Dropdown>();
    }
    
    public void ChangeSkybox ()
    {
        RenderSettings.skybox = Skyboxes[_dropdown.value];
    }
}
