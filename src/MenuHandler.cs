/*
 * Button handlers for the main menu navigate by switching panels on and off. The main menu leads
 * to mode select, then to an environment list that loads a game scene. The main menu also leads to
 * the shop, which branches to a primary or a secondary gun browser. Each browser steps through an
 * array of gun models, shows the one at its index and resets to the first gun on leaving.
 */
using UnityEngine;

public class MenuHandler : MonoBehaviour {

    public GameObject MainMenu;
    public GameObject PrimaryWeapon_panel;
    public GameObject SecondaryWeapon_panel;
    public GameObject ModeSel;
    public GameObject LiveEnvironment;
    public GameObject Loading;
    public GameObject TTM_EnvironmentSel;
    public GameObject SurvivalMode_EnvironmentSel;
    public GameObject PriGunsFolder;
    public GameObject SecGunsFolder;
    public GameObject[] SecGUNS;
    public GameObject[] PriGUNS;
    /// <summary>
    /// The attribute covers only SecGunIndex; PriGunIndex on the next line still appears in the
    /// Inspector.
    /// </summary>
    [HideInInspector]
    public int SecGunIndex = 0;
    public int PriGunIndex = 0;
    public GameObject PS_WeaponSel;

    void Start () {

    }
	
	
	void Update () {
	
	}

    public void Play()
    {
        ModeSel.SetActive(true);
        MainMenu.SetActive(false);
        LiveEnvironment.SetActive(false);
    }
    public void ModeSelBack()
    {
        ModeSel.SetActive(false);
        MainMenu.SetActive(true);
        LiveEnvironment.SetActive(true);
    }
    public void TTM_EnvironmentSelBack()
    {
        ModeSel.SetActive(true);
        TTM_EnvironmentSel.SetActive(false);

    }
    public void SM_EnvironmentSelBack()
    {
        ModeSel.SetActive(true);
        SurvivalMode_EnvironmentSel.SetActive(false);
    }
    public void TTM_EnvironmentSelect()
    {
        TTM_EnvironmentSel.SetActive(true);
        ModeSel.SetActive(false);
    }
    public void SM_EnvironmentSelect()
    {
        SurvivalMode_EnvironmentSel.SetActive(true);
        ModeSel.SetActive(false);
    }
    public void TTM_Environment01()
    {
        // Single mode replaces every currently loaded scene with the named one.
        UnityEngine.SceneManagement.SceneManager.LoadScene("TimeTrialMode1",UnityEngine.SceneManagement.LoadSceneMode.Single);
        Loading.SetActive(true);
    }
    public void TTM_Environment02()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("TimeTrialMode2", UnityEngine.SceneManagement.LoadSceneMode.Single);
        Loading.SetActive(true);
    }
    public void SM_Environment01()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("SurvivalMode1", UnityEngine.SceneManagement.LoadSceneMode.Single);
        Loading.SetActive(true);
    }
    public void SM_Environment02()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("SurvivalMode2", UnityEngine.SceneManagement.LoadSceneMode.Single);
        Loading.SetActive(true);
    }
    public void Shop_Pnl()
    {
        MainMenu.SetActive(false);
        PS_WeaponSel.SetActive(true);
    }
    /// <summary>
    /// Shop_Pnl leaves LiveEnvironment as it is, but returning switches it back on, because the gun
    /// browsers turn it off.
    /// </summary>
    public void Shop_PnlBack()
    {
        MainMenu.SetActive(true);
        LiveEnvironment.SetActive(true);
        PS_WeaponSel.SetActive(false);
    }
    
    public void SecondaryWeaponpnl()
    {
        SecondaryWeapon_panel.SetActive(true);
        LiveEnvironment.SetActive(false);
        PS_WeaponSel.SetActive(false);
        SecGunsFolder.SetActive(true);
    }
    public void PrimaryyWeaponpnl()
    {
        PrimaryWeapon_panel.SetActive(true);
        LiveEnvironment.SetActive(false);
        PS_WeaponSel.SetActive(false);
        PriGunsFolder.SetActive(true);
    }

    public void S_NextGun()
    {
        // The bound check stops at the last gun: with three guns and index 2, nothing changes.
        // Only the current and next models are toggled, so one gun stays visible as long as the
        // visible one is the one at the index.
        if(SecGunIndex < SecGUNS.Length - 1)
        {
            SecGUNS[SecGunIndex].SetActive(false);
            SecGUNS[SecGunIndex + 1].SetActive(true);
            SecGunIndex++;
        }
    }
    public void S_PreviousGun()
    {
        // Mirrors S_NextGun; at index 0 the call does nothing.
        if (SecGunIndex > 0)
        {
            SecGUNS[SecGunIndex].SetActive(false);
            SecGUNS[SecGunIndex - 1].SetActive(true);
            SecGunIndex--;
        }
    }

    public void S_GunSelBack()
    {
        PS_WeaponSel.SetActive(true);
        LiveEnvironment.SetActive(true);
        SecondaryWeapon_panel.SetActive(false);
        SecGunsFolder.SetActive(false);
        // Resets to the first gun and hides the rest, so reopening the browser starts from index
        // 0. SecGUNS must hold at least one entry, or indexing 0 throws.
        SecGunIndex = 0;
        SecGUNS[0].SetActive(true);
        for(int i = 1; i < SecGUNS.Length; i++)
        {
            SecGUNS[i].SetActive(false);
        }
    }

    public void P_NextGun()
    {
        // Same stepping as S_NextGun, on the primary array and index.
        if (PriGunIndex < PriGUNS.Length - 1)
        {
            PriGUNS[PriGunIndex].SetActive(false);
            PriGUNS[PriGunIndex + 1].SetActive(true);
            PriGunIndex++;
        }
    }
    public void P_PreviousGun()
    {
        if (PriGunIndex > 0)
        {
            PriGUNS[PriGunIndex].SetActive(false);
            PriGUNS[PriGunIndex - 1].SetActive(true);
            PriGunIndex--;
        }
    }

    public void P_GunSelBack()
    {
        PS_WeaponSel.SetActive(true);
        PrimaryWeapon_panel.SetActive(false);
        LiveEnvironment.SetActive(true);
        PriGunsFolder.SetActive(false);
        // Same reset as S_GunSelBack for primary guns; PriGUNS must not be empty.
        PriGunIndex = 0;
        PriGUNS[0].SetActive(true);
        for (int i = 1; i < PriGUNS.Length; i++)
        {
            PriGUNS[i].SetActive(false);
        }
    }
}
