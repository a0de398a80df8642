// The scenes, built in code the way Unity's scene files would lay them out; the art is blank
// placeholders with only a name.
using System.Linq;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Registers the builders under the names LoadLevel takes; this has to run before the first
    /// LoadLevel("Title"), which otherwise logs that the scene couldn't be loaded.
    /// </summary>
    public static void Add()
    {
        Engine.scenes["Title"] = BuildTitle;
        Engine.scenes["Main"] = BuildMain;
    }

    static void BuildTitle()
    {
        // The title's only camera, so Camera.main resolves to it.
        Camera("Main Camera", new Vector3(0, 1, -10));
        var title = new GameObject("Title");
        // Animation.Play only starts a clip whose name matches, so whatever calls Play must ask
        // for "Take 001".
        title.AddComponent<Animation>().clip = new AnimationClip { name = "Take 001" };
        title.AddComponent<TitleAnimation>();
        new GameObject("TitleLines").AddComponent<TitleRotateScript>();

        // Prefab takes Star out of the scene list, so it is never active or found, only copied by
        // Instantiate.
        var star = Engine.Prefab(new GameObject("Star"));
        star.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Star" };
        // Place returns the object it moved, which lets AddComponent chain straight onto it.
        var line = Place(new GameObject("LineEmitter"), -8, -2, 5).AddComponent<LineEmittScript>();
        line.mInstance = star;
        line.mEnemyNumber = 5;
        line.mDistance = 4;
        var random = Place(new GameObject("RandomEmitter"), 0, 3, 5).AddComponent<RandomEmittScript>();
        random.mEnemyObj = star;
        random.mEnemyNumber = 5;
        random.mRadius = 3;

        new GameObject("FadeIn").AddComponent<Fade_In>();
        // Viewport (0.5, 0.3) with the 0.2 by 0.1 scale from Button gives the screen rect (320,
        // 150, 160, 60) on the 800 by 600 screen.
        var start = Button("StartButton", 0.5f, 0.3f);
        start.AddComponent<GUIEventButtonAnime>();
        start.AddComponent<Fade_Out>();
        // Matches the key registered in Add.
        start.AddComponent<GUIEventNextScene>().NextSceneName = "Main";
    }

    // Made in this order, so RotateScript finds AtomCamera before ZoomCamera turns it off and
    // VoiceManager is ready before ZoomCamera asks for the first voice.
    static void BuildMain()
    {
        // The parts made by Part are children of this object, so their positions are relative to
        // it.
        var face = new GameObject("FaceManager") { tag = "FaceManager" }.AddComponent<FaceManager>();
        face.faceBaseObj = Part(face, "FaceBase", 0, 0, out face.faceBase);
        face.hairObj = Part(face, "Hair", 0, 2, out face.hairs);
        face.eyeRightObj = Part(face, "EyeRight", -1, 0.8f, out face.eyeRight);
        face.eyeLeftObj = Part(face, "EyeLeft", 1, 0.8f, out face.eyeLeft);
        face.mouthObj = Part(face, "Mouth", 0, -1.2f, out face.mouth);
        face.noseObj = Part(face, "Nose", 0, 0, out face.nose);

        // Four atoms a face part, in columns around (100, 0, 0).
        string[] atomNames = { "EyeR", "EyeL", "Nose", "Mouth", "Face" };
        // A zigzag column: x alternates between -0.8 and 0.8 while y steps down by 1.6, from 2.4
        // to -2.4.
        Vector2[] offsets = { new Vector2(-0.8f, 2.4f), new Vector2(0.8f, 0.8f), new Vector2(-0.8f, -0.8f), new Vector2(0.8f, -2.4f) };
        for (int type = 0; type < atomNames.Length; type++)
            for (int i = 0; i < 4; i++)
            {
                // Columns are 3.2 apart and centred on x = 100: type 0 sits at 93.6 and type 4 at
                // 106.4, so EyeR1 lands at (92.8, 2.4, 0). Names run from EyeR1 to Face4, and all
                // are tagged "Atom".
                var atom = Place(new GameObject(atomNames[type] + (i + 1)) { tag = "Atom" }, 100 + (type - 2) * 3.2f + offsets[i].x, offsets[i].y, 0);
                // The loop index becomes the enum value, so atomNames must stay in the order of
                // AtomType's values.
                atom.AddComponent<AtomScript>().mType = (AtomScript.AtomType)type;
                atom.AddComponent<PairManagerScript>().mPairs = new GameObject[4];
                atom.AddComponent<Storking_>().mTarget = new GameObject[4];
                atom.AddComponent<ClickMove>();
                // A default 1 by 1 by 1 box, so a left press whose ray hits it makes this atom the
                // target of OnMouseDown and OnMouseDrag.
                atom.AddComponent<Collider>();
            }

        // Also a prefab. Its box spans local z from 0 to 1, so it starts at the object's origin
        // and stretches with its z scale.
        var shaft = Engine.Prefab(new GameObject("Shaft") { tag = "Shaft" });
        var box = shaft.AddComponent<Collider>();
        box.center = new Vector3(0, 0, 0.5f);
        box.size = new Vector3(0.2f, 0.2f, 1);
        shaft.AddComponent<LookAtRotateScript>();
        shaft.AddComponent<ShaftScaleScript>();
        // Plays once, for one second.
        var particle = Engine.Prefab(new GameObject("Particle"));
        var system = particle.AddComponent<ParticleSystem>();
        system.loop = false;
        system.duration = 1;
        particle.AddComponent<ParticleAutoDestructer>();

        // Looks along +z at the atom columns around x = 100. It is created before OuterCamera and
        // also tagged MainCamera, so Camera.main returns it as long as its Camera is enabled.
        var atomCamera = Camera("AtomCamera", new Vector3(100, 0, -10));
        var lines = atomCamera.AddComponent<MouseLineControllerScript>();
        lines.mShaftObj = shaft;
        lines.mParticleObj = particle;
        atomCamera.AddComponent<LineDeleteScript>();
        var particles = new GameObject("ParticleManager");
        var manager = particles.AddComponent<ParticleManagerScript>();
        manager.mAtomNames = atomNames;
        manager.mParticleObj = particle;
        manager.mInnerCam = atomCamera;
        manager.mParticles = new GameObject[4];
        particles.AddComponent<RotateScript>();

        var voice = new GameObject("Voice");
        voice.AddComponent<AudioSource>();
        // Three blank clips, Voice0 to Voice2.
        voice.AddComponent<VoiceManager>().m_AudioClips = Enumerable.Range(0, 3).Select(i => new AudioClip { name = "Voice" + i }).ToArray();
        // At z = 5, behind the atoms at z = 0 as seen from AtomCamera.
        var background = Place(new GameObject("InnerBG"), 100, 0, 5);
        // The renderer starts on InnerBG0; BG_InnerAnim gets all three.
        var textures = Enumerable.Range(0, 3).Select(i => new Texture2D(1, 1, TextureFormat.RGB24, false) { name = "InnerBG" + i }).ToArray();
        background.AddComponent<Renderer>().material = new Material { mainTexture = textures[0] };
        background.AddComponent<BG_InnerAnim>().textures = textures;
        new GameObject("FadeIn").AddComponent<Fade_In>();

        var cameras = new GameObject("CameraManager");
        var zoom = cameras.AddComponent<ZoomCamera>();
        // Faces the face parts around the origin from z = -10.
        zoom.m_OuterCamera = Camera("OuterCamera", new Vector3(0, 0, -10));
        zoom.m_InnerCamera = atomCamera;
        zoom.m_OuterCameraZoomInReference = Place(new GameObject("OuterZoomInRef"), 0, 0, -3);
        zoom.m_InnerCameraZoomOutReference = Place(new GameObject("InnerZoomOutRef"), 100, 0, -30);
        // Points back to its own object.
        cameras.AddComponent<MouseZoomInOut>().cameraManager = cameras;

        // The buttons sit along the bottom, at viewport x 0.2, 0.5 and 0.8.
        var zoomIn = Button("ZoomInButton", 0.2f, 0.1f);
        zoomIn.AddComponent<GUIEventZoomIn>().CameraManager = cameras;
        zoomIn.AddComponent<GUIEventInnerNotView>().CameraManager = cameras;
        zoomIn.AddComponent<GUIEventButtonAnime>();
        var zoomOut = Button("ZoomOutButton", 0.5f, 0.1f);
        zoomOut.AddComponent<GUIEventZoomOut>().CameraManager = cameras;
        var complete = Button("CompleteButton", 0.8f, 0.1f);
        // Viewport y 1.5 puts its rect at y = (1.5 - 0.05) * 600 = 870, above the 600-pixel
        // screen.
        var happyBirthday = Button("HappyBirthday", 0.5f, 1.5f);
        happyBirthday.AddComponent<GUIEventHappyBirthday>();
        // Inactive objects are skipped by AwakeAll, GameObject.Find and FindObjectsOfType, so its
        // behaviours wake only once SetActive(true) is called on it.
        happyBirthday.SetActive(false);
        var completion = complete.AddComponent<GUIEventFaceComplate>();
        // The three buttons handed to the completion handler.
        completion.SetFalseObj = new[] { zoomIn, zoomOut, complete };
        completion.cameraZoomObj = cameras;
        completion.GUIHappyBirthday = happyBirthday;
    }

    // A face part under the face manager, with its five sprites (one for each line count).
    static GameObject Part(FaceManager face, string name, float x, float y, out FaceParts[] parts)
    {
        // Five parts for each face part, with selectPow 0 to 4, named and given sprites from, for
        // example, "Hair0" to "Hair4".
        parts = Enumerable.Range(0, 5).Select(i => new FaceParts { name = name + i, spriteImg = new Sprite { name = name + i }, selectPow = i }).ToArray();
        var g = new GameObject(name);
        g.transform.parent = face.transform;
        g.transform.localPosition = new Vector3(x, y, 0);
        // Starts out showing the selectPow 0 sprite.
        g.AddComponent<SpriteRenderer>().sprite = parts[0].spriteImg;
        return g;
    }

    static GameObject Place(GameObject g, float x, float y, float z)
    {
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    static GameObject Camera(string name, Vector3 position)
    {
        // Every camera gets this tag, and Camera.main takes the first enabled one in creation
        // order.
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
