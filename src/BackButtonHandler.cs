/*
 * Handles the Escape key for a menu. When the back button is hidden, the app quits. Otherwise
 * Action steps back one menu through a list of deactivate/activate pairs, and a pair marked
 * isDisable hides the back button after its step, so the next Escape quits.
 */
using UnityEngine;

[System.Serializable]
public class ActivateAndDeactivateMenu
{
    public GameObject DeactivateMenu, ActivateMenu;
    /// <summary>
    /// When set, applying this pair also hides the back button.
    /// </summary>
    public bool isDisable;
}

public class BackButtonHandler : MonoBehaviour {

    public ActivateAndDeactivateMenu[] MenusCombinations;
    public GameObject backButton;

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!backButton.activeSelf)
            {
                // Application.Quit has no effect in the Unity editor.
                Application.Quit();
            }
            else
            {
                Action();
            }

        }
    }

    public void Action()
    {
        // The first pair in array order whose menu is open is applied, one step a press.
        for (int i = 0; i < MenusCombinations.Length; i++)
        {
            if (MenusCombinations[i].DeactivateMenu.activeSelf)
            {
                MenusCombinations[i].ActivateMenu.SetActive(true);
                MenusCombinations[i].DeactivateMenu.SetActive(false);
                if (MenusCombinations[i].isDisable)
                {
                    backButton.SetActive(false);
                }
                break;
            }
        }
    }
}
