/*
 * Plays the example through text commands, one xUnit test for each job the player does. Each test
 * begins with Program.Start and then feeds clicks, mouse moves, button presses, wheel turns and
 * waits through Program.Command. The helpers build on each other: ToMain gets past the title
 * screen, ToAtoms goes on into the atom view, and Link and Unlink find their click points by
 * projecting named objects through Camera.main with ScreenOf. The checks then read the scene back
 * by object name, by tag, through components and through the Engine's list of draws.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job, each played through the example's scenes the way the player plays them.
public class JobTests
{
    internal static void Play(params string[] commands)
    {
        foreach (string c in commands) Program.Command(c);
    }

    /// <summary>
    /// Matches names exactly, so spawned copies must be looked up as "Star(Clone)", "Shaft(Clone)"
    /// and so on.
    /// </summary>
    internal static GameObject[] Named(string name) =>
        UnityEngine.Object.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>().Where(g => g.name == name).ToArray();

    /// <summary>
    /// Single throws unless exactly one draw belongs to the owner, so a missing or doubled fade
    /// fails the test here.
    /// </summary>
    static float Alpha(string owner) => Engine.draws.Single(d => d.owner.name == owner).color.a;
    internal static Vector3 ScreenOf(string name) => Camera.main.WorldToScreenPoint(GameObject.Find(name).transform.position);
    // A command that takes a screen point, such as "mouse X Y".
    static string At(string command, Vector3 p) => string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", command, p.x, p.y);
    internal static void Click(Vector3 p) => Play(At("click", p));
    static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    /// <summary>
    /// Clicks where the start button sits, then waits 1.1 s, which the start-button test shows is
    /// enough for the fade-out and the main scene to appear.
    /// </summary>
    internal static void ToMain()
    {
        Program.Start();
        Play("click 400 180", "wait 1.1");
    }

    /// <summary>
    /// Wheel 1 zooms in, as the held-request rule test shows, and 1.1 s covers the move into the
    /// atom view.
    /// </summary>
    internal static void ToAtoms()
    {
        ToMain();
        Play("wheel 1", "wait 1.1");
    }

    internal static void Link(string a, string b)
    {
        Click(ScreenOf(a));
        Click(ScreenOf(b));
        // The short wait lets a frame pass, so the caller's checks see the link.
        Play("wait 0.05");
    }

    internal static void Unlink(string a, string b)
    {
        // Clicks halfway between the two atoms on screen, where the shaft joining them is drawn;
        // atoms at (200, 300) and (300, 300) give a click at (250, 300).
        Click((ScreenOf(a) + ScreenOf(b)) / 2);
        Play("wait 0.05");
    }

    [Fact]
    public void TitleClipPlaysAndLinesTurn()
    {
        Program.Start();
        Play("wait 1");
        Assert.True(Find<Animation>("Title").isPlaying);
        // After one second the title lines' y angle must be π + π/60 ≈ 3.194, to two places.
        Assert.Equal(Mathf.PI + Mathf.PI / 60, GameObject.Find("TitleLines").transform.rotation.eulerAngles.y, 2);
    }

    [Fact]
    public void FadeInClearsInAboutASecond()
    {
        Program.Start();
        // The three checks expect an alpha above 0.95 at the start, 0.4 to 0.6 after 0.5 s and at
        // most 0 after 1.1 s, which fits a fade of about one second.
        Assert.True(Alpha("FadeIn") > 0.95f);
        Play("wait 0.5");
        Assert.InRange(Alpha("FadeIn"), 0.4f, 0.6f);
        Play("wait 0.6");
        Assert.True(Alpha("FadeIn") <= 0);
    }

    [Fact]
    public void StartButtonNudgesThenFadesOutIntoMain()
    {
        Program.Start();
        Play("mouse 400 180", "down 0");
        // While the button is held down it sits below y 0.3; the release starts its fade, and by
        // 1.1 s the main scene has replaced it.
        Assert.True(GameObject.Find("StartButton").transform.position.y < 0.3f);
        Play("up 0", "wait 0.5");
        Assert.InRange(Alpha("StartButton"), 0.4f, 0.6f);
        Play("wait 0.6");
        Assert.NotNull(GameObject.Find("CameraManager"));
        Assert.Null(GameObject.Find("StartButton"));
    }

    [Fact]
    public void TitleDecorHasARowAndADiscOfStars()
    {
        Program.Start();
        var stars = Named("Star(Clone)").Select(g => g.transform.position).ToArray();
        Assert.Equal(10, stars.Length);
        // The first five stars must form the row at x = -8, -4, 0, 4, 8, and the other five must
        // lie flat on a disc of radius 3 around RandomEmitter.
        Assert.Equal(new[] { -8f, -4f, 0f, 4f, 8f }, stars.Take(5).Select(p => p.x));
        Vector3 centre = GameObject.Find("RandomEmitter").transform.position;
        Assert.All(stars.Skip(5), p => Assert.True(Vector3.Distance(p, centre) <= 3 && p.y == centre.y));
    }

    [Fact]
    public void ZoomInAndOutByButtonsAndWheel()
    {
        ToMain();
        // The button at (160, 60) zooms in; 0.25 s later it is disabled and the outer camera is
        // partway in, between z = -9.9 and -3.
        Play("click 160 60", "wait 0.25");
        Assert.False(Find<GUITexture>("ZoomInButton").enabled);
        Assert.InRange(GameObject.Find("OuterCamera").transform.position.z, -9.9f, -3f);
        // Wheel and button input given while the camera still moves must not keep it from ending
        // on AtomCamera at z = -10.
        Play("wheel -1", "click 160 60", "wait 1");
        Assert.Equal("AtomCamera", Camera.main.gameObject.name);
        Assert.Equal(-10, Camera.main.transform.position.z, 3);
        Play("click 160 60", "wheel 1", "wait 1");
        Assert.Equal("AtomCamera", Camera.main.gameObject.name);
        // Zooming back out returns to OuterCamera at z = -10 and enables the zoom-in button again;
        // the button at (400, 60) then brings the view back out as well.
        Play("wheel -1", "wait 1.1");
        Assert.Equal("OuterCamera", Camera.main.gameObject.name);
        Assert.Equal(-10, Camera.main.transform.position.z, 3);
        Assert.True(Find<GUITexture>("ZoomInButton").enabled);
        Play("wheel 1", "wait 1.1", "click 400 60", "wait 1.1");
        Assert.Equal("OuterCamera", Camera.main.gameObject.name);
    }

    [Fact]
    public void VoicePlaysTheNextClipAnIntervalAfterARequest()
    {
        ToMain();
        Play("wait 2");
        var voice = Find<AudioSource>("Voice");
        Assert.Equal("Voice0", voice.clip.name);
        // Button 1 asks for the next clip; Voice0 is still playing 1.9 s later and Voice1 by 2.1
        // s, so the interval lies between the two.
        Play("down 1", "up 1", "wait 1.9");
        Assert.Equal("Voice0", voice.clip.name);
        Play("wait 0.2");
        Assert.Equal("Voice1", voice.clip.name);
    }

    [Fact]
    public void TwoClicksLinkTwoAtomsAndRefuseBadLinks()
    {
        ToAtoms();
        Link("Nose1", "Nose2");
        // A self-link and the same pair in reverse order must both be refused, leaving one shaft.
        Link("Nose1", "Nose1");
        Link("Nose2", "Nose1");
        Assert.Single(Named("Shaft(Clone)"));
        Assert.True(Find<PairManagerScript>("Nose1").searchPair(GameObject.Find("Nose2")));
        Assert.True(Find<PairManagerScript>("Nose2").searchPair(GameObject.Find("Nose1")));
        // The first atom clicked records the second as its first target.
        Assert.Equal(GameObject.Find("Nose2"), Find<Storking_>("Nose1").mTarget[0]);
        // Only three of these four links are expected to take hold, for four shafts in all, and
        // Mouth2, the last one tried, must end with no pair.
        foreach (string other in new[] { "Nose3", "Nose4", "Mouth1", "Mouth2" }) Link("Nose1", other);
        Assert.Equal(4, Named("Shaft(Clone)").Length);
        Assert.Equal(0, Find<PairManagerScript>("Mouth2").mCountPair);
    }

    [Fact]
    public void ShaftSpansItsAtomsAndFollowsThem()
    {
        ToAtoms();
        Link("Nose1", "Nose2");
        // An empty spot is clicked first, so the following press on Nose1 starts a drag instead of
        // a link.
        Click(new Vector3(700, 550, 0));
        Vector3 p = ScreenOf("Nose1");
        Play(At("mouse", p), "down 0", "mouse 250 500", "up 0", "wait 0.05");
        Transform shaft = Named("Shaft(Clone)").Single().transform;
        // The shaft starts at Nose2 and runs along its local +Z for localScale.z, so the far end
        // it computes must land on Nose1's new place within 0.001.
        Vector3 end = shaft.position + shaft.rotation * new Vector3(0, 0, shaft.localScale.z);
        Assert.Equal(GameObject.Find("Nose2").transform.position, shaft.position);
        Assert.True(Vector3.Distance(end, GameObject.Find("Nose1").transform.position) < 0.001f);
    }

    [Fact]
    public void ClickingAShaftDeletesItAndUnlinks()
    {
        ToAtoms();
        Link("Nose1", "Nose2");
        Unlink("Nose1", "Nose2");
        Assert.Empty(Named("Shaft(Clone)"));
        Assert.Equal(0, Find<PairManagerScript>("Nose1").mCountPair + Find<PairManagerScript>("Nose2").mCountPair);
        Assert.Equal(0, Find<Storking_>("Nose1").mCount + Find<Storking_>("Nose2").mCount);
    }

    [Fact]
    public void DraggedAtomFollowsTheCursorAndStopsTurning()
    {
        ToAtoms();
        Vector3 p = ScreenOf("Nose1");
        Transform atom = GameObject.Find("Nose1").transform;
        // The press is 5 px right of the atom's centre, and moving to (255, 500) must put the
        // centre at (250, 500, 10), so the grab offset is kept; comparing strings compares the
        // vectors at ToString's rounding.
        Play(At("mouse", p + new Vector3(5, 0, 0)), "down 0", "mouse 255 500");
        Assert.Equal(new Vector3(250, 500, 10).ToString(), ScreenOf("Nose1").ToString());
        // A 30° turn set during the drag must survive a mouse move, and after release the angle
        // returns to 0.
        atom.rotation = Quaternion.Euler(0, 0, 30);
        Play("mouse 260 500");
        Assert.Equal(30, atom.rotation.eulerAngles.z, 3);
        Play("up 0", "wait 0.05");
        Assert.Equal(0, atom.rotation.eulerAngles.z, 3);
    }

    [Fact]
    public void SelectingAnAtomMarksItsGroupUntilDeselected()
    {
        ToAtoms();
        Transform manager = GameObject.Find("ParticleManager").transform;
        Click(ScreenOf("Nose1"));
        // While an atom is selected the manager's y angle must not change, and its group's four
        // atoms each carry a particle.
        float turn = manager.rotation.eulerAngles.y;
        Play("wait 0.5");
        Assert.Equal(turn, manager.rotation.eulerAngles.y);
        Assert.Equal(new[] { "Nose1", "Nose2", "Nose3", "Nose4" }, Named("Particle(Clone)").Select(g => g.transform.parent.gameObject.name));
        // Clicking empty space deselects: the particles go and the manager turns again.
        Click(new Vector3(700, 550, 0));
        Play("wait 0.05");
        Assert.Empty(Named("Particle(Clone)"));
        Assert.NotEqual(turn, manager.rotation.eulerAngles.y);
        Click(ScreenOf("Nose1"));
        // A fresh selection left alone for 6.1 s must also have cleared its particles.
        Play("wait 6.1");
        Assert.Empty(Named("Particle(Clone)"));
    }

    [Fact]
    public void InnerBackgroundCyclesItsTextures()
    {
        ToMain();
        var names = Enumerable.Range(0, 4).Select(i =>
        {
            // Sampling every 0.52 s must give three different textures and then the first again, a
            // cycle of three.
            Play("wait 0.52");
            return Find<Renderer>("InnerBG").material.mainTexture.name;
        }).ToArray();
        Assert.Equal(3, names.Take(3).Distinct().Count());
        Assert.Equal(names[0], names[3]);
    }

    [Fact]
    public void FacePartShowsCommonestLineCountAndTurnsWithItsAtoms()
    {
        ToAtoms();
        Link("Nose1", "Nose2");
        Link("Nose1", "Nose3");
        // Nose1 now has two lines, Nose2 and Nose3 one each and Nose4 none; the commonest count is
        // 1, which picks the sprite Nose1.
        Assert.Equal("Nose1", Find<SpriteRenderer>("Nose").sprite.name);
        float before = GameObject.Find("Nose").transform.localRotation.eulerAngles.z;
        // Moving Nose4 far off must change the angle of the nose part after one frame.
        GameObject.Find("Nose4").transform.position = new Vector3(110, 3, 0);
        Play("wait 0.05");
        Assert.NotEqual(before, GameObject.Find("Nose").transform.localRotation.eulerAngles.z);
    }

    [Fact]
    public void PowerValuesPickEachPartsSprite()
    {
        ToMain();
        FaceManager face = FaceManager.Instance;
        // Each power must pick the sprite numbered by its whole part, so 0.5 gives FaceBase0 and
        // 4.5 gives Mouth4.
        face.ApplyFaceBasePow(0.5f);
        face.ApplyHairPow(1.5f);
        face.ApplyEyeLeftPow(2.5f);
        face.ApplyEyeRightPow(3.5f);
        face.ApplyMouthPow(4.5f);
        face.ApplyNosePow(2.5f);
        string[] shown = { "FaceBase0", "Hair1", "EyeLeft2", "EyeRight3", "Mouth4", "Nose2" };
        Assert.Equal(shown, new[] { face.faceBaseObj, face.hairObj, face.eyeLeftObj, face.eyeRightObj, face.mouthObj, face.noseObj }
            .Select(g => g.GetComponent<SpriteRenderer>().sprite.name));
    }

    [Fact]
    public void CompleteShowsHappyBirthdayThenReturnsToTitle()
    {
        ToMain();
        GameObject face = GameObject.FindGameObjectsWithTag("FaceManager").Single();
        // The button at (640, 60) completes the face: zooming stops and all three buttons go.
        Play("click 640 60");
        Assert.False(Find<ZoomCamera>("CameraManager").enabled);
        Assert.Null(GameObject.Find("ZoomInButton") ?? GameObject.Find("ZoomOutButton") ?? GameObject.Find("CompleteButton"));
        Play("click 400 300", "wait 1");
        Assert.NotNull(GameObject.Find("CameraManager"));
        Assert.True(GameObject.Find("HappyBirthday").transform.position.y <= 0.5f);
        Play("click 400 300", "wait 0.05");
        Assert.NotNull(GameObject.Find("StartButton"));
        // Going back to the title and on to the main scene must keep the very same single
        // FaceManager object, never a second one.
        Assert.Equal(face, GameObject.FindGameObjectsWithTag("FaceManager").Single());
        Play("click 400 180", "wait 1.1");
        Assert.Equal(face, GameObject.FindGameObjectsWithTag("FaceManager").Single());
    }
}
