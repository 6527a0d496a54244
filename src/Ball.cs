/*
 * Ball switches between two modes held in connect: circling a circle on a DistanceJoint2D, with
 * its speed eased toward that circle's speed, and flying free under gravity after a click outside
 * UI. While free, Update moves the kill plane with the camera, ends the run when the ball falls
 * below it, and hands the camera to ballCameraTarget if the ball leaves the view sideways. Hitting
 * a "Circle" object attaches the ball, marks any skipped circles done, spawns circles and reports
 * score to SceneControl. GameOver and Revive pair up so a second chance restarts the ball, paused,
 * above the next circle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class Ball : MonoBehaviour {

    [Header("属性")]

    public int gravity;
    float currentSpeed;
    float targetSpeed;
    bool leaving;
    /// <summary>
    /// Starts true, so Update runs the attached branch until the first click.
    /// </summary>
    bool connect = true;
    /// <summary>
    /// False for the first second after Start and from GameOver until Revive, so leaving the view
    /// then triggers nothing.
    /// </summary>
    bool canDetectExit;

    [Header("粒子")]

    public GameObject particles;

    [Header("脚本")]

    public Sprite circleLine;
    public CircleSpawn spawn;
    public Circle currentCircle;
    public Animator canvasAnim;
    public SceneControl sceneControl;
    public AudioPlay audioPlay;

    [Header("位置")]

    public Transform downPlane;
    public Transform ballCameraTarget;

    Rigidbody2D rigidBody;
    Animator anim;
    Vector2 centerPos;
    /// <summary>
    /// Width over height; times orthographicSize it gives half the visible width, e.g. 1920x1080
    /// gives 1.78, and size 5 gives about 8.9 units.
    /// </summary>
    float ratio;
    public UnityStandardAssets._2D.Camera2DFollow cameraFollow;

    IEnumerator Start () {

        rigidBody = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        // The 1.0f forces float division; int division would give 1 here.
        ratio = Screen.width * 1.0f / Screen.height;

        // Debris from the game-over particles collides with the kill plane.
        particles.GetComponent<ParticleSystem>().collision.SetPlane(0, downPlane);

        // Grace period before exits can end the run.
        yield return new WaitForSeconds(1);
        canDetectExit = true;

	}

    /// <summary>
    /// True when any UI raycast target of the current EventSystem lies under the given screen
    /// point.
    /// </summary>
    public bool IsPointerOverUIObject(Vector2 screenPosition)
    {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = screenPosition;

        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);

        return results.Count > 0;
    }


    void Update()
    {
        if (connect)
        {
            currentSpeed = rigidBody.velocity.magnitude;

            // Closes a quarter of the speed gap each frame along the current direction, e.g. speed
            // 8 toward 12 becomes 9; a zero velocity stays zero because its normalized vector is
            // zero.
            if (currentSpeed < targetSpeed)
            {
                rigidBody.velocity += rigidBody.velocity.normalized * Mathf.Abs(currentSpeed - targetSpeed) / 4;
            }
            else
            {
                rigidBody.velocity -= rigidBody.velocity.normalized * Mathf.Abs(currentSpeed - targetSpeed) / 4;
            }

            // Clicks on UI are ignored; otherwise the joint is removed, gravity returns, and
            // Leaving blocks re-attaching for 0.05 seconds.
            if (Input.GetMouseButtonDown(0) && !IsPointerOverUIObject(Input.mousePosition))
            {
                connect = false;
                StartCoroutine(Leaving());

                Destroy(GetComponent<DistanceJoint2D>());
                rigidBody.gravityScale = gravity;
            }

        }
        else
        {
            // After Revive the body is not simulated, so this click resumes physics.
            if (Input.GetMouseButtonDown(0))
            {
                RigidBodyWake();
            }

            float cameraSize = Camera.main.orthographicSize;
            float cameraPos = Camera.main.transform.position.x;

            // Keeps the kill plane the camera's half-height below its parent's origin.
            downPlane.localPosition = new Vector2(0, -cameraSize);
            // Follows the ball's x but keeps the camera's y, so following it scrolls only
            // sideways.
            ballCameraTarget.position = new Vector3(transform.position.x, Camera.main.transform.position.y, 0);

            // Falling below the plane is checked before a sideways exit.
            if (transform.position.y < downPlane.position.y && canDetectExit)
            {
                GameOver();
            }
            else if (transform.position.x > cameraPos + cameraSize * ratio && canDetectExit)
            {
                cameraFollow.target = ballCameraTarget;
            }
            else if (transform.position.x < cameraPos - cameraSize * ratio && canDetectExit)
            {
                cameraFollow.target = ballCameraTarget;
            }
            
        }
    }

    /// <summary>
    /// Setting connect to true takes Update out of the free branch, so exits stop being checked and
    /// the plane stops moving.
    /// </summary>
    private void GameOver()
    {
        audioPlay.PlayCrack();
        canDetectExit = false;
        Instantiate(particles, transform.position, particles.transform.rotation);
        GetComponent<SpriteRenderer>().enabled = false;
        connect = true;
        rigidBody.simulated = false;
        cameraFollow.enabled = false;
        anim.SetTrigger("BallDestroy");
        Camera.main.GetComponent<CameraShake>().ShakeCamera();

        sceneControl.OneMoreChance();
    }

    public void Revive()
    {

        TrailRenderer trail = GetComponent<TrailRenderer>();
        trail.Clear();
        trail.enabled = false;

        // Needs currentCircle, so at least one circle must have been hit; e.g. a circle 4 wide
        // puts the ball 1 left and 22 above its center.
        GameObject circle = currentCircle.nextCircle;
        transform.position = circle.transform.position + new Vector3(-1, 20 + circle.GetComponent<SpriteRenderer>().bounds.size.x / 2, 0);
        cameraFollow.target = circle.transform.FindChild("CameraTarget");

        trail.enabled = true;
        GetComponent<SpriteRenderer>().enabled = true;
        cameraFollow.enabled = true;
        connect = false;
        canDetectExit = true;
        // The ball waits motionless until a click wakes it in Update.
        rigidBody.velocity = new Vector2(0, 0);
        RigidBodySleep();
    }

    
    public void RigidBodySleep()
    {

        rigidBody.simulated = false;
    }

    public void RigidBodyWake()
    {
        rigidBody.simulated = true;
    }

    IEnumerator Leaving()
    {
        leaving = true;
        yield return new WaitForSeconds(0.05f);
        leaving = false;
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        // Attaches only while free and outside the short window after leaving.
        if (collision.gameObject.tag == "Circle" && !connect && !leaving)
        {
            Circle circle = collision.gameObject.GetComponent<Circle>();
            cameraFollow.target = collision.transform.FindChild("CameraTarget");
            centerPos = collision.transform.position;

            int circleLineModifier = 1;
            if (currentCircle == null)
            {
                currentCircle = circle;
            }
            else if (!circle.done)
            {
                Circle tempCircle = currentCircle.nextCircle.GetComponent<Circle>();
                while (tempCircle != circle)
                {
                    tempCircle.done = true;
                    tempCircle.PlayCircleHit();
                    tempCircle.AddLine();
                    tempCircle.SetSprite(circleLine);
                    tempCircle = tempCircle.nextCircle.GetComponent<Circle>();
                    circleLineModifier++;
                }
                currentCircle = tempCircle;
            }

            // Score and new circles come only once per circle.
            if (!currentCircle.done)
            {
                currentCircle.done = true;
                currentCircle.PlayCircleHit();
                currentCircle.SetSprite(circleLine);


                spawn.CreateNewCircle();
                spawn.CreateNewCircle();

                sceneControl.DisplayAddScore(circleLineModifier, centerPos);
                sceneControl.SetScore(circleLineModifier);
            }



            currentCircle.PlayHitAudio();

            connect = true;
            // With no connected body, connectedAnchor is a world point, here the circle's center.
            DistanceJoint2D distanceJoint2D = gameObject.AddComponent<DistanceJoint2D>();
            distanceJoint2D.connectedAnchor = centerPos;
            rigidBody.gravityScale = 0;
            targetSpeed = currentCircle.speed;
            
            // Sets velocity signs by quadrant around the center so the ball always turns
            // counterclockwise; a position exactly level with or above the center matches no
            // branch and keeps its velocity.
            if (transform.position.y < centerPos.y && transform.position.x < centerPos.x)
            {
                rigidBody.velocity = new Vector2(Mathf.Abs(rigidBody.velocity.x), -Mathf.Abs(rigidBody.velocity.y));
            }
            else if (transform.position.y < centerPos.y && transform.position.x > centerPos.x)
            {
                rigidBody.velocity = new Vector2(Mathf.Abs(rigidBody.velocity.x), Mathf.Abs(rigidBody.velocity.y));
            }
            else if (transform.position.y > centerPos.y && transform.position.x < centerPos.x)
            {
                rigidBody.velocity = new Vector2(-Mathf.Abs(rigidBody.velocity.x), -Mathf.Abs(rigidBody.velocity.y));
            }
            else if (transform.position.y > centerPos.y && transform.position.x > centerPos.x)
            {
                rigidBody.velocity = new Vector2(-Mathf.Abs(rigidBody.velocity.x), Mathf.Abs(rigidBody.velocity.y));
            }
        }
    }
}
