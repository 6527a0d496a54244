/*
 * Drives the program headlessly under xUnit: each test starts a scene with Begin, sends text
 * commands through Run, and checks the resulting scene, components, PlayerPrefs values and printed
 * lines. Console output collects in one StringWriter that Run empties first, so each call returns
 * only its own commands' output. Timed checks mostly bracket a delay with one wait just short of
 * it and a second just past it.
 */
using System;
using System.IO;
using System.Linq;
using Together;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One short test a job of shared/JOBS.md, on example/'s scenes and commands.
public class JobTests
{
    /// <summary>
    /// xUnit builds a new JobTests for each test, so this writer never carries output between
    /// tests.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    void Begin(string scene)
    {
        // Redirected before Program.Begin so output from the scene start is caught as well.
        Console.SetOut(output);
        Program.Begin(scene);
    }

    // Runs the commands as the program reads them and returns what they printed.
    string Run(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (string command in commands) Program.Command(command);
        return output.ToString();
    }

    /// <summary>
    /// First object in Engine.objects that has a T; First throws when none has one, failing the
    /// test rather than giving null.
    /// </summary>
    static T Find<T>() => Engine.objects.Select(obj => obj.GetComponent<T>()).First(found => found != null);

    static string Scene() => SceneManager.GetActiveScene().name;

    static int Dots() => GameObject.FindGameObjectsWithTag("Circle").Length;

    static Rigidbody2D Body() => Find<Ball>().GetComponent<Rigidbody2D>();

    [Fact]
    public void SplashLoadsMenuAfterTwoSeconds()
    {
        Begin("Logo");
        Run("wait 1.9");
        Assert.Equal("Logo", Scene());
        Run("wait 0.2");
        Assert.Equal("Menu", Scene());
    }

    [Fact]
    public void PlayTriggersTheCanvasThenLoadsMainOneSecondLater()
    {
        Begin("Menu");
        // The trigger is printed within 0.95 s while Menu still stands; 1.05 s in all reaches
        // Main.
        Assert.Contains("Canvas: trigger Play", Run("Play", "wait 0.95"));
        Assert.Equal("Menu", Scene());
        Run("wait 0.1");
        Assert.Equal("Main", Scene());
    }

