/*
 * Tests LightInfo, the debugging helpers, ReferenceVerifier, the Follow and Orbit movers, and the
 * static helpers for tags, vectors, hashing and math. Each test uses one helper on a fresh scene
 * and checks worked numbers or the log. References declares one field of each kind the reference
 * check tells apart.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// A script whose references are checked by ReferenceVerifier.
/// </summary>
public class References : MonoBehaviour
{
    /// <summary>
    /// Shown in the inspector, so checked by default.
    /// </summary>
    public Transform shown;
    /// <summary>
    /// Public but hidden, so checked only in All mode.
    /// </summary>
    [HideInInspector]
    public Transform hidden;
    /// <summary>
    /// Private but serialized, so checked by default.
    /// </summary>
    [SerializeField]
    private Transform serialized;
    /// <summary>
    /// Private and not serialized, so checked only in All mode.
    /// </summary>
    private Transform unseen;
    /// <summary>
    /// Assigned an object that is then destroyed, which still counts as missing.
    /// </summary>
    public Transform assigned;
    /// <summary>
    /// Not an object reference, so never reported.
    /// </summary>
    public string notAnObject;
}

/// <summary>
/// LightInfo, the debugging helpers, the movers and the static utilities.
/// </summary>
public class UtilityTests : SceneTest
{
    [Fact]
    public void LightInfoSamplesTheBrightnessItsCameraSees()
    {
        GameObject eye = MakeInactive("Eye", typeof(Camera), typeof(LightInfo));
        Camera camera = eye.GetComponent<Camera>();
        camera.backgroundColor = new Color(0.3f, 0.3f, 0.3f, 1f);
        LightInfo light = eye.GetComponent<LightInfo>();
        eye.SetActive(true);
        Frames(1);
        // A grey background of 0.3 reads as a brightness of 0.6, normalized to 0.15, which is not
        // dark.
        Assert.Equal(0.6f, light.CurrentBrightnessAroundPlayer, 4);
        Assert.False(light.IsPlayerInTheDark);
        Assert.Equal(0.15f, light.NormalizedBrightnessAroundPlayer, 4);
        // The camera is turned off between samples.
        Assert.False(camera.enabled);

        camera.backgroundColor = new Color(0.005f, 0.005f, 0.005f, 1f);
        // The darker background only shows after many frames, then counts as dark with a
        // normalized value of 0.025.
        Frames(80);
        Assert.True(light.IsPlayerInTheDark);
        Assert.Equal(0.025f, light.NormalizedBrightnessAroundPlayer, 4);
    }

    [Fact]
    public void DebugUITextShowsFormattedTextAtTheTopLeft()
    {
        DebugUIText debugText = new DebugUIText();
        // The arguments are formatted into the text: 2.5 with one decimal gives "Player at 2.5".
        debugText.SetText("{0} at {1:F1}", "Player", 2.5f);
        Assert.Equal("Player at 2.5", debugText.GuiText.text);
        Assert.Equal(new Vector3(0.01f, 0.99f, 0f), debugText.GuiText.transform.position);
        // The test destroys the object the helper made for its text.
        GameObject.DestroyImmediate(debugText.GuiText.gameObject);
    }

    [Fact]
    public void DebugUtilsAssertsThrowsTrimmedErrorsAndDrawsThirtyLines()
    {
        DebugUtils.Assert(true, "fine");
        DebugUtils.RuntimeError error = Assert.ThrowsAny<DebugUtils.RuntimeError>(() => DebugUtils.Assert(false, "broken"));
        Assert.Equal("broken", error.Message);
        // The stack trace is trimmed so it starts on a new line and leaves out the Assert frame
        // itself.
        Assert.StartsWith(Environment.NewLine, error.StackTrace);
        Assert.DoesNotContain("DebugUtils.Assert", error.StackTrace);

        DebugUtils.DrawLineSphereAroundPoint(Vector3.zero, Color.black, 10f);
        // The sphere is drawn with 30 lines, one of them the vertical diameter of radius 10.
        Assert.Equal(30, Log.Split('\n').Count(line => line.StartsWith("Line ")));
        Assert.Contains("Line (0.0, 10.0, 0.0) to (0.0, -10.0, 0.0)", Log);
    }

    [Fact]
    public void ErrorReporterThrowsTheFirstTimeOnly()
    {
        ErrorReporter reporter = new ErrorReporter();
        Assert.Throws<DebugUtils.RuntimeError>(() => reporter.ErrorOnce("once"));
        // The second call does not throw.
        reporter.ErrorOnce("twice");
    }

    [Fact]
    public void ReferenceVerifierLogsMissingReferencesByTheInspectorRulesOrAll()
    {
        References script = Make("Script", typeof(References)).GetComponent<References>();
        GameObject gone = Make("Gone");
        script.assigned = gone.transform;
        GameObject.DestroyImmediate(gone);
        ReferenceVerifier.VerifyAllReferences(script);
        // Default rules check shown and serialized fields and count the destroyed object as
        // missing; hidden and unseen are skipped.
        Assert.Equal(new[] { "shown", "serialized", "assigned" }, MissingNames());

        ReferenceVerifier.VerifyAllReferences(script, "Other", script.gameObject, ReferenceVerifier.VariableMode.All);
        // The first three names come from the earlier call; All mode adds hidden and unseen.
        Assert.Equal(new[] { "shown", "hidden", "serialized", "unseen", "assigned" }, MissingNames().Skip(3));
        Assert.Contains("Variable 'shown' in script 'Other' is missing a reference.", Log);
    }

    /// <summary>
    /// The names of the variables logged as missing, in order.
    /// </summary>
    private string[] MissingNames()
    {
        // Each name is the text between the first pair of single quotes in a log line.
        return Log.Split('\n').Where(line => line.Contains("is missing a reference")).Select(line => line.Split('\'')[1]).ToArray();
    }

    [Fact]
    public void FollowKeepsTheObjectAtItsTarget()
    {
        GameObject target = Make("Target");
        GameObject follower = MakeInactive("Follower", typeof(Follow));
        Inspector.Set(follower.GetComponent<Follow>(), "target", target.transform);
        follower.SetActive(true);
        target.transform.position = new Vector3(3f, 4f, 5f);
        // One frame is enough for the follower to reach the target.
        Frames(1);
        Assert.Equal(target.transform.position, follower.transform.position);
    }

    [Fact]
    public void OrbitSpinsInPlaceOrAroundItsPivotEachFrame()
    {
        Orbit spinner = Make("Spinner", typeof(Orbit)).GetComponent<Orbit>();
        spinner.localPivot = true;
        spinner.speedY = 45f;
        Orbit coin = Make("Coin", typeof(Orbit)).GetComponent<Orbit>();
        coin.pivot = Make("Pivot").transform;
        coin.pivot.position = new Vector3(1f, 0f, 0f);
        coin.transform.position = new Vector3(2f, 0f, 0f);
        coin.speedY = 45f;
        // At 45 degrees each frame, two frames turn both by 90 degrees about the Y axis.
        Frames(2);
        Assert.Equal(Vector3.zero, spinner.transform.position);
        // Spinning in place turns forward, (0, 0, 1), to (1, 0, 0) without moving.
        Assert.True(MathUtils.ApproximatelyEqual(new Vector3(1f, 0f, 0f), spinner.transform.rotation * Vector3.forward));
        // The coin is 1 unit from its pivot on x; a 90 degree turn about Y carries (1, 0, 0) to
        // (0, 0, -1), putting it at (1, 0, -1).
        Assert.True(MathUtils.ApproximatelyEqual(new Vector3(1f, 0f, -1f), coin.transform.position));
    }

    [Fact]
    public void FindChildSearchesDescendantsDepthFirst()
    {
        GameObject root = Make("Target");
        GameObject first = Make("First"), deep = Make("Target"), sibling = Make("Target");
        first.transform.parent = root.transform;
        deep.transform.parent = Make("Middle").transform;
        deep.transform.parent.parent = first.transform;
        sibling.transform.parent = root.transform;
        // The grandchild under First is found before the later direct child, and the root itself
        // is skipped despite its name.
        Assert.Same(deep, root.FindChild("Target"));
        Assert.Same(first, root.FindChild("First"));
        Assert.Null(root.FindChild("Nobody"));
    }

    [Fact]
    public void MultiTagAddsFindsAndRemovesTags()
    {
        MultiTag multiTag = Make("Tagged", typeof(MultiTag)).GetComponent<MultiTag>();
        multiTag.AddTag(MultiTag.Tag.Big);
        multiTag.AddTag(MultiTag.Tag.Yellow);
        // Adding Big twice keeps one copy.
        multiTag.AddTag(MultiTag.Tag.Big);
        Assert.True(multiTag.HasTag(MultiTag.Tag.Yellow));
        Assert.False(multiTag.HasTag(MultiTag.Tag.Small));
        multiTag.RemoveTag(MultiTag.Tag.Yellow);
        Assert.Equal(new[] { MultiTag.Tag.Big }, multiTag.GetTags());
    }

    [Fact]
    public void Float3ComparesWithFloat3AndVector3()
    {
        Vector3 vector = new Vector3(1f, 2f, 3f);
        Float3 value = new Float3(vector), same = new Float3(vector), other = new Float3(new Vector3(1f, 2f, 4f));
        Assert.True(value == same && value == vector && value != other && value != new Vector3(3f, 2f, 1f));
        Assert.False(value != same || value == other);
        Assert.True(value.Equals(vector) && value.Equals(same) && value.Equals((object)same));
        // Equals with an object argument matches only a Float3, not a boxed Vector3.
        Assert.False(value.Equals((object)vector) || value.Equals(other) || value.Equals((object)null));
        Assert.Equal(value.GetHashCode(), same.GetHashCode());

        Float3 none = null;
        // A null Float3 equals null but not a Float3 or a Vector3.
        Assert.True(none == null && value != null && none != value && none != vector);
        Assert.False(none != null || value == null || none == vector || value.Equals(none));
    }

    [Fact]
    public void ChannelKeepsTheNewestSamplesNewestFirst()
    {
        Channel channel = Graph.channel[0];
        // Feeds MAX_HISTORY + 1 samples, one more than the channel holds.
        for (int i = 0; i <= Graph.MAX_HISTORY; i++)
        {
            channel.Feed(i);
        }

        // With 1024 slots the newest value, 1024, is first and 0 was dropped, leaving 1 last.
        Assert.Equal(Graph.MAX_HISTORY, channel.data.Length);
        Assert.Equal(1024f, channel.data[0]);
        Assert.Equal(1f, channel.data[1023]);
    }

    [Fact]
    public void HashEncryptionGivesLowercaseHex()
    {
        // The digests come out as lowercase hexadecimal text.
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", HashEncryption.StringToMD5("abc"));
        Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", HashEncryption.StringToSHA1("abc"));
    }

    [Fact]
    public void MathUtilsGivesTheWorkedExamplesOfItsComments()
    {
        // A difference of 0.000001 is within the default tolerance.
        Assert.True(MathUtils.ApproximatelyEqual(1f, 1.000001f));
        // A difference equal to the tolerance does not count as equal.
        Assert.False(MathUtils.ApproximatelyEqual(0f, 0.5f, 0.5f));
        Assert.False(MathUtils.ApproximatelyEqual(Vector3.zero, new Vector3(0f, 0f, 0.001f)));
        // 5 is halfway through 0 to 10, so it maps halfway through 100 to 200, to 150; 15 maps
        // past the end to 250.
        Assert.Equal(150f, MathUtils.ConvertRange(0f, 10f, 100f, 200f, 5f));
        Assert.Equal(250f, MathUtils.ConvertRange(0f, 10f, 100f, 200f, 15f));
        Assert.Equal(3.14f, MathUtils.Round(3.14159f, 2));
        // 0.125 rounds to 0.12, not up to 0.13.
        Assert.Equal(0.12f, MathUtils.Round(0.125f, 2));
        // The point (4, 3) projects onto the segment at (4, 0); (-2, 5) lies before its start, so
        // the start is returned.
        Assert.Equal(new Vector3(4f, 0f, 0f), MathUtils.FindClosestPointOnLineSegment(Vector3.zero, new Vector3(10f, 0f, 0f), new Vector3(4f, 3f, 0f)));
        Assert.Equal(Vector3.zero, MathUtils.FindClosestPointOnLineSegment(Vector3.zero, new Vector3(10f, 0f, 0f), new Vector3(-2f, 5f, 0f)));
        Assert.Equal(90f, Quaternion.Euler(0f, 90f, 0f).DegreesDifference(Quaternion.Euler(0f, 0f, 0f)), 2);
        Assert.Equal(0f, Quaternion.AngleAxis(8f, Vector3.up).DegreesDifference(Quaternion.AngleAxis(8f, Vector3.up)));
        Assert.Equal((float)Math.PI, MathUtils.DegToRad(180f), 5);
#pragma warning disable 618
        // 3 squared plus 4 squared gives 25; the method is marked obsolete, so the warning is
        // turned off around this call.
        Assert.Equal(25f, MathUtils.VectorDistanceSquared(new Vector3(1f, 2f, 3f), new Vector3(4f, 6f, 3f)));
#pragma warning restore 618
    }
}
