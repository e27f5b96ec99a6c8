// The maze's level scenes (one placeholder maze for Level0 to Level14) and the role shop.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Creates a tagged root object at (x, y, z) and adds a collider of type T with its size set
    /// through Set. If T has no member named size, Set skips that name and leaves the component as
    /// it is.
    /// </summary>
    static T Box<T>(string name, float x, float y, float z, Vector3 size, string tag = "Untagged") where T : Collider
    {
        GameObject go = Obj(name, null, x, y, z);
        go.tag = tag;
        return Add<T>(go, "size", size);
    }

    static void MazeLevel()
    {
        // The ground is 20 by 40 and 1 thick, with its top at y 0.
        Box<BoxCollider>("Ground", 0, -0.5f, 0, new Vector3(20, 1, 40));
        // The wall is 6 high and centered at y 3, so it spans y 0 to 6, at z -8 behind the player.
        Box<BoxCollider>("Wall", 0, 3, -8, new Vector3(20, 6, 1), "Wall");
        // One particle object is shared by both diamond controllers below.
        GameObject particle = Engine.Prefab(Obj("DiamondParticle"));
        particle.AddComponent<ParticleSystem>();
        // Places Diamond1 at z 3 and Diamond2 at z 6. Each gets a DiamondController and a trigger
        // collider.
        for (int i = 1; i <= 2; i++)
            Add<DiamondController>(Box<BoxCollider>("Diamond" + i, 0, 1, 3 * i, Vector3.one, "Diamond").gameObject, "DiamondParticle", particle).GetComponent<Collider>().isTrigger = true;
        // Diamond3 at z 9 gets only the Diamond tag and a collider that is not a trigger.
        Box<BoxCollider>("Diamond3", 0, 1, 9, Vector3.one, "Diamond");
        // The circle sits at z 12, past the diamonds, on a thin pad 0.2 high.
        Box<BoxCollider>("TeleportationCircle", 0, 0.1f, 12, new Vector3(3, 0.2f, 3), "Teleportation Circle").gameObject.AddComponent<TeleportationRotate>();

        // CharacterController has no member named size, so Set leaves it unchanged, and center is
        // set by hand on the next line.
        CharacterController player = Box<CharacterController>("Player", 0, 0, 0, new Vector3(1, 2, 1), "Player");
        player.center = Vector3.up;
        GameObject rig = Obj("CameraRig", player.transform, 0, 1.5f);
        // The camera sits 1 up and 4 back from the rig, which is 1.5 above the player, so it looks
        // from behind.
        Transform look = Obj("LookatPoint", rig.transform).transform, cam = Obj("Camera", rig.transform, 0, 1, -4).transform;
        Add<PresonController>(rig, "LookatPoint", look, "t_Camera", cam);
        var rotate = Add<RoleRotateControler>(rig, "Pointer", look, "Player", player.transform);
        // RoleMoveControler is handed the same RoleRotateControler instance that is on the rig.
        var move = Add<RoleMoveControler>(player.gameObject, "_rotate", rotate);
        player.gameObject.AddComponent<RoleCollisionController>();
        var roles = new GameObject[GameData.RoleCount];
        var animators = new Animator[GameData.RoleCount];
        // RoleNames must have at least RoleCount entries, since it is read at each index up to
        // RoleCount - 1.
        for (int i = 0; i < roles.Length; i++)
        {
            roles[i] = Obj(GameData.RoleNames[i], player.transform);
            animators[i] = roles[i].AddComponent<Animator>();
            Add<PlayerInfo>(roles[i], "BubbbleEffect", Obj("Bubble", roles[i].transform, 0, 1));
        }
        // _roleAnimators and _roles are parallel arrays: entry i of each belongs to the same role
        // object.
        Add<RoleSelectCotroler>(player.gameObject, "_roleAnimators", animators, "_roles", roles, "RoleMove", move);

        Transform canvas = Ui("Canvas", null).transform;
        GameObject stick = Ui("Joystick", canvas);
        // The joystick is 200 by 200 and placed at (150, 150) under the canvas. Program.Joystick
        // scales its offsets by half that width, which is 100.
        stick.transform.localPosition = new Vector3(150, 150);
        ((RectTransform)stick.transform).sizeDelta = new Vector2(200, 200);
        Add<JoystickController>(Obj("JoystickController"), "_joystick", stick.AddComponent<ETCJoystick>());

        GameObject pause = Ui("PauseWindow", canvas), end = Ui("EndWindow", canvas);
        // RatesSprite holds two sprites in the order star_off, star_on. The three star images sit
        // directly on the canvas.
        var ui = Add<LevelUiManager>(canvas.gameObject, "GameingTimeText", Txt("Time", canvas), "GameEndTimeText", Txt("EndTime", end.transform),
            "GameEndCionText", Txt("EndCoins", end.transform), "RatesSprite", Named<Sprite>("star_off", "star_on"), "PauseWindow", pause, "EndWindow", end,
            "Rates", new[] { Img("Star1", canvas), Img("Star2", canvas), Img("Star3", canvas) });
        Btn("Pause", canvas, ui.GamePause);
        Btn("Resume", pause.transform, ui.GameStart);
        // Both windows get their own Restart and Menu buttons. Only the end window also gets Next.
        foreach (GameObject window in new[] { pause, end })
        {
            Btn("Restart", window.transform, ui.RestartGame);
            Btn("Menu", window.transform, ui.GoMainMenu);
        }
        Btn("Next", end.transform, ui.NextLevel);
        // The three audio sources are separate root objects, one per role.
        Add<MazeGameManager>(Obj("MazeGameManager"), "_ui", ui, "BGMSource", Source("BGMSource", null), "WinSource", Source("WinSource", null),
            "BtnSource", Source("BtnSource", null));
    }

    static void GameShop()
    {
        Transform canvas = Ui("Canvas", null).transform;
        GameObject list = Ui("RoleList", canvas);
        list.AddComponent<GridLayoutGroup>();
        // AutoScreen with type Role lays out the grid under RoleList.
        Add<AutoScreen>(list, "_type", AutoScreen.Type.Role);

        // The role button is built at the root with no parent, as the template GameShopManager is
        // handed below as _RoleBtn.
        GameObject btn = Ui("RoleBtn", null);
        GameObject buy = Ui("Buy", btn.transform);
        var role = Add<RoleBtn>(btn, "_rolePriceText", Txt("Price", buy.transform), "_roleRawImage", Ui("Image", btn.transform).AddComponent<RawImage>(),
            "_roleHaveImage", Ui("Have", btn.transform), "_rolePriceBtn", buy, "_roleSelectImage", Ui("Selected", btn.transform), "_redBox", Ui("RedBox", btn.transform));
        // A click on the button itself selects the role. A click on its Buy child buys it.
        btn.AddComponent<Button>().onClick.AddListener(role.SelectRoleBtn);
        buy.AddComponent<Button>().onClick.AddListener(role.BuyRoleBtn);
        Engine.Prefab(btn);

        // Makes one texture per role, named after its role name.
        var shop = Add<GameShopManager>(Obj("GameShopManager"), "_RoleBtnList", list.transform, "RaleRawImage", Named<Texture>(GameData.RoleNames),
            "_Cion", Txt("Coins", canvas), "_BtnSource", Source("BtnSource", canvas), "_BGMSource", Source("BGMSource", canvas), "_RoleBtn", btn);
        Btn("Back", canvas, shop.BaceMainMenu).gameObject.AddComponent<WithButtonAnimation>();

        GameObject bg = Ui("HintBg", canvas), box = Ui("HintBox", canvas);
        ((RectTransform)box.transform).sizeDelta = new Vector2(400, 100);
        // The message text sits inside the 400 by 100 hint box.
        Add<HintMessageController>(Obj("HintMessageController"), "_box", box, "_bg", bg, "_messageText", Txt("Message", box.transform));

        // The preview stands 5 ahead of the origin. MouseDrag on it is what the drag command
        // reaches through its drag handlers.
        GameObject preview = Obj("ShopPlayer", null, 0, 0, 5);
        preview.AddComponent<Animator>();
        Add<ShopPlayerShow>(preview, "type", "Show");
        preview.AddComponent<MouseDrag>();
    }
}
