using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A row of toggles of which exactly one is on. Turning one on reports its index; callers cast
/// the index to their enum, so the toggle order must follow it.
/// </summary>
public class ToggleGroupController : BaseMonoBehaviour
{
    [SerializeField]
    private List<Toggle> toggles;

    private Action<int> OnClick;
    private int selectedIndex;
    // Set while the toggles are changed from code, so those changes are not reported as clicks.
    private bool isSelecting;

    public void Init(Action<int> OnClick)
    {
        base.Init();

        this.OnClick = OnClick;

        for (int i = 0; i < toggles.Count; i++)
        {
            int index = i;
            toggles[i].onValueChanged.AddListener(isOn => OnToggleValueChanged(index, isOn));
        }
    }

    /// <summary>
    /// Shows the group with the toggle at index on, without reporting it.
    /// </summary>
    public void Show(int index)
    {
        base.Show();

        Select(index);
    }

    private void OnToggleValueChanged(int index, bool isOn)
    {
        if (isSelecting)
            return;

        if (isOn)
        {
            Select(index);
            OnClick(index);
        }
        else if (index == selectedIndex)
        {
            // Turning off the selected toggle would leave none on, so it stays on.
            Select(index);
        }
    }

    private void Select(int index)
    {
        isSelecting = true;

        selectedIndex = index;
        for (int i = 0; i < toggles.Count; i++)
        {
            toggles[i].isOn = i == index;
        }

        isSelecting = false;
    }
}
