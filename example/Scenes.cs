// The scenes, built in code the way Unity's scene files would lay them out; the art is blank
// placeholders with only a name.
using UnityEngine;

public static class Scenes
{
    public static void Add()
    {
        Engine.scenes["Title"] = Title;
    }

    static void Title()
    {
        Camera("Main Camera", new Vector3(0, 1, -10));
        var title = new GameObject("Title");
        title.AddComponent<Animation>().clip = new AnimationClip { name = "Take 001" };
        title.AddComponent<TitleAnimation>();
        new GameObject("TitleLines").AddComponent<TitleRotateScript>();

        var star = Engine.Prefab(new GameObject("Star"));
        star.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Star" };
        var line = Place(new GameObject("LineEmitter"), -8, -2, 5).AddComponent<LineEmittScript>();
        line.mInstance = star;
        line.mEnemyNumber = 5;
        line.mDistance = 4;
        var random = Place(new GameObject("RandomEmitter"), 0, 3, 5).AddComponent<RandomEmittScript>();
        random.mEnemyObj = star;
        random.mEnemyNumber = 5;
        random.mRadius = 3;

        new GameObject("FadeIn").AddComponent<Fade_In>();
        var start = Button("StartButton", 0.5f, 0.3f);
        start.AddComponent<GUIEventButtonAnime>();
        start.AddComponent<Fade_Out>();
        start.AddComponent<GUIEventNextScene>().NextSceneName = "Main";
    }

    static GameObject Place(GameObject g, float x, float y, float z)
    {
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    static GameObject Camera(string name, Vector3 position)
    {
        var g = Place(new GameObject(name) { tag = "MainCamera" }, position.x, position.y, position.z);
        g.AddComponent<Camera>();
        return g;
    }

    // A GUITexture at viewport (x, y), a fifth of the screen wide and a tenth high.
    static GameObject Button(string name, float x, float y)
    {
        var g = Place(new GameObject(name), x, y, 0);
        g.transform.localScale = new Vector3(0.2f, 0.1f, 1);
        g.AddComponent<GUITexture>();
        return g;
    }
}
