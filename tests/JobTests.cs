using System.Linq;
using UnityEngine;
using Xunit;

// The engine is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job, each played through the example's scenes the way the player plays them.
public class JobTests
{
    static void Play(params string[] commands)
    {
        foreach (string c in commands) Program.Command(c);
    }

    static GameObject[] Named(string name) =>
        UnityEngine.Object.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>().Where(g => g.name == name).ToArray();

    static float Alpha(string owner) => Engine.draws.Single(d => d.owner.name == owner).color.a;

    [Fact]
    public void TitleClipPlaysAndLinesTurn()
    {
        Program.Start();
        Play("wait 1");
        Assert.True(GameObject.Find("Title").GetComponent<Animation>().isPlaying);
        Assert.Equal(Mathf.PI + Mathf.PI / 60, GameObject.Find("TitleLines").transform.rotation.eulerAngles.y, 2);
    }

    [Fact]
    public void FadeInClearsInAboutASecond()
    {
        Program.Start();
        Assert.True(Alpha("FadeIn") > 0.95f);
        Play("wait 0.5");
        Assert.InRange(Alpha("FadeIn"), 0.4f, 0.6f);
        Play("wait 0.6");
        Assert.True(Alpha("FadeIn") <= 0);
    }

    [Fact]
    public void TitleDecorHasARowAndADiscOfStars()
    {
        Program.Start();
        var stars = Named("Star(Clone)").Select(g => g.transform.position).ToArray();
        Assert.Equal(10, stars.Length);
        Assert.Equal(new[] { -8f, -4f, 0f, 4f, 8f }, stars.Take(5).Select(p => p.x));
        Vector3 centre = GameObject.Find("RandomEmitter").transform.position;
        Assert.All(stars.Skip(5), p => Assert.True(Vector3.Distance(p, centre) <= 3 && p.y == centre.y));
    }
}
