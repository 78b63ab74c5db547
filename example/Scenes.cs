// The engine's part for the scenes the example visits: the objects, names, tags and fields their
// scripts use. Art, sounds and animation clips are blank placeholders.
using System;
using System.Linq;
using StandIn;
using UnityEngine;

public static class Scenes
{
    public static void Register()
    {
        Host.Scene("MainMenu", MainMenu);
        Host.Scene("SelectLevel", SelectLevelScene);
        Host.Scene("Credits", Credits);
    }

    public static GameObject Make(string name, params Type[] components)
    {
        var go = new GameObject(name);
        foreach (var t in components) go.AddComponent(t);
        return go;
    }

    public static T Make<T>(string name, params Type[] components) where T : Component =>
        Make(name, components.Prepend(typeof(T)).ToArray()).GetComponent<T>();

    // A GUI texture at a viewport position, a tenth of the screen wide and high.
    public static GUITexture Button(string name, float x, float y)
    {
        var t = Make<GUITexture>(name);
        t.transform.position = new Vector3(x, y, 0);
        t.transform.localScale = new Vector3(0.1f, 0.1f, 1);
        t.texture = new Texture2D(name);
        return t;
    }

    public static Texture2D[] Pair(string name) => new[] { new Texture2D(name + "_up"), new Texture2D(name + "_down") };

    public static void Camera()
    {
        var cam = Make<Camera>("Main Camera");
        cam.tag = "MainCamera";
    }

    static void MainMenu()
    {
        Camera();
        Make("BG_Music", typeof(AudioSource), typeof(BG_Music));
        Make<Sound>("Title", typeof(AudioSource)).stampSound = new AudioClip();
        var menu = Make<Buttons>("Menu", typeof(AudioSource));
        (menu.play, menu.playSelectors) = (Button("play", 0.5f, 0.5f), Pair("play"));
        (menu.more, menu.moreSelectors) = (Button("more", 0.5f, 0.3f), Pair("more"));
        (menu.credit, menu.creditSelectors) = (Button("credit", 0.3f, 0.3f), Pair("credit"));
        (menu.audiob, menu.audiobSelectors) = (Button("speaker", 0.9f, 0.9f), Pair("speaker"));
        (menu.back, menu.backSelectors) = (Button("back", 0.1f, 0.9f), Pair("back"));
        menu.button_click = new AudioClip();
        foreach (var (texture, type) in new[] { (menu.play, MenuButtons.Play), (menu.credit, MenuButtons.next) })
        {
            var b = texture.gameObject.AddComponent<EnumButton>();
            (b.btnsType, b.btn_guitexture, b.btn_tex2d) = (type, texture, Pair(texture.name));
        }
    }

    static void SelectLevelScene()
    {
        Camera();
        var s = Make<SelectLevel>("SelectLevel", typeof(AudioSource));
        s.load = Button("load", 0.5f, 0.3f);
        s.load.gameObject.AddComponent<Animation>().Add("load");
        (s.next, s.back, s.home) = (Button("next", 0.9f, 0.5f), Button("back", 0.1f, 0.5f), Button("home", 0.1f, 0.9f));
        s.loading = Button("loading", 0.5f, 0.5f);
        s.lockedImg = Button("locked", 0.5f, 0.7f);
        s.lockedImg.gameObject.AddComponent<Animation>().Add("lockSlide");
        s.loading.gameObject.active = s.lockedImg.gameObject.active = false;
        (s.loadSelectors, s.nextSelectors, s.backSelectors, s.homeSelectors) = (Pair("load"), Pair("next"), Pair("back"), Pair("home"));
        (s.button_click, s.swaping) = (new AudioClip(), new AudioClip());
        s.levels = Enumerable.Range(1, 16).Select(i => Make("mission" + i)).ToArray();
        foreach (var level in s.levels.Skip(1)) level.active = false;
    }

    static void Credits()
    {
        Camera();
        Make("Credit", typeof(Credit));
    }
}
