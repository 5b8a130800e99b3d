// The start: plays one car-mode run of the CarPlay scene at 30 frames a second, from the prefs the
// menus would have set, steering and firing through the HUD's own handlers as a player would.
// Arguments: level control vehicle gun (defaults 0 2 0 0; level 0 is the first, control 1 is tilt,
// 2 the buttons).
using System;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        int[] prefs = { 0, 2, 0, 0 };
        for (int i = 0; i < args.Length && i < prefs.Length; i++) prefs[i] = int.Parse(args[i]);
        EngineHost.Reset();
        CarPlayScene.Register();
        PlayerPrefs.SetInt("level", prefs[0]);
        PlayerPrefs.SetInt("control", prefs[1]);
        PlayerPrefs.SetInt("VehicleIndex", prefs[2]);
        PlayerPrefs.SetInt("gunindex", prefs[3]);
        Application.LoadLevel("CarPlay");
        EngineHost.Frame();

        // Off the traffic lane: right by the arrow key in button mode, by tilt in tilt mode.
        EngineHost.Press(KeyCode.RightArrow);
        EngineHost.SetTilt(new Vector3(1, 0, 0));
        string[] guns = { "Topleft", "TopRight", "BottomLeft", "BottomRight " };
        string end = "time limit reached";
        for (int frame = 1; frame <= 30 * 120; frame++)
        {
            EngineHost.Frame();
            Ace_IngameUiControl hud = Ace_IngameUiControl.Static;
            if (frame % 60 == 0 && GameController.Static.isGameStarted) hud.OnButtonClick(guns[frame / 60 % 4]);
            if (frame == 30 * 6) hud.OnButtonClick("N20");
            if (frame % 30 == 0)
                Console.WriteLine("{0,3} s  distance {1,-6} kills {2,-3} cash {3,-4} nitro {4,-2} health {5:0.000}", frame / 30,
                    hud.distanceCountText.text, hud.ZombiekillsText.text, hud.cashCountText.text, hud.nitrousCount_ForButtonMode.text, hud.playerhealthimage.fillAmount);
            if (hud.completewindow.activeSelf) { end = "level " + prefs[0] + " completed"; break; }
            if (hud.GameEndMenuParent.activeSelf) { end = "run ended"; break; }
        }
        Console.WriteLine("End: " + end + "; unlocked car levels: " + PlayerPrefs.GetInt("Carunlocks") + "; best distance: " + PlayerPrefs.GetFloat("BestDistance"));
        return 0;
    }
}
