// The part Unity plays: the MainMenu (build index 0) and GamePlay (1) scenes built in code, as the
// scene files would hold them, with the scripts of src/ wired to their objects.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder only creates objects and wires fields. Engine.Load clears the scene first, and
/// every new GameObject joins Engine.objects as it is constructed, so whatever a builder makes
/// becomes the loaded scene. No script's Start runs until the first Engine.Frame.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Registration order fixes the build indices: MainMenu is 0 and GamePlay is 1, the numbers
    /// that Engine.Load and Application.LoadLevel(int) use. AddScene ignores a name it already
    /// holds, so calling Register again keeps the same indices.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("MainMenu", MainMenu);
        Engine.AddScene("GamePlay", GamePlay);
    }

    /// <summary>
    /// Only the object's own active flag is set here. A child made with shown true still gets no
    /// Start or Update while an ancestor is hidden, because the stub's activeInHierarchy walks up
    /// the parents.
    /// </summary>
    static GameObject Make(string name, GameObject parent, bool shown)
    {
        GameObject go = new GameObject(name);
        // Parenting happens before any Place call. The new child's stored offset is zero, so it
        // sits on its parent, and a later Place turns the given world position into an offset from
        // the parent.
        if (parent != null)
            go.transform.parent = parent.transform;
        go.SetActive(shown);
        return go;
    }

    /// <summary>
    /// Takes world x and z on the ground plane y = 0. For a child the stub stores the result
    /// relative to the parent, so the child follows the parent when it moves.
    /// </summary>
    static GameObject Place(GameObject go, float x, float z)
    {
        go.transform.position = new Vector3(x, 0, z);
        return go;
    }

    /// <summary>
    /// Only the name and length matter. A Once clip counts as playing until length seconds of
    /// scaled clock have passed since Play.
    /// </summary>
    static AnimationClip Clip(string name, float length)
    {
        AnimationClip clip = new AnimationClip();
        clip.name = name;
        clip.length = length;
        return clip;
    }

    /// <summary>
    /// The top-level objects shown at first are MainMenu, MenuManager, MainMenuCam, MainCamera and
    /// MenuNinja. LevelSelection, SwordSelection and the three popup panels start hidden, so
    /// scripts on them stay idle until something activates them.
    /// </summary>
    static void MainMenu()
    {
        GameObject menu = Make("MainMenu", null, true);
        GameObject levels = Make("LevelSelection", null, false);
        GameObject shop = Make("SwordSelection", null, false);

        MainMenuScript script = Make("MenuManager", null, true).AddComponent<MainMenuScript>();
        script.BtnClickClip = new AudioClip();
        script.MainMenu = menu;
        script.helpScreen = Make("HelpScreen", null, false);
        script.exit_Panel = Make("ExitPanel", null, false);
        script.rate_Us_Panel = Make("RateUsPanel", null, false);
        script.LevelSelection = levels;

        LevelSelection selection = levels.AddComponent<LevelSelection>();
        selection.BtnClickClip = new AudioClip();
        selection.mainMenu = menu;
        selection.levelSelection = levels;
        selection.lockSprite = new Sprite();
        // Six buttons, Level1 to Level6, become children of LevelSelection, each with a child
        // named lock that carries an Image. Index i holds the button named i + 1, so levels[0] is
        // Level1.
        selection.levels = new Button[6];
        for (int i = 0; i < 6; i++)
        {
            GameObject button = Make("Level" + (i + 1), levels, true);
            selection.levels[i] = button.AddComponent<Button>();
            Make("lock", button, true).AddComponent<Image>();
        }
        // Made shown, but it stays out of sight and out of the frame loop while its parent
        // LevelSelection is hidden.
        selection.pleaseWait = Make("PleaseWait", levels, true);

        SwordSelection swords = shop.AddComponent<SwordSelection>();
        swords.swords = new GameObject[] { Make("Sword0", shop, true), Make("Sword1", shop, true), Make("Sword2", shop, true) };
        swords.MainMenu = menu;
        swords.LevelSelection = levels;
        swords.swordSelection = shop;
        swords.btnUnloack = Make("BtnUnlock", shop, true);
        swords.btnPlay = Make("BtnPlay", shop, true);
        swords.priceImg = Make("PriceImg", shop, true);
        // NoMoney is the only shop child that starts hidden.
        swords.noMoney = Make("NoMoney", shop, false);
        swords.Damage = Make("Damage", shop, true).AddComponent<Slider>();
        swords.Length = Make("Length", shop, true).AddComponent<Slider>();
        swords.TotalCoins = Make("TotalCoins", shop, true).AddComponent<Text>();
        swords.Price = Make("Price", shop, true).AddComponent<Text>();
        // The camera is placed at (0, 0, -10). LookRotation((1, 0, 1)) gives atan2(1, 1) = π/4,
        // halved to π/8, so the quaternion is (0, 0.383, 0, 0.924), a 45° turn about the up axis.
        swords.mainMenuCam = Place(Make("MainMenuCam", null, true), 0, -10).transform;
        swords.mainMenuCam.rotation = Quaternion.LookRotation(new Vector3(1, 0, 1));
        swords.MainCamera = Place(Make("MainCamera", null, true), 5, 5).transform;

        GameObject ninja = Make("MenuNinja", null, true);
        ninja.AddComponent<Animation>();
        ninja.AddComponent<MainMenuNinja>().idle = Clip("idle", 1);
    }

    /// <summary>
    /// All six Level objects start hidden at the top level. Showing the selected one, and moving
    /// the hero, is left to the scripts once they start.
    /// </summary>
    static void GamePlay()
    {
        GameObject gamePlay = Make("GamePlayPanel", null, true);
        GameObject complete = Make("LevelCompletePanel", null, false);
        GameManager manager = Make("GameManager", null, true).AddComponent<GameManager>();
        manager.GamePlay = gamePlay;
        manager.LevelComplete = complete;
        // NextButton's own flag is true, but it only appears when LevelCompletePanel is shown.
        manager.nextButton = Make("NextButton", complete, true);
        manager.PointImage = Make("PointImage", null, false);
        manager.pausePanel = Make("PausePanel", null, false);
        manager.GameOver = Make("GameOverPanel", null, false);

        // The hero starts at (0, 0, -30) with the tag Player, which the ninja swords look for.
        GameObject hero = Place(Make("Player", null, true), 0, -30);
        hero.tag = "Player";
        hero.AddComponent<CharacterController>();
        hero.AddComponent<HeroPhysic>();
        hero.AddComponent<RadarSystem>();
        Player player = hero.AddComponent<Player>();
        player.bloodHit = Make("BloodHit", hero, false);
        player.bloodDead = Make("BloodDead", hero, false);
        player.playerLife = Make("Life", gamePlay, true).AddComponent<Slider>();
        player.clipGetHit = new AudioClip();
        GameObject[] points = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // i % 2 sets x and integer i / 2 sets z, so points 0 to 3 are placed at world (x, z) =
            // (-1.5, -1.5), (1.5, -1.5), (-1.5, 1.5) and (1.5, 1.5). As children of the hero they
            // then move with it.
            points[i] = Place(Make("Point" + i, hero, true), i % 2 * 3 - 1.5f, i / 2 * 3 - 1.5f);
            points[i].AddComponent<Point>();
        }
        // The hero's sword hits objects tagged NinjaAI for 50, so a ninja that starts at 100
        // health needs two hits.
        Sword(hero, "Sword", "NinjaAI", 50);

        GameObject levels = Make("LevelManager", null, true);
        levelManager level = levels.AddComponent<levelManager>();
        level.Player = hero;
        level.Levels = new GameObject[6];
        level.spawningPoints = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            level.Levels[i] = Make("Level" + (i + 1), null, false);
            // Spawn i + 1 sits at x = i × 20, so Spawn1 is at 0 and Spawn6 at 100. LevelManager
            // stays at the origin, so each stored offset equals the world position.
            level.spawningPoints[i] = Place(Make("Spawn" + (i + 1), levels, true), i * 20, 0);
        }

        // Ninja1 starts at (0, 0, 10) and Ninja2 at (6, 0, 10). Both get the same points array, so
        // a point one ninja claims is marked for the other too.
        Ninja("Ninja1", 0, points);
        Ninja("Ninja2", 6, points);
        Make("LevelEnd", null, true).AddComponent<LevelComplete>();
        LevelFinishCheck finish = Make("Finish", null, true).AddComponent<LevelFinishCheck>();
        finish.LevelCompPanel = complete;
        finish.gameplayPanel = gamePlay;
    }

    /// <summary>
    /// Public so a test can add enemies to a scene that is already loaded. A GameObject made after
    /// Engine.Load still joins the scene because its constructor adds it to Engine.objects.
    /// </summary>
    public static void Ninja(string name, float x, GameObject[] points)
    {
        GameObject ninja = Place(Make(name, null, true), x, 10);
        ninja.tag = "NinjaAI";
        ninja.AddComponent<CharacterController>();
        ninja.AddComponent<Animation>();
        NinjaAI ai = ninja.AddComponent<NinjaAI>();
        ai.idle = Clip("idle", 1);
        ai.death = Clip("death", 1);
        ai.Run = Clip("run", 0.5f);
        ai.attacks.Add(Clip("attack1", 1));
        ai.attacks.Add(Clip("attack2", 1));
        ai.getHit.Add(Clip("hit1", 0.5f));
        ai.getHit.Add(Clip("hit2", 0.5f));
        ai.bloodHit = Make("BloodHit", ninja, false);
        ai.bloodDead = Make("BloodDead", ninja, false);
        ai.targetArroundPlayer = points;
        ai.coinBox = Make("CoinBox", ninja, false);
        ai.remainDifference = 1;
        // The sword is named after its owner, for example Ninja1Sword, and hits the Player tag for
        // 10, so ten hits take the hero from 100 to 0.
        Sword(ninja, name + "Sword", "Player", 10);
    }

    static void Sword(GameObject owner, string name, string target, float damage)
    {
        SwordCollision sword = Make(name, owner, true).AddComponent<SwordCollision>();
        // The stub's Component.tag has no setter, so this writes a tag member of SwordCollision
        // itself. The sword's GameObject keeps the tag Untagged.
        sword.tag = target;
        sword.damage = damage;
    }
}
