/*
 * Drives one circle in the chain. On Start it caches its components and the screen aspect ratio,
 * then spawns one decorative cloud from CircleSpawn's prefab. Other code sets size, speed and
 * nextCircle and calls the public methods for the hit animation, the hit sound and a fading guide
 * line. Each frame it removes itself once it lies well left of the view.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Circle : MonoBehaviour
{
    public float speed;                 // 圆点移动速度
    public int size;                    // 圆点大小
    private float ratio;                // 屏幕长高比
    [HideInInspector]
    public bool done;                   // 圆点是否落入下一圆点

    public GameObject nextCircle;       // 圆点落入的下一个圆点
    private GameObject cloud;           // 云预制

    private Animator anim;              // 自身动画器
    private LineRenderer line;            // 线渲染器
    private AudioPlay audioPlay;

    private SpriteRenderer spriteRenderer;

    #region UnityFunctions
    private void Start()
    {
        // 获得自身动画器、窗口长高比、云、音频
        anim = GetComponent<Animator>();
        ratio = (float)Screen.width / Screen.height;
        cloud = GameObject.FindGameObjectWithTag("Cloud");
        audioPlay = GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioPlay>();

        // 从CircleSpawn取得云预制
        cloud = GameObject.FindGameObjectWithTag("CircleSpawn").GetComponent<CircleSpawn>().cloudPrefab;

        spriteRenderer = GetComponent<SpriteRenderer>();

        // 获得线渲染器、生成云
        line = gameObject.GetComponent<LineRenderer>();
        CreateCloud();
    }


    // 落出镜头后删除自己（节省资源）
    private void Update()
    {
        // 获得摄像机大小、摄像机落点、落出镜头后删除自己
        float cameraSize = Camera.main.orthographicSize;
        float cameraPos = Camera.main.transform.position.x;
        // orthographicSize times the aspect ratio is half the visible width, so the circle goes
        // once it is that far plus 500 units left of the camera centre.
        if (transform.position.x < cameraPos - cameraSize * ratio - 500)
        {
            Destroy(gameObject);
        }
    }
    #endregion

    #region PublicFunctions
    // 设置圆点精灵
    public void SetSprite(Sprite sprite)
    {
        spriteRenderer.sprite = sprite;
    }

    // 播放圆点接触动画
    public void PlayCircleHit()
    {
        anim.SetTrigger("CircleHit");
    }

    // 调用音频播放类中的接触音
    public void PlayHitAudio()
    {
        audioPlay.PlayHit(size);
    }

    // 增加引导线
    public void AddLine()
    {
        // nextCircle must already be set, which CircleSpawn does when it links circles.
        line.SetPosition(0, transform.position);
        line.SetPosition(1, nextCircle.transform.position);
        StartCoroutine(LineColorDecrease());
    }
    #endregion

    #region PrivateFunctions
    // 生成云（和前一片无关）
    private void CreateCloud()
    {
        int distance = Random.Range(3, 10);                             // 生成随机的z轴位置
        Vector3 cloudPos = new Vector3(transform.position.x + Random.Range(-100, 100),
            transform.position.y + Random.Range(50, 100), distance);    // 生成云的坐标
        int scale = Random.Range(10, 20);
        // The scale and alpha are written onto the prefab itself before cloning, and the clone
        // copies them.
        cloud.transform.localScale = new Vector3(scale, scale, 0);

        SpriteRenderer cloudSprite = cloud.GetComponent<SpriteRenderer>();
        Color color = cloudSprite.color;
        // distance runs from 3 to 9, giving alpha from 100/255 down to 40/255, so deeper clouds
        // are fainter.
        color.a = (130 - distance * 10) / 255.0f;
        cloudSprite.color = color;

        Instantiate(cloud, cloudPos, Quaternion.identity);
    }

    private IEnumerator LineColorDecrease()
    {
        while (line.startColor.a > 0)
        {
            Color color = line.startColor;
            color.a -= 5 / 255f;
            // Each step removes about 10/255 of alpha and clamps at 0. From full alpha this takes
            // 26 steps of 0.02 seconds, about half a second.
            if (color.a - 5 / 255f > 0)
            {
                color.a -= 5 / 255f;
            }
            else
            {
                color.a = 0;
            }
            line.startColor = line.endColor = color;

            yield return new WaitForSeconds(0.02f);
        }
    }
    #endregion
}