    [Fact]
    public void EscapeInMenuQuits()
    {
        Begin("Menu");
        Run("key Escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void MusicPlaysOnceAndOutlivesSceneLoads()
    {
        Begin("Menu");
        string played = Run("wait 0.1");
        GameObject music = GameObject.FindGameObjectWithTag("BGM");
        played += Run("Play", "wait 1.1", "Exit", "wait 0.1");
        Assert.Equal("Menu", Scene());
        // One play line across both runs and one BGM object, the captured one, so reloading Menu
        // neither restarts nor copies the music.
        Assert.Single(played.Split('\n'), line => line.Trim() == "BGM: play bgm");
        Assert.Same(music, Assert.Single(GameObject.FindGameObjectsWithTag("BGM")));
    }

    [Fact]
    public void DotPathIsLaidWithinTheRanges()
    {
        Begin("Main");
        // Seeded before the first wait so the path checked below is the same on every run.
        UnityEngine.Random.InitState(20);
        Run("wait 0.02");
        Assert.Equal(11, Dots());
        Circle dot = Find<Ball>().currentCircle;
        for (int i = 0; i < 10; i++)
        {
            Circle next = dot.nextCircle.GetComponent<Circle>();
            Vector3 gap = next.transform.position - dot.transform.position;
            // Both radii summed, so gap minus edges is the clear space between rims: scales 10 and
            // 6 give 8, and a gap of 60 leaves 52.
            float edges = (dot.transform.localScale.x + next.size) / 2;
            Assert.InRange(next.size, 4, 17);
            Assert.Equal(next.size, next.transform.localScale.x);
            // The top bound, 163.5, allows for next itself being sped up by a rise to the dot
            // after it.
            Assert.InRange(next.speed, 60, 109 * 1.5f);
            // Level dots need 40 to 119 between rims; dots at another height need 20 to 59.5
            // between them vertically.
            if (gap.y == 0) Assert.InRange(gap.x - edges, 40, 119);
            else Assert.InRange(Math.Abs(gap.y) - edges, 20, 59.5f);
            // Going up speeds the previous dot by half.
            if (gap.y > 0) Assert.InRange(dot.speed, 90, 109 * 1.5f);
            else Assert.InRange(dot.speed, 60, 109);
            dot = next;
        }
    }

    [Fact]
    public void SwingClosesAQuarterOfTheGapToTheDotSpeedEachFrame()
    {
        Begin("Main");
        Run("wait 1.1", "tap", "land");
        float speed = Find<Ball>().currentCircle.speed;
        // The landing comes in faster than the dot; the physics may also bring the ball in slower.
        foreach (float arrival in new[] { Body().velocity.magnitude, speed / 2 })
        {
            Body().velocity = Body().velocity.normalized * arrival;
            Run("wait 0.017");
            // One frame must shrink the gap to the dot speed to 0.75 of itself: speed 100 and
            // arrival 50 leave a gap of 50, so the ball should reach 62.5.
            Assert.Equal((speed - arrival) * 0.75f, speed - Body().velocity.magnitude, 0.001);
        }
    }

    [Fact]
    public void TapReleasesTheBallButNotOnTheUi()
    {
        Begin("Main");
        // A tap at these screen coordinates counts as a tap on the UI, so the ball keeps its
        // joint.
        Run("wait 0.1", "tap 1000 1840");
        Ball ball = Find<Ball>();
        Assert.NotNull(ball.GetComponent<DistanceJoint2D>());
        Run("tap");
        Assert.Null(ball.GetComponent<DistanceJoint2D>());
        Assert.Equal(ball.gravity, Body().gravityScale);
    }

    [Fact]
    public void LandingTwoDotsAheadScoresTwo()
    {
        Begin("Main");
        Run("wait 1.1", "tap");
        Ball ball = Find<Ball>();
        // Taken before landing, since landing moves currentCircle on to the target.
        Circle skipped = ball.currentCircle.nextCircle.GetComponent<Circle>();
        Circle target = skipped.nextCircle.GetComponent<Circle>();
        string landed = Run("land 2");
        SceneControl sceneControl = Find<SceneControl>();
        Assert.Equal(("2", "2", "+2"), (sceneControl.scoreText.text, sceneControl.highScore.text, sceneControl.addScore.text));
        Assert.Equal(2, PlayerPrefs.GetInt("HighScore"));
        Assert.Equal(target.transform.position, sceneControl.addScore.canvas.transform.position);
        Assert.Contains("WorldCanvas: trigger AddScore", landed);
        // Sound index is 6 - (size / 2 - 2): a target of size 10 plays hit3.
        Assert.Contains("Audio: play hit" + (6 - (target.size / 2 - 2)), landed);
        Assert.Equal(13, Dots());
        Assert.Same(target, ball.currentCircle);
        Assert.True(skipped.done && target.done);
        Assert.Equal("circleLine", skipped.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(target.transform.position, skipped.GetComponent<LineRenderer>().GetPosition(1));
        Assert.Equal(0, Body().gravityScale);
        // While attached the ball has no gravity and its joint is anchored at the target's centre.
        Assert.Equal((Vector2)target.transform.position, ball.GetComponent<DistanceJoint2D>().connectedAnchor);
        // Caught on the lower left edge, the ball orbits right and down.
        Assert.True(Body().velocity.x > 0 && Body().velocity.y < 0);
        Run("wait 1");
        Assert.Equal(0, skipped.GetComponent<LineRenderer>().startColor.a);
    }

    [Fact]
    public void LandingInADoneDotScoresNothing()
    {
        Begin("Main");
        Run("wait 1.1", "tap", "land", "tap");
        string landed = Run("land 0");
        // The score keeps the 1 from the first landing and no pop-up runs, yet the ball is still
        // caught by a joint.
        Assert.Equal("1", Find<SceneControl>().scoreText.text);
        Assert.Equal(13, Dots());
        Assert.DoesNotContain("AddScore", landed);
        Assert.NotNull(Find<Ball>().GetComponent<DistanceJoint2D>());
    }

    [Fact]
    public void HitSoundIndexClampsAtBothEnds()
    {
        Begin("Main");
        Run("wait 1.1", "tap");
        // Size 40 gives 6 - (20 - 2) = -12, printed as hit0; size 2 gives 6 - (1 - 2) = 7, printed
        // as hit6.
        Find<Ball>().currentCircle.nextCircle.GetComponent<Circle>().size = 40;
        Assert.Contains("Audio: play hit0", Run("land"));
        Run("tap");
        Find<Ball>().currentCircle.nextCircle.GetComponent<Circle>().size = 2;
        Assert.Contains("Audio: play hit6", Run("land"));
    }

    [Fact]
    public void CameraFollowsTheLandedDotThenTheBallOffScreen()
    {
        Begin("Main");
        Run("wait 1.1", "tap", "land", "wait 0.1");
        Transform camera = Camera.main.transform;
        Assert.Equal(Find<Ball>().currentCircle.transform.FindChild("CameraTarget").position + new Vector3(0, 0, -10), camera.position);
        Run("tap", "fly 2000 0", "wait 0.1");
        Assert.Equal(Find<Ball>().transform.position.x, camera.position.x);
    }

    [Fact]
    public void FallBreaksTheBallAndGameOverComesASecondLater()
    {
        Begin("Main");
        // Within 0.9 s the crack and break are printed but GameOver is not; 0.2 s more, 1.1 in
        // all, brings it.
        string fell = Run("wait 1.1", "tap", "fly 0 -2000", "wait 0.9");
        Assert.Contains("Audio: play crack", fell);
        Assert.Contains("Ball: trigger BallDestroy", fell);
        Assert.DoesNotContain("GameOver", fell);
        Assert.False(Find<Ball>().GetComponent<SpriteRenderer>().enabled);
        Assert.Single(Engine.objects, obj => obj.name == "Particles");
        Assert.Contains("Canvas: trigger GameOver", Run("wait 0.2"));
    }

    [Fact]
    public void ForcedAdsComeAtTheThirdAndSixthGameOverThenTheCountRestarts()
    {
        Begin("Main");
        // Each Exit counts one game over: the first two show no ad, the third shows the first
        // forced ad.
        Assert.DoesNotContain("ad ", Run("wait 0.1", "Exit", "Exit"));
        Assert.Contains("ad YOUR_TGSDK_FORCE_SCENE_ID", Run("Exit"));
        // The sixth shows the second forced ad and resets the count to 0, so the next three repeat
        // the cycle.
        Assert.Contains("ad YOUR_TGSDK_FORCE2_SCENE_ID", Run("Exit", "Exit", "Exit"));
        Assert.Equal(0, PlayerPrefs.GetInt("GameoverAD"));
        Assert.Contains("ad YOUR_TGSDK_FORCE_SCENE_ID", Run("Exit", "Exit", "Exit"));
    }

    [Fact]
    public void EscapeOrPauseButtonPausesAndContinueResumes()
    {
        Begin("Main");
        string paused = Run("wait 0.1", "key Escape", "key Escape");
        // The second Escape, given while paused, prints no second Pause trigger.
        Assert.Single(paused.Split('\n'), line => line.Trim() == "Canvas: trigger Pause");
        Assert.False(Body().simulated);
        Assert.Contains("Canvas: trigger Continue", Run("Continue"));
        Assert.True(Body().simulated);
        Assert.Contains("Canvas: trigger Pause", Run("Pause"));
        Assert.False(Body().simulated);
    }

    [Fact]
    public void RestartReloadsMainKeepingTheHighScore()
    {
        Begin("Main");
        Run("wait 1.1", "tap", "land");
        // Restart triggers at once but Main reloads only between 1.45 and 1.55 s.
        string restarted = Run("Restart", "wait 1.45");
        Assert.Contains("Canvas: trigger Restart", restarted);
        Assert.DoesNotContain("scene Main", restarted);
        Assert.Contains("scene Main", Run("wait 0.1"));
        Assert.Equal(("0", "1"), (Find<SceneControl>().scoreText.text, Find<SceneControl>().highScore.text));
    }

    [Fact]
    public void ExitCountsAGameOverAndLoadsMenu()
    {
        Begin("Main");
        Run("wait 0.1", "Exit", "wait 0.02");
        Assert.Equal(1, PlayerPrefs.GetInt("GameoverAD"));
        Assert.Equal("Menu", Scene());
    }

    [Fact]
    public void ReviveAdPutsTheSleepingBallAboveTheNextDot()
    {
        Begin("Main");
        Run("wait 1.1", "tap", "land", "tap", "fly 0 -2000", "wait 1.1");
        Assert.Contains("ad YOUR_TGSDK_REVIVE_SCENE_ID", Run("ShowReviveAD"));
        Assert.False(Find<SceneControl>().adsButton.activeSelf);
        Assert.Contains("Canvas: trigger PrepareContinue", Run("wait 0.02"));
        Assert.Equal(0, PlayerPrefs.GetInt("GameoverAD"));
        Ball ball = Find<Ball>();
        Transform next = ball.currentCircle.nextCircle.transform;
        // The ball sits 1 left of the next dot and 20 above its rim: a dot of scale 10 puts it 25
        // above the centre.
        Assert.Equal(next.position + new Vector3(-1, 20 + next.localScale.x / 2, 0), ball.transform.position);
        Assert.False(Body().simulated);
        Run("tap");
        Assert.True(Body().simulated);
    }

    [Fact]
    public void ReviveBeforeTheAdSdkIsReadyRevivesNothing()
    {
        Begin("Main");
        // Sent before any wait, when the SDK is not ready yet; compare the 0.02 s wait before
        // CouldShowAd holds in AdsInitializeTheSdkAndShowTheTestView.
        string asked = Run("ShowReviveAD", "wait 0.1");
        Assert.DoesNotContain("ad YOUR_TGSDK_REVIVE_SCENE_ID", asked);
        Assert.DoesNotContain("PrepareContinue", asked);
    }

    [Fact]
    public void RefusingTheReviveEndsTheGame()
    {
        Begin("Main");
        string refused = Run("wait 0.1", "CloseReviveAD");
        Assert.Contains("ad rejected YOUR_TGSDK_REVIVE_SCENE_ID", refused);
        Assert.Contains("Canvas: trigger CloseRevive", refused);
        Assert.Contains("Canvas: trigger GameOver", Run("wait 1.05"));
    }

    [Fact]
    public void AdsInitializeTheSdkAndShowTheTestView()
    {
        Begin("Main");
        Run("wait 0.02");
        Assert.Equal("YOUR_TGSDK_APP_ID", TGSDK.AppId);
        Assert.True(TGSDK.CouldShowAd("YOUR_TGSDK_REVIVE_SCENE_ID"));
        Assert.Contains("ad test view YOUR_TGSDK_REVIVE_SCENE_ID", Run("ShowTest"));
    }

    [Fact]
    public void GuideLineKeepsToTheCameraSpawnsAheadAndGoesBehind()
    {
        Begin("Main");
        UnityEngine.Random.InitState(20);
        // With this seed the second dot after the start dot lies above it.
        Run("wait 1.1", "tap", "land 2", "wait 0.1");
        LineRenderer first = Find<LineSpawn>().GetComponent<LineRenderer>();
        // Landing on the higher dot moves the camera off y 0, and the guide line's end keeps to
        // the camera's height.
        Assert.NotEqual(0, Camera.main.transform.position.y);
        Assert.Equal(Camera.main.transform.position.y, first.GetPosition(1).y);
        Run("tap", "fly 600 0");
        LineRenderer second = Engine.objects.Last(obj => obj.GetComponent<LineSpawn>() != null).GetComponent<LineRenderer>();
        Assert.Equal((1000f, 2000f), (second.GetPosition(0).x, second.GetPosition(1).x));
        // Colours and widths chain on: the new line starts in the old line's end colour, ends in
        // one from LineColors, and ends as wide as the old line starts.
        Assert.Equal(first.endColor, second.startColor);
        Assert.Contains(second.endColor, Camera.main.GetComponent<LineColors>().colors);
        Assert.Equal(first.startWidth, second.endWidth);
        Run("fly 2500 0");
        Assert.DoesNotContain(first.gameObject, Engine.objects);
    }

    [Fact]
    public void EachDotPutsOneCloudBehindAndGoesFarLeftOfTheView()
    {
        Begin("Main");
        Run("wait 1.1");
        GameObject[] clouds = Engine.objects.Where(obj => obj.name == "Cloud").ToArray();
        Assert.Equal(11, clouds.Length);
        foreach (GameObject cloud in clouds)
        {
            // Alpha drops 10 out of 255 per unit of depth: z 3 gives 100 / 255, about 0.39.
            Assert.Equal((130 - cloud.transform.position.z * 10) / 255, cloud.GetComponent<SpriteRenderer>().color.a, 0.0001);
        }
        Run("tap", "fly 3000 0", "wait 0.1");
        Assert.Equal(0, Dots());
    }

    [Fact]
    public void CameraShakesForItsDurationThenStandsWhereItWas()
    {
        Begin("Main");
        Run("wait 1.1", "tap", "fly 0 -2000");
        Transform camera = Camera.main.transform;
        Vector3 origin = camera.position;
        Run("wait 0.3");
        Assert.NotEqual(origin, camera.position);
        // Mid-shake the camera has moved, but only to the right of its origin and by at most 0.15.
        Assert.InRange(camera.position.x - origin.x, 0, 0.15f);
        Run("wait 0.15");
        Assert.Equal(origin, camera.position);
        CameraShake shake = camera.GetComponent<CameraShake>();
        shake.ShakeCamera(1, 5);
        Run("wait 1.05");
        // A direct ShakeCamera(1, 5) has ended after 1.05 s, with the fields at 0.4 and 0.15
        // rather than the values passed in and the camera back at its origin.
        Assert.Equal((0.4f, 0.15f), (shake.shakeDuration, shake.shakeAmount));
        Assert.Equal(origin, camera.position);
    }
}
