// The game's scenes, built in code as the scene files would hold them, with blank placeholder art.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets._2D;

public static class Scenes
{
    public static void Register()
    {
        // Each builder runs when Engine.Frame loads that scene; Logo is a single object carrying
        // the Logo script.
        Engine.scenes["Logo"] = () => new GameObject("Logo").AddComponent<Logo>();
        Engine.scenes["Menu"] = BuildMenu;
        Engine.scenes["Main"] = BuildMain;
    }

    static void BuildMenu()
    {
        // Menu's Animator sits on its own Canvas object, assigned in the same statement.
        new GameObject("Menu").AddComponent<Menu>().canvasAnim = new GameObject("Canvas").AddComponent<Animator>();
        BuildMusicAndEvents();
    }

    static void BuildMain()
    {
        // The MainCamera tag is how Camera.main finds this camera.
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>().orthographicSize = 300;
        // The colour list is also kept in a local so that the line built below can take its first
        // colour.
        List<Color> colors = camera.AddComponent<LineColors>().colors = new List<Color> { new Color(1, 0.4f, 0.4f, 1), new Color(0.4f, 1, 0.4f, 1), new Color(0.4f, 0.4f, 1, 1) };
        camera.AddComponent<CameraShake>();
        Camera2DFollow follow = camera.AddComponent<Camera2DFollow>();
        // A child of the camera, so its position follows the camera's.
        GameObject downPlane = new GameObject("DownPlane");
        downPlane.transform.SetParent(camera.transform);
        GameObject ballCameraTarget = new GameObject("BallCameraTarget");

        // The start dot stays in the scene at the origin, unlike the prefab dot built later.
        GameObject startDot = BuildDot();
        // The camera first follows the start dot's CameraTarget child, which is found by name.
        follow.target = startDot.transform.FindChild("CameraTarget");
        // Prefab takes the cloud out of the scene, so only copies made by Instantiate appear in
        // it.
        GameObject cloud = Engine.Prefab(new GameObject("Cloud"));
        cloud.AddComponent<SpriteRenderer>();
        CircleSpawn spawn = new GameObject("CircleSpawn") { tag = "CircleSpawn" }.AddComponent<CircleSpawn>();
        // Sizes 4 to 17 keep AudioPlay's index inside its 7 clips.
        spawn.minSize = 4;
        spawn.maxSize = 18;
        spawn.minSpeed = 60;
        spawn.maxSpeed = 110;
        spawn.minDistance = 40;
        spawn.maxDistance = 120;
        // The spawner starts from the start dot, the same dot the ball holds.
        spawn.lastCircle = startDot;
        // A second dot that BuildDot makes in the scene and Prefab then takes out, together with
        // its CameraTarget child, so it serves only as the template for copies.
        spawn.circlePrefab = Engine.Prefab(BuildDot());
        spawn.cloudPrefab = cloud;

        GameObject audio = new GameObject("Audio") { tag = "Audio" };
        AudioPlay audioPlay = audio.AddComponent<AudioPlay>();
        audioPlay.hit = new AudioClip[7];
        // Seven empty clips named hit0 to hit6, so each printed play line tells which index was
        // used.
        for (int i = 0; i < audioPlay.hit.Length; i++) audioPlay.hit[i] = new AudioClip { name = "hit" + i };
        audioPlay.hitSource = audio.AddComponent<AudioSource>();
        // Both sources sit on one object, so GetComponent<AudioSource> there gives hitSource, the
        // first one added; crackSource holds the single crack clip.
        audioPlay.crackSource = audio.AddComponent<AudioSource>();
        audioPlay.crackSource.clip = new AudioClip { name = "crack" };

        GameObject canvas = new GameObject("Canvas");
        GameObject worldCanvas = new GameObject("WorldCanvas");
        worldCanvas.AddComponent<Canvas>();
        SceneControl sceneControl = new GameObject("SceneControl").AddComponent<SceneControl>();
        sceneControl.adsButton = BuildChild("ReviveButton", canvas);
        sceneControl.ads = new GameObject("Ads").AddComponent<Ads>();
        sceneControl.canvasAnim = canvas.AddComponent<Animator>();
        sceneControl.worldCanvasAnim = worldCanvas.AddComponent<Animator>();
        sceneControl.highScore = BuildChild("HighScore", canvas).AddComponent<Text>();
        sceneControl.scoreText = BuildChild("Score", canvas).AddComponent<Text>();
        // Starts at 0 because Status prints this text from the first frame.
        sceneControl.scoreText.text = "0";
        sceneControl.addScore = BuildChild("AddScore", worldCanvas).AddComponent<Text>();

        GameObject ballObject = new GameObject("Ball") { tag = "Ball" };
        // The ball starts 15 units below the start dot at the origin.
        ballObject.transform.position = new Vector3(0, -15, 0);
        ballObject.AddComponent<Rigidbody2D>();
        ballObject.AddComponent<Animator>();
        ballObject.AddComponent<SpriteRenderer>();
        ballObject.AddComponent<TrailRenderer>();
        // The anchor is the start dot's position, and Program's land command treats a ball that
        // has this joint as not in flight.
        ballObject.AddComponent<DistanceJoint2D>().connectedAnchor = startDot.transform.position;
        // One Ball serves both as SceneControl.ball and as the local set up below.
        Ball ball = sceneControl.ball = ballObject.AddComponent<Ball>();
        ball.gravity = 30;
        // The particles object is a prefab too, out of the scene until it is copied.
        ball.particles = Engine.Prefab(new GameObject("Particles"));
        ball.particles.AddComponent<ParticleSystem>();
        ball.circleLine = new Sprite { name = "circleLine" };
        ball.spawn = spawn;
        ball.currentCircle = startDot.GetComponent<Circle>();
        ball.canvasAnim = sceneControl.canvasAnim;
        ball.sceneControl = sceneControl;
        ball.audioPlay = audioPlay;
        ball.downPlane = downPlane.transform;
        ball.ballCameraTarget = ballCameraTarget.transform;
        ball.cameraFollow = follow;

        LineRenderer line = new GameObject("Line").AddComponent<LineRenderer>();
        line.startWidth = line.endWidth = 2;
        line.startColor = line.endColor = colors[0];
        // Position 0 is left at the origin, so the line runs from (0, 0) to (1000, 0).
        line.SetPosition(1, new Vector3(1000, 0, 0));
        line.gameObject.AddComponent<LineSpawn>();

        // UI objects stand at their screen point, localScale pixels wide and high.
        GameObject pauseButton = BuildChild("PauseButton", canvas);
        // Layer 5 is the one EventSystem.RaycastAll tests, so taps can hit this button.
        pauseButton.layer = 5;
        // Centred at (1000, 1840), the 120 pixel square covers x from 940 to 1060 and y from 1780
        // to 1900, the top right corner of the 1080 by 1920 screen.
        pauseButton.transform.position = new Vector3(Screen.width - 80, Screen.height - 80, 0);
        pauseButton.transform.localScale = new Vector3(120, 120, 1);
        BuildMusicAndEvents();
    }

