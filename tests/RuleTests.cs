/*
 * Pins down the smaller rules the jobs rest on: the pick of the commonest line count, the packed
 * pair list, pairs and targets kept in step, a zoom request held through a move, the angle of a
 * face part taken from its atoms, and the power thresholds for sprites. Some tests call the rule's
 * method directly, while the others play scenes through the JobTests helpers from the static
 * import.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static JobTests;

// The rules that the jobs rest on.
public class RuleTests
{
    [Fact]
    public void CommonestLineCountTakesTheLargerOnATieAndSkipsTenAndMore()
    {
        // 1 and 2 each appear twice, so the tie goes to 2.
        Assert.Equal(2, LineNumber.CalcGetAtomLineNum_fromLineState(new[] { 1, 2, 2, 1 }));
        // 12 and 10 are skipped, which leaves 3 as the only count.
        Assert.Equal(3, LineNumber.CalcGetAtomLineNum_fromLineState(new[] { 3, 12, 12, 10 }));
    }

    [Fact]
    public void PairListStaysPackedAndRefusesDuplicatesAndAFullList()
    {
        Program.Start();
        var pairs = new GameObject("A").AddComponent<PairManagerScript>();
        pairs.mPairs = new GameObject[4];
        var others = Enumerable.Range(0, 5).Select(i => new GameObject("B" + i)).ToArray();
        pairs.setPair(others[0]);
        pairs.setPair(others[0]);
        Assert.Equal(1, pairs.mCountPair);
        foreach (var other in others.Skip(1)) pairs.setPair(other);
        Assert.Equal(4, pairs.mCountPair);
        Assert.False(pairs.searchPair(others[4]));
        pairs.deletePair(others[1]);
        // Deleting B1 from [B0, B1, B2, B3] moves the last entry into the gap, giving [B0, B3, B2,
        // null]: packed, but not in order.
        Assert.Equal(new[] { others[0], others[3], others[2], null }, pairs.mPairs);
    }

    [Fact]
    public void TargetsStayInStepWithPairsAfterDeletions()
    {
        ToAtoms();
        Link("Nose1", "Nose2");
        Link("Nose1", "Nose3");
        Unlink("Nose1", "Nose2");
        Link("Nose1", "Nose4");
        Unlink("Nose1", "Nose3");
        // Nose1 ends up paired with Nose4 and Mouth1 to Mouth3; the removals reorder entries, so
        // both lists are compared sorted by name.
        foreach (string other in new[] { "Mouth1", "Mouth2", "Mouth3" }) Link("Nose1", other);
        var targets = GameObject.Find("Nose1").GetComponent<Storking_>();
        var pairs = GameObject.Find("Nose1").GetComponent<PairManagerScript>();
        Assert.Equal(4, targets.mCount);
        Assert.Equal(pairs.mPairs.OrderBy(g => g.name), targets.mTarget.OrderBy(g => g.name));
        Assert.Equal(4, Named("Shaft(Clone)").Length);
    }

    [Fact]
    public void ZoomRequestWhileMovingIsHeldUntilTheNextStop()
    {
        ToMain();
        var zoom = GameObject.Find("CameraManager").GetComponent<ZoomCamera>();
        Play("wheel 1", "wait 0.1");
        // The request comes 0.1 s into zooming in, so it must wait until the camera stops and only
        // then start the way out.
        zoom.ZoomSwitchRequest();
        Play("wait 1");
        Assert.Equal(ZoomCamera.UpdateState.InnnerWorld_ZoomOut, zoom.m_state);
        Play("wait 1");
        Assert.Equal(ZoomCamera.UpdateState.OuterWorld_Stop, zoom.m_state);
    }

    [Fact]
    public void FacePartTurnsWithTheLongAxisOfItsAtoms()
    {
        ToMain();
        // The four nose atoms span 4 units along x but only 1 along y, and that long axis must
        // give an angle of 180.
        float[,] places = { { 100, 0 }, { 101, 0.5f }, { 102, -0.5f }, { 104, 0 } };
        for (int i = 0; i < 4; i++) GameObject.Find("Nose" + (i + 1)).transform.position = new Vector3(places[i, 0], places[i, 1], 0);
        Assert.Equal(180, FaceAtomBridge.GetRotation(AtomScript.AtomType.TYPE_NOSE), 3);
        Assert.Equal(0, FaceAtomBridge.GetRotation(AtomScript.AtomType.TYPE_FACE_BASE));
        Play("wait 0.05");
        Assert.Equal(180, GameObject.Find("Nose").transform.localRotation.eulerAngles.z, 3);
    }

    [Fact]
    public void PowerPicksTheHighestThresholdBelowIt()
    {
        ToMain();
        FaceManager face = FaceManager.Instance;
        var nose = face.noseObj.GetComponent<SpriteRenderer>();
        // A power of exactly 2 still gives Nose1, so a threshold must be passed, not met; powers
        // far below and far above stay at Nose1 and Nose4.
        face.ApplyNosePow(2f);
        Assert.Equal("Nose1", nose.sprite.name);
        face.ApplyNosePow(-1f);
        Assert.Equal("Nose1", nose.sprite.name);
        face.ApplyNosePow(100f);
        Assert.Equal("Nose4", nose.sprite.name);
    }
}
