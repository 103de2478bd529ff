// The scenes the scripts look up, in build order, and the level prefabs they load. Objects are blank
// but for what the scripts look up or the buttons call; clips are blank placeholders.
using System;
using EVP;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside Engine.Load after the old scene's objects are destroyed; what it
/// creates is woken and started once it returns.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The one address both Rate Us buttons open.
    /// </summary>
    const string RateUrl = "https://example.com/rate";
    /// <summary>
    /// One clip shared by the two menu managers as their click sound.
    /// </summary>
    static readonly AudioClip Click = new AudioClip("Click");
    /// <summary>
    /// AddScene appends to the build list on every call, so without this guard a second
    /// Program.Start would register every scene twice.
    /// </summary>
    static bool registered;

    public static void Register()
    {
        if (registered)
            return;
        registered = true;
        // Registration order is the build order: Menu is index 0, VehicleSelection 1, Level 2 and
        // Level1 3, which is what Application.loadedLevel and LoadLevel(int) see.
        Engine.AddScene("Menu", Menu);
        Engine.AddScene("VehicleSelection", VehicleSelection);
        Engine.AddScene("Level", LevelPicker);
        // The mission scene is registered as Level1 and built by Mission; the levels themselves
        // are prefabs loaded from Resources.
        Engine.AddScene("Level1", Mission);
        for (int episode = 1; episode <= 2; episode++)
            for (int level = 1; level <= 11; level++)
            {
                // Declared inside the loop so each lambda captures its own name rather than the
                // shared loop counters; episode 2, level 11 gives E2L11 at path Levels/1/E2L11, 22
                // prefabs in all.
                string name = "E" + episode + "L" + level;
                Resources.Add("Levels/1/" + name, new Prefab(name, () => Level(name)));
            }
        Resources.Add("Nos", new AudioClip("Nos"));
    }

    /// <summary>
    /// Sets tag and parent before the active state; objects made with active false start hidden.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.transform.parent = parent == null ? null : parent.transform;
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        return Obj(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// The host's click command runs the wired onClick directly.
    /// </summary>
    static GameObject Btn(string name, GameObject parent, Action onClick)
    {
        Button button = Add<Button>(name, parent);
        button.onClick = onClick;
        return button.gameObject;
    }

    static void Menu()
    {
        Add<GoogleAnalytics>("GoogleAnalytics");
        MenuManager menu = Add<MenuManager>("MenuManager");
        menu.gameObject.AddComponent<AudioSource>();
        menu.impact = Click;
        // The loading screen starts hidden and the quit panel shown; Tilt passes true and Touch
        // false to MobileControls.
        menu.LoadingScreen = Obj("LoadingScreen", null, false);
        menu.quitPanel = Obj("QuitPanel");
        Btn("Yes", menu.quitPanel, menu.ExitTheGame);
        Btn("No", menu.quitPanel, menu.BackToMain);
        menu.GameControls = Obj("GameControls");
        Btn("Tilt", menu.GameControls, () => menu.MobileControls(true));
        Btn("Touch", menu.GameControls, () => menu.MobileControls(false));
        menu.mainpanel = Obj("MainPanel");
        Btn("Play", menu.mainpanel, () => menu.LoadLevel("VehicleSelection"));
        Btn("RateUs", menu.mainpanel, () => menu.OpenUrl(RateUrl));
        Btn("Controls", menu.mainpanel, menu.ControlsScreen);
    }

    static void VehicleSelection()
    {
        Add<GoogleAnalytics>("GoogleAnalytics");
        SelectionMenu menu = Add<SelectionMenu>("SelectionMenu");
        menu.gameObject.AddComponent<AudioSource>();
        menu.impact = Click;
        // Only T1 starts shown. The five arrays are parallel by vehicle index, so T3 at index 2
        // has price 1000, Accel 80, Nitro 3, Controlling 70 and TopSpeed 160.
        menu.Vehicle = new[] { Obj("T1"), Obj("T2", null, false), Obj("T3", null, false), Obj("T4", null, false) };
        menu.prices = new[] { 1, 500, 1000, 2000 };
        menu.Accel = new[] { 60, 70, 80, 90 };
        menu.Nitro = new[] { 1, 2, 3, 4 };
        menu.Controlling = new[] { 50, 60, 70, 80 };
        menu.TopSpeed = new[] { 120, 140, 160, 180 };
        menu.VehiclePrice = Obj("VehiclePrice", null, false);
        menu.PurchasedText = Obj("PurchasedText");
        menu.LoadingScreen = Obj("LoadingScreen", null, false);
        Btn("Next", null, menu.NextVehicle);
        Btn("Previous", null, menu.PreviousVehicle);
        Btn("BuyNowBtn", null, menu.BuyVehicleNow);
        Btn("WatchVideo", null, menu.WatchVideoFun);
        Btn("Play", null, () => menu.LoadLevel("Level"));
        // A bare object with nothing but its name.
        Obj("UnabletoPurchase");
        Add<Text>("PriceOfCar");
        // The money text gets an Animator that starts disabled.
        Add<Text>("PlayersMoneyPref").gameObject.AddComponent<Animator>().enabled = false;
        Add<Text>("Txt_AdColony");
    }

    static void LevelPicker()
    {
        Add<GoogleAnalytics>("GoogleAnalytics");
        levelsController levels = Add<levelsController>("levelsController");
        // Every environment image starts hidden and only the first episode's level list is shown.
        levels.EImage = new[] { Obj("E1Image", null, false), Obj("E2Image", null, false), Obj("E3Image", null, false) };
        levels.ELevels = new[] { Obj("E1Levels"), Obj("E2Levels", null, false), Obj("E3Levels", null, false) };
        levels.LoadingScreen = Obj("LoadingScreen", null, false);
        foreach (string environment in new[] { "E1", "E2", "E3" })
            Btn(environment, null, () => levels.OpenEnvroinment(environment));
        for (int episode = 1; episode <= 2; episode++)
            for (int level = 1; level <= 11; level++)
            {
                string name = "E" + episode + "L" + level;
                // Episode 2 buttons go under E2Levels, which starts hidden; E3Levels gets no
                // buttons. The name is declared per iteration so each button opens its own level.
                GameObject button = Btn(name, levels.ELevels[episode - 1], () => levels.OpenLevel(name));
                // Every level but E1L1 gets a LockUnLock and a child Lock image.
                if (name != "E1L1")
                {
                    button.AddComponent<LockUnLock>();
                    Add<Image>("Lock", button);
                }
            }
        Btn("Back", null, levels.BackToVehicles);
    }

    static void Mission()
    {
        Add<GoogleAnalytics>("GoogleAnalytics");
        GameManger game = Add<GameManger>("GameManger");
        // Four trucks, all hidden and tagged Player, each with physics, a vehicle controller, a
        // crash sound and a damage bar with hidden Smoke and Explosion children.
        game.CurVehicel = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject truck = game.CurVehicel[i] = Obj("T" + (i + 1), null, false, "Player");
            truck.AddComponent<Rigidbody>();
            truck.AddComponent<Collider>();
            truck.AddComponent<VehicleController>();
            truck.AddComponent<AudioSource>().clip = new AudioClip("Crash");
            DamageBar damage = truck.AddComponent<DamageBar>();
            damage.Blast = new AudioClip("Blast");
            damage.DamageEffects = new[] { Obj("Smoke", truck, false), Obj("Explosion", truck, false) };
        }
        // Only T4 gets a PoliceSiren; the chained assignment gives it and the manager the same
        // hidden Siren child of T4.
        game.ObjectPoliceSiren = game.CurVehicel[3].AddComponent<PoliceSiren>().Siren = Obj("Siren", game.CurVehicel[3], false);
        game.MainPanel = Obj("MainPanel");
        Obj("DamageBar", game.MainPanel);
        game.fuel = Obj("Fuel", game.MainPanel).GetComponent<RectTransform>();
        game.NosText = Add<Text>("NosText", game.MainPanel);
        game.SpeedTxt = Add<Text>("SpeedTxt", game.MainPanel);
        game.OptionsPanel = Obj("OptionsPanel");
        Btn("ResetCar", game.OptionsPanel, game.ResetTheCar);
        Btn("CameraBtn", game.OptionsPanel, game.RestCamera);
        game.SirenBtn = Btn("SirenBtn", game.OptionsPanel, game.PoliceSiren);
        Btn("RateUs", game.OptionsPanel, () => game.OpenUrl(RateUrl));
        Btn("Menu", game.OptionsPanel, () => game.LoadLevel("Menu"));
        game.ControlsPanel = Obj("ControlsPanel");
        game.BtnsInputControls = Obj("BtnsInputControls", game.ControlsPanel);
        // Bare objects with no Button, so "click" refuses them, while their names match the host's
        // driving buttons so "hold" and "release" reach the touch input manager.
        foreach (string name in new[] { "Race", "Reverse", "Brake", "Left", "Right" })
            Obj(name, game.BtnsInputControls);
        // Unlike the menu's, this quit panel starts hidden.
        game.quitPanel = Obj("QuitPanel", null, false);
        Btn("Yes", game.quitPanel, game.QuitTheGame);
        Btn("No", game.quitPanel, game.BackToGame);
        game.MissionSccessPanel = Obj("SuccessPanel");
        Btn("Refill", game.MissionSccessPanel, game.FuelRefillBtn);
        Btn("Next", game.MissionSccessPanel, game.LoadNextLevel);
        game.MissionFailedPanel = Obj("FailedPanel");
        Btn("SaveMe", game.MissionFailedPanel, game.SaveMeBtnFunc);
        Btn("Restart", game.MissionFailedPanel, game.RestartTheGame);
        game.FuelEmpty = Obj("FuelEmpty");
        game.FuelEndsText = Add<Text>("FuelEndsText", game.FuelEmpty);
        game.IASMangr = Obj("IASMangr");
        game.AirportWalls = Obj("AirportWalls");
        game.FinishedIAS = Add<RawImage>("FinishedIAS");
        // The tag is set after creation because Add always gives new objects the Untagged default.
        Add<VehicleCameraController>("Main Camera").gameObject.tag = "MainCamera";
        Obj("Fire", null, true, "Fire");
        Add<Text>("Txt_AdColony");
        Add<TouchInputManager>("TouchInputManager");
        // The hint's hide delay is 3.
        Add<HideAfterSec>("Hint").TimeToHide = 3;
    }

    /// <summary>
    /// A level of episode 1 starts at (level, 0, 0), of episode 2 at (level, 0, 100); the respawn
    /// point is 5 further along z.
    /// </summary>
    static GameObject Level(string name)
    {
        GameObject root = Obj(name);
        // Substring(3) reads the level number after the three-character prefix and name[1] the
        // episode digit: E2L11 starts at (11, 0, 100) and respawns at (11, 0, 105).
        Vector3 start = new Vector3(int.Parse(name.Substring(3)), 0, name[1] == '1' ? 0 : 100);
        Obj("StartPos", root, true, "StartPos").transform.position = start;
        Obj("Respawn", root, true, "Respawn").transform.position = start + Vector3.forward * 5;
        // Each level holds a Destination, a Nos pickup with a Bottle child, Water with a splash
        // sound and a DestructVehicle, and a Tunnel with a CamChanger.
        Add<Destination>("Destination", root);
        Nos nos = Add<Nos>("Nos", root);
        nos.gameObject.AddComponent<AudioSource>();
        nos.Bottle = Obj("Bottle", nos.gameObject);
        GameObject water = Obj("Water", root);
        water.AddComponent<AudioSource>().clip = new AudioClip("Splash");
        water.AddComponent<DestructVehicle>();
        Add<CamChanger>("Tunnel", root);
        return root;
    }
}
