/*
 * Tests timed callbacks and trigger zones built on EventBase: DelayedExecution, enter and exit
 * handlers, camera shake, missing-reference logging, and the zones that drive PlayerAudioSources.
 * A RecordingEvent logs which EventBase handlers ran so the tests can compare call lists. Each
 * test puts a DelayedExecution in the scene and a player with a Rigidbody outside a 4 by 4 by 4
 * trigger zone at the origin. MovePlayer moves the player in or out and runs one frame, so each
 * move fires the trigger callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// An event of a level that records which of its handlers ran.
/// </summary>
public class RecordingEvent : EventBase
{
    /// <summary>
    /// Handler names in the order they were called.
    /// </summary>
    public readonly List<string> calls = new List<string>();

    /// <summary>
    /// Serialized and never assigned, so the missing-reference check has something to report.
    /// </summary>
    [SerializeField]
    private Transform target;

    public IList<Collider> Overlapping
    {
        get { return overlappingColliders; }
    }

    /// <summary>
    /// Shakes the main camera by amount for duration after delay.
    /// </summary>
    public void Shake(float amount, float duration, float delay)
    {
        // The shake data is set first, because ApplyDelayedCameraShake reads it.
        cameraShake = new CameraShakeData { amount = amount, duration = duration, delay = delay };
        ApplyDelayedCameraShake();
    }

    protected override void PlayerEnteredTrigger() { calls.Add("enter"); }
    protected override void PlayerEnteredTriggerOnce() { calls.Add("enter once"); }
    protected override void PlayerExitedTrigger() { calls.Add("exit"); }
    protected override void PlayerExitedTriggerOnce() { calls.Add("exit once"); }
    protected override void OtherEnteredTrigger(Collider collider) { calls.Add("other enter"); }
    protected override void OtherExitedTrigger(Collider collider) { calls.Add("other exit"); }
    protected override void RevertEvent() { calls.Add("revert"); }
}

/// <summary>
/// DelayedExecution, EventBase and the triggers built on it.
/// </summary>
public class EventTests : SceneTest
{
    private readonly GameObject player;

    /// <summary>
    /// The last zone made.
    /// </summary>
    private GameObject zone;

    /// <summary>
    /// xUnit runs this constructor before each test, so every test starts with a fresh player.
    /// </summary>
    public EventTests()
    {
        Make("Delayed", typeof(DelayedExecution));
        // The player needs a Rigidbody so entering the trigger raises trigger callbacks.
        player = Make("Player", typeof(Rigidbody), typeof(BoxCollider));
        player.tag = "Player";
        // At x = -20 the player is well outside the zone, which spans -2 to 2 on each axis.
        player.transform.position = new Vector3(-20f, 0f, 0f);
    }

    /// <summary>
    /// A zone at the origin whose component T is set up by setup before it is activated.
    /// </summary>
    private T MakeZone<T>(Action<T> setup) where T : MonoBehaviour
    {
        // The zone field always holds the most recent zone, for tests that change it after it was
        // made.
        zone = MakeInactive("Zone", typeof(BoxCollider), typeof(T));
        zone.GetComponent<BoxCollider>().isTrigger = true;
        zone.GetComponent<BoxCollider>().size = new Vector3(4f, 4f, 4f);
        // Setup runs while the object is inactive, so the component starts with these settings.
        setup(zone.GetComponent<T>());
        zone.SetActive(true);
        return zone.GetComponent<T>();
    }

    /// <summary>
    /// Moves the player into the zone or out of it and runs a frame.
    /// </summary>
    private void MovePlayer(bool inside)
    {
        player.transform.position = new Vector3(inside ? 0f : -20f, 0f, 0f);
        Frames(1);
    }

    /// <summary>
    /// The handlers called so far, in order of name: delayed calls keep no order.
    /// </summary>
    private static string[] Sorted(RecordingEvent recorder)
    {
        // Sorting makes the order of delayed calls irrelevant to the comparison.
        return recorder.calls.OrderBy(call => call).ToArray();
    }

    [Fact]
    public void DelayedCallbackRunsOnceOnTheFirstFrameAfterItsDelay()
    {
        int calls = 0, laterCalls = 0;
        // Added before the shorter delay to show callbacks run by their delays, not the order they
        // were added.
        DelayedExecution.AddDelayedCallback(0.45f, () => laterCalls++);
        DelayedExecution.AddDelayedCallback(0.25f, () => calls++);
        // With frames a tenth of a second apart, the 0.25 second callback has not run after 2
        // frames and runs on the third.
        Frames(2);
        Assert.Equal(0, calls);
        Frames(1);
        Assert.Equal(1, calls);
        Assert.Equal(0, laterCalls);
        // Three frames later the 0.25 second callback has still run only once, and the 0.45 second
        // one has run too.
        Frames(3);
        Assert.Equal(1, calls);
        Assert.Equal(1, laterCalls);
    }

    [Fact]
    public void ThrowingCallbackIsLoggedAndDroppedWhileTheOthersRun()
    {
        int tries = 0;
        bool later = false, added = false;
        DelayedExecution.AddDelayedCallback(0f, () =>
        {
            tries++;
            throw new InvalidOperationException("broken callback");
        });
        // A callback added from inside another callback with no delay still runs in the same
        // frame.
        DelayedExecution.AddDelayedCallback(0f, () => DelayedExecution.AddDelayedCallback(0f, () => added = true));
        DelayedExecution.AddDelayedCallback(0f, () => later = true);
        Frames(1);
        Assert.True(later && added);
        Assert.Contains("broken callback", Log);
        Frames(1);
        // The throwing callback ran once and was dropped, not retried on the next frame.
        Assert.Equal(1, tries);
    }

    [Fact]
    public void PlayerEnteringCallsEnterHandlersAfterTheDelayAndLeavingCallsExitHandlersAtOnce()
    {
        RecordingEvent recorder = MakeZone<RecordingEvent>(e => Inspector.Set(e, "eventDelay", 0.25f));
        MovePlayer(true);
        // Two frames in, including the move, the 0.25 second delay has not passed yet.
        Frames(1);
        Assert.Empty(recorder.calls);
        Frames(2);
        Assert.Equal(new[] { "enter", "enter once" }, Sorted(recorder));
        MovePlayer(false);
        // Leaving calls the exit handlers at once, the once handler first, with no delay.
        Assert.Equal(new[] { "exit once", "exit" }, recorder.calls.Skip(2));
    }

    [Fact]
    public void OnceHandlersRunAgainOnlyAfterResetEvent()
    {
        RecordingEvent recorder = MakeZone<RecordingEvent>(e => { });
        MovePlayer(true);
        MovePlayer(false);
        MovePlayer(true);
        MovePlayer(false);
        // A frame lets any pending zero-delay calls run before the list is checked.
        Frames(1);
        // Two passes give two enter and exit calls but only one of each once handler.
        Assert.Equal(new[] { "enter", "enter", "enter once", "exit", "exit", "exit once" }, Sorted(recorder));
        recorder.calls.Clear();
        // ResetEvent calls RevertEvent and re-arms the once handlers, as the next entry shows.
        recorder.ResetEvent();
        MovePlayer(true);
        Frames(1);
        Assert.Equal(new[] { "enter", "enter once", "revert" }, Sorted(recorder));
    }

    [Fact]
    public void OtherCollidersAreHandledAtOnceAndSweptWhenDeactivated()
    {
        RecordingEvent recorder = MakeZone<RecordingEvent>(e => Inspector.Set(e, "eventDelay", 5f));
        GameObject crate = Make("Crate", typeof(Rigidbody), typeof(BoxCollider));
        GameObject ball = Make("Ball", typeof(Rigidbody), typeof(BoxCollider));
        // Both bodies start inside the zone and are handled that same frame despite the 5 second
        // event delay.
        Frames(1);
        Assert.Equal(new[] { "other enter", "other enter" }, recorder.calls);
        Assert.Equal(2, recorder.Overlapping.Count);
        ball.transform.position = new Vector3(20f, 0f, 0f);
        // The ball leaves the zone and the crate is deactivated: only one exit handler runs, but
        // both are dropped from the overlapping list.
        crate.SetActive(false);
        Frames(1);
        Assert.Equal(new[] { "other enter", "other enter", "other exit" }, recorder.calls);
        Assert.Empty(recorder.Overlapping);
    }

    [Fact]
    public void MissingInspectorReferencesAreLoggedAfterATenthOfASecond()
    {
        MakeZone<RecordingEvent>(e => { });
        Assert.DoesNotContain("'target'", Log);
        // The check runs after a tenth of a second, not when the zone is enabled.
        Frames(2);
        Assert.Contains("Variable 'target' in script 'RecordingEvent' is missing a reference.", Log);
    }

    [Fact]
    public void CameraShakeMovesTheMainCameraAfterItsDelayAndPutsItBack()
    {
        Transform mainCamera = Make("Main Camera", typeof(Camera)).transform;
        mainCamera.gameObject.tag = "MainCamera";
        Vector3 start = new Vector3(0f, 1f, -10f);
        mainCamera.position = start;
        RecordingEvent recorder = MakeZone<RecordingEvent>(e => { });
        // Shake of 0.5 for 0.35 seconds after a 0.15 second delay.
        recorder.Shake(0.5f, 0.35f, 0.15f);
        Frames(1);
        // After one frame the delay has not passed, so the camera has not moved.
        Assert.Equal(start, mainCamera.position);
        Frames(2);
        Vector3 offset = mainCamera.position - start;
        Assert.NotEqual(start, mainCamera.position);
        // While shaking, the offset on each axis stays within the amount of 0.5.
        Assert.True(Math.Abs(offset.x) <= 0.5f && Math.Abs(offset.y) <= 0.5f && Math.Abs(offset.z) <= 0.5f);
        Frames(4);
        // After the shake ends the camera is back within 0.0001 of where it began.
        Assert.InRange((mainCamera.position - start).sqrMagnitude, 0f, 1e-8f);

        // A second shake that begins while the first runs leaves the camera where it began too.
        recorder.Shake(0.5f, 0.35f, 0f);
        Frames(2);
        recorder.Shake(0.5f, 0.35f, 0f);
        Frames(6);
        Assert.InRange((mainCamera.position - start).sqrMagnitude, 0f, 1e-8f);
    }

    /// <summary>
    /// A TriggerPlayerAudioSource zone controlling one PlayerAudioSource of the Ambience group,
    /// which plays on awake when playing is set.
    /// </summary>
    private PlayerAudioSource MakeAudioZone(string state, bool fade, bool repeat, bool onExit, bool playing = false)
    {
        // EventTests makes no library in its constructor, so each audio zone builds one.
        MakeLibrary();
        PlayerAudioSource source = MakeInactive("Ambience", typeof(PlayerAudioSource)).GetComponent<PlayerAudioSource>();
        AudioSourceGroup group = source.CreateGroup(AudioType.Music, "World", "Ambience");
        group.loop = true;
        group.playOnAwake = playing;
        // A core volume of 0.5 is what a fade with fadeToVolume 0 ends at.
        source.SetVolumeCore(0.5f);
        source.gameObject.SetActive(true);
        MakeZone<TriggerPlayerAudioSource>(t =>
        {
            Inspector.Set(t, "state", state);
            Inspector.Set(t, "repeatTrigger", repeat);
            Inspector.Set(t, "onTriggerExit", onExit);
            Inspector.Set(t, "sources", new List<PlayerAudioSource> { source });
            t.fade = fade;
            t.fadeTime = 1f;
            t.fadeToVolume = 1f;
        });
        // One frame lets the zone and source start before the player moves.
        Frames(1);
        return source;
    }

    [Fact]
    public void AudioZoneTurnsItsSourcesOnWhenThePlayerEntersAndDrawsItsGizmo()
    {
        PlayerAudioSource source = MakeAudioZone("On", false, false, false);
        Assert.False(source.AreAnyonePlaying());
        MovePlayer(true);
        Frames(1);
        Assert.True(source.AreAllPlaying());
        zone.SendMessage("OnDrawGizmos");
        // The gizmo is a cube at the zone's centre with the collider's size.
        Assert.Contains("Cube at (0.0, 0.0, 0.0) of size (4.0, 4.0, 4.0)", Log);
    }

    [Fact]
    public void ToggleZoneWithFadeFadesUpOnEveryEntryAndDownOnEveryExit()
    {
        PlayerAudioSource source = MakeAudioZone("Toggle", true, true, true);
        for (int pass = 0; pass < 2; pass++)
        {
            MovePlayer(true);
            Frames(2);
            Assert.True(source.AreAllPlaying());
            // Two frames into the one second fade toward 1 the volume is still low; twelve frames
            // in it has reached 1.
            Assert.InRange(source.GetAverageVolume(), 0.05f, 0.35f);
            Frames(10);
            Assert.Equal(1f, source.GetAverageVolume());
            MovePlayer(false);
            // On exit it fades down over a second and stops at silence.
            Frames(11);
            Assert.False(source.AreAnyonePlaying());
        }
    }

    [Fact]
    public void ZoneWithoutRepeatActsOnTheFirstPassOnly()
    {
        PlayerAudioSource source = MakeAudioZone("Toggle", false, false, true);
        MovePlayer(true);
        Assert.True(source.AreAllPlaying());
        MovePlayer(false);
        Assert.False(source.AreAnyonePlaying());
        MovePlayer(true);
        Frames(1);
        // Without repeat the second entry leaves the source silent.
        Assert.False(source.AreAnyonePlaying());
    }

    [Fact]
    public void OnZoneWithFadeToVolumeZeroFadesUpToTheActiveVolume()
    {
        PlayerAudioSource source = MakeAudioZone("On", true, false, false);
        zone.GetComponent<TriggerPlayerAudioSource>().fadeToVolume = 0f;
        MovePlayer(true);
        Frames(12);
        Assert.True(source.AreAllPlaying());
        // With fadeToVolume 0 the fade ends at 0.5, the volume SetVolumeCore gave, rather than at
        // 0.
        Assert.Equal(0.5f, source.GetAverageVolume());
    }

    [Fact]
    public void OffZoneStopsPlayingSourcesAndWithRepeatSkipsThemOnTheNextPass()
    {
        PlayerAudioSource source = MakeAudioZone("Off", false, true, false, true);
        // The playOnAwake group is already playing before the player enters.
        Assert.True(source.AreAllPlaying());
        MovePlayer(true);
        Frames(1);
        Assert.False(source.AreAnyonePlaying());
        source.PlayAll();
        MovePlayer(false);
        MovePlayer(true);
        Frames(1);
        // On the second pass the zone leaves the replayed source playing.
        Assert.True(source.AreAllPlaying());
    }

    [Fact]
    public void StopAudioTriggerFadesItsSourceDownOverThreeSecondsOnceThePlayerEnters()
    {
        MakeLibrary();
        GameObject intro = MakeInactive("Intro", typeof(PlayerAudioSource));
        PlayerAudioSource source = intro.GetComponent<PlayerAudioSource>();
        AudioSourceGroup group = source.CreateGroup(AudioType.Effects, "World", "Ambience");
        group.playOnAwake = true;
        group.loop = true;
        intro.SetActive(true);
        MakeZone<StopaudioTrigger>(t => t.audio = source);
        Frames(5);
        Assert.Equal(1f, group.ActiveVolume);
        MovePlayer(true);
        // Fifteen frames, 1.5 seconds, into a 3 second fade the volume is about halfway down.
        Frames(15);
        Assert.True(group.IsPlaying);
        Assert.InRange(group.ActiveVolume, 0.4f, 0.6f);
        // After 3.1 seconds the fade has ended at 0 and the group has stopped.
        Frames(16);
        Assert.False(group.IsPlaying);
        Assert.Equal(0f, group.ActiveVolume);
    }
}
