/*
 * Card panel helper: activation shows the panel at once, while removal first raises the animator
 * flag and RemovePanelObj later deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniToolActiveCardControlCS : MonoBehaviour
{
    public GameObject CardPanel;
    public Animator CardAnimPanel;
    public string Parameter;

    public void ActivePanel()
    {
        CardPanel.SetActive(true);
    }

    public void RemovePanel()
    {
        CardAnimPanel.SetBool(Parameter, true);
    }

    public void RemovePanelObj()
    {
        CardPanel.SetActive(false);
    }
}
