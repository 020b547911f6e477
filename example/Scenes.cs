// The game's scenes, built in code as Unity's scene files would hold them: the objects, the scripts
// with their field values, and the buttons wired to the methods the game's buttons call. Art is a
// blank placeholder object; prefabs live under an inactive root so they never run.
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Scenes
{
    static readonly string[] cultures = { "en-US", "zh-CHT", "ja-JP" };
    static Transform prefabs;
    static SkinList skins;

    public static void Register()
    {
        SceneManager.Register(0, "MainMenu", MainMenu);
        SceneManager.Register(1, "CharMenu", CharMenu);
        SceneManager.Register(2, "Loading", Loading);
        SceneManager.Register(3, "Game", () => River(3));
        SceneManager.Register(4, "Modes", () => River(4));
        SceneManager.Register(5, "Classic", () => River(5));
        SceneManager.Register(6, "Prototype", Prototype);
    }

    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>A UI object, placed in screen pixels.</summary>
    static GameObject Ui(string name, Transform parent, float x = 540, float y = 960)
    {
        var go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent, false);
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    static Text Label(string name, Transform parent, string text = "", float x = 540, float y = 960)
    {
        var label = Ui(name, parent, x, y).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Button Btn(string name, Transform parent, Action onClick, float x = 540, float y = 960)
    {
        var button = Ui(name, parent, x, y).AddComponent<Button>();
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>A main-menu button: it plays the click sound, then does its job.</summary>
    static Button MenuBtn(string name, Transform parent, Action onClick) =>
        Btn(name, parent, () => { MainMenuSFXControl.Instance.playButtonSFX(); onClick(); });

    static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    static GameObject Art(string name, Transform parent, float x = 0, float y = 0, float z = 0)
    {
        var go = Obj(name, parent, x, y, z);
        go.AddComponent<MeshRenderer>();
        return go;
    }

    static GameObject Prefab(string name, string tag = null, float size = 0)
    {
        var go = Art(name, prefabs);
        if (tag != null) go.tag = tag;
        if (size > 0) Trigger(go, new Vector3(size, size, size));
        return go;
    }

    static BoxCollider Trigger(GameObject go, Vector3 size)
    {
        var box = go.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = size;
        return box;
    }

    static AudioSource Audio(string name, Transform parent) => Obj(name, parent).AddComponent<AudioSource>();

    static ParticleSystem Particles(string name, Transform parent) => Obj(name, parent).AddComponent<ParticleSystem>();

    static Vector3[] Lanes(float z) => new[] { new Vector3(-0.8f, 0, z), new Vector3(0, 0, z), new Vector3(0.8f, 0, z) };

    static Material[] Materials(string name) => new[] { new Material(name + "_theme0"), new Material(name + "_theme1"), new Material(name + "_theme2") };

    static AnimationClipInfo Clip(float length, string speedParameter, params (float, string, object)[] events) =>
        new AnimationClipInfo { length = length, loop = true, speedParameter = speedParameter, events = new List<(float, string, object)>(events) };

    static void NewPrefabRoot()
    {
        prefabs = Obj("Prefabs").transform;
        prefabs.gameObject.SetActive(false);
    }

    /// <summary>The menus' music, which persists from scene to scene.</summary>
    static AudioSource MenuMusicObj()
    {
        var music = Obj("MenuMusicOrigin").AddComponent<MenuMusic>();
        music.PlayOnAwake = true;
        music.musicName = "MenuMusic";
        music.originMusicName = "MenuMusicOrigin";
        return music.gameObject.AddComponent<AudioSource>();
    }

    /// <summary>The skin catalogue asset, made once: heads and tails each with a default entry 0, one bought with points and one sold only in the store.</summary>
    static SkinList Skins()
    {
        if (skins != null) return skins;
        var assets = Obj("SkinAssets");
        assets.SetActive(false);
        UnityEngine.Object.DontDestroyOnLoad(assets);
        skins = ScriptableObject.CreateInstance<SkinList>();
        skins.headList = new List<SkinItem>();
        skins.tailList = new List<SkinItem>();
        foreach (var key in new[] { "skin000", "skin001", "skin002" }) skins.headList.Add(Skin(key, assets.transform));
        foreach (var key in new[] { "skin010", "skin020", "skin021" }) skins.tailList.Add(Skin(key, assets.transform));
        return skins;
    }

    static SkinItem Skin(string key, Transform assets)
    {
        var item = ScriptableObject.CreateInstance<SkinItem>();
        item.nameKey = key;
        item.skinPrefab = Art(key, assets);
        item.skinPrefab.AddComponent<Animator>().enabled = false;
        item.skinIconPrefab = Ui(key + "Icon", assets);
        item.inGameScale = 1f;
        item.inGamePos = new Vector3(0, 0.1f, 0.2f);
        item.mainMenuPos = new Vector3(0, 1.5f, 0);
        return item;
    }
}
