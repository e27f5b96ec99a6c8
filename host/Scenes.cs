// The scenes, built in code as a scene file would hold them: placeholder objects (no art), the game's
// scripts on them with their serialized fields set, and buttons wired to the scripts' methods.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Any "Level" name whose suffix parses as an integer below GameData.LevelCount builds the same
    /// MazeLevel. For example, "Level3" parses to 3. "Level" alone fails TryParse and falls through
    /// to "no scene".
    /// </summary>
    public static void Build(string name)
    {
        int level;
        if (name == "GameInit") GameInit();
        else if (name == "MainMenu") MainMenu();
        else if (name == "GameShop") GameShop();
        else if (name.StartsWith("Level") && int.TryParse(name.Substring(5), out level) && level < GameData.LevelCount) MazeLevel();
        else if (name == "DiceRush") DiceRush();
        else Console.WriteLine("no scene " + name);
    }

    /// <summary>A new object under parent (a UI object when ui), at a local position.</summary>
    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, bool ui = false)
    {
        // UI objects get a RectTransform from creation. SetParent with false keeps local values,
        // and localPosition is then set relative to the parent.
        var go = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static GameObject Ui(string name, Transform parent) { return Obj(name, parent, ui: true); }

    /// <summary>Adds a component and sets its fields by name, as the scene's serialized values.</summary>
    static T Add<T>(GameObject go, params object[] fields) where T : Component
    {
        return Set(go.AddComponent<T>(), fields);
    }

    static T Set<T>(T target, params object[] fields)
    {
        // Fields come as name, value pairs. For each name it walks from the runtime type up
        // through its base types, because DeclaredOnly would otherwise hide inherited private
        // members.
        for (int i = 0; i < fields.Length; i += 2)
        {
            string n = (string)fields[i];
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                FieldInfo f = t.GetField(n, all);
                PropertyInfo p = t.GetProperty(n, all);
                // A field wins over a property of the same name. A name matching nothing on any
                // type is skipped silently. A value that does not fit the member's type makes
                // SetValue throw.
                if (f != null) f.SetValue(target, fields[i + 1]);
                else if (p != null) p.SetValue(target, fields[i + 1]);
                else continue;
                break;
            }
        }
        return target;
    }

    static Text Txt(string name, Transform parent, string text = "")
    {
        return Add<Text>(Ui(name, parent), "text", text);
    }

    static Button Btn(string name, Transform parent, UnityAction onClick)
    {
        var b = Ui(name, parent).AddComponent<Button>();
        b.onClick.AddListener(onClick);
        return b;
    }

    static Image Img(string name, Transform parent, Sprite sprite = null)
    {
        return Add<Image>(Ui(name, parent), "sprite", sprite);
    }

    static T[] Named<T>(params string[] names) where T : UnityEngine.Object, new()
    {
        // Each object is new and carries only its name, which is what the show command prints for
        // sprites and textures.
        return names.Select(n => new T { name = n }).ToArray();
    }

    static AudioSource Source(string name, Transform parent)
    {
        return Obj(name, parent).AddComponent<AudioSource>();
    }

    static void GameInit()
    {
        Add<GameData>(Obj("GameData"));
        // The five clips are passed in this order: bgm_menu, bgm_level, click, win, diamond.
        Add<AudioManager>(Obj("AudioManager"), "_Clip", Named<AudioClip>("bgm_menu", "bgm_level", "click", "win", "diamond"));
        Add<GameSceneInit>(Obj("GameSceneInit"));
    }

    static void MainMenu()
    {
        Transform canvas = Ui("Canvas", null).transform;
        GameObject main = Ui("MainMenu", canvas), levels = Ui("LevelMenu", canvas);
        GameObject list = Ui("LevelList", levels.transform);
        list.AddComponent<GridLayoutGroup>();
        Add<AutoScreen>(list, "_type", AutoScreen.Type.Level);

        Sprite[] stars = Named<Sprite>("star_off", "star_on");
        // The level button template is built at the root with no parent and is handed to
        // GameUiManager as _Levelbtn.
        GameObject btn = Ui("LevelBtn", null);
        btn.AddComponent<Button>();
        Add<LevelBtn>(btn, "m_Text", Txt("Text", btn.transform), "m_RateSprite", stars, "m_lock", Ui("Lock", btn.transform),
            "m_Rates", new[] { Img("Star1", btn.transform), Img("Star2", btn.transform), Img("Star3", btn.transform) });
        Engine.Prefab(btn);

        var ui = Add<GameUiManager>(Obj("GameUiManager"), "_LevelBtnList", list.transform, "_mainMenu", main, "_levelMenu", levels,
            "_Levelbtn", btn, "MainMenuSoure", Source("MainMenuSource", canvas), "BtnSoure", Source("BtnSource", canvas));
        // The three menu buttons sit under MainMenu, and Back sits under LevelMenu, so Find paths
        // such as "MainMenu/Play" reach them.
        Btn("Play", main.transform, ui.OnPlayGame);
        Btn("Shop", main.transform, ui.OnGoGameShop);
        Btn("Exit", main.transform, ui.OnExitGame);
        Btn("Back", levels.transform, ui.LevelBack);
    }
}