    // A dot of size 10 at the origin, with a CameraTarget child at its centre.
    static GameObject BuildDot()
    {
        // The Circle tag is what Status counts as dots; the prefab dot is not counted because it
        // is out of the scene.
        GameObject dot = new GameObject("Dot") { tag = "Circle" };
        dot.transform.localScale = new Vector3(10, 10, 1);
        dot.AddComponent<SpriteRenderer>();
        dot.AddComponent<Animator>();
        dot.AddComponent<LineRenderer>();
        Circle circle = dot.AddComponent<Circle>();
        // A size of 10 matches the scale of 10 set above.
        circle.size = 10;
        circle.speed = 80;
        BuildChild("CameraTarget", dot);
        return dot;
    }

    static GameObject BuildChild(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        // SetParent keeps localPosition, which is zero here, so the child sits at its parent's
        // position.
        child.transform.SetParent(parent.transform);
        return child;
    }

    static void BuildMusicAndEvents()
    {
        // Built for Menu and Main alike, each time as a new object tagged BGM.
        GameObject music = new GameObject("BGM") { tag = "BGM" };
        AudioSource source = music.AddComponent<AudioSource>();
        source.clip = new AudioClip { name = "bgm" };
        music.AddComponent<BGM>().audioSource = source;
        // The EventSystem's Awake, which AddComponent runs, makes it EventSystem.current.
        new GameObject("EventSystem").AddComponent<EventSystem>();
    }
}
