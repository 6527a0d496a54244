/*
 * Lays an endless guide line in segments. Once the ball passes a segment's midpoint, the segment
 * creates the next one from its end point. Each segment keeps its y near the camera and removes
 * itself after the ball has gone far beyond it.
 */
using UnityEngine;

public class LineSpawn : MonoBehaviour {
    private Transform ballTransform;    // 小球位置
    private LineColors lineColors;
    private Vector3 p1;
    private Vector3 p2;
    private LineRenderer lineRenderer;
    private int distance = 1000;        // 生成下一个的距离
    /// <summary>
    /// This is cleared after spawning, so each segment creates exactly one successor.
    /// </summary>
    private bool detect = true;         // 生成检测

    #region UnityFunctions
    private void Start()
    {
        ballTransform = GameObject.FindGameObjectWithTag("Ball").transform;
        lineColors = Camera.main.GetComponent<LineColors>();
        lineRenderer = GetComponent<LineRenderer>();
        p1 = lineRenderer.GetPosition(0);
        p2 = lineRenderer.GetPosition(1);
    }

    // 小球行进到距离终点一半位置时，创建下一个引导线
    private void Update()
    {
        if (ballTransform.position.x > (p1.x + p2.x) / 2 && detect)
        {
            detect = false;
            GameObject item = new GameObject();
            item.layer = gameObject.layer;
            LineRenderer _lineRenderer = item.AddComponent<LineRenderer>();
            _lineRenderer.material = lineRenderer.material;
            _lineRenderer.startWidth = _lineRenderer.endWidth = lineRenderer.startWidth;
            // The new LineSpawn's Start runs later, so it reads the positions set just below.
            item.AddComponent<LineSpawn>();
            _lineRenderer.SetPosition(0, p2);
            _lineRenderer.SetPosition(1, p2 + new Vector3(distance, 0, 0));
            // Starting from this segment's end colour keeps the colour continuous. The end colour
            // is drawn from the palette on the main camera.
            _lineRenderer.startColor = lineRenderer.endColor;
            _lineRenderer.endColor = lineColors.colors[Random.Range(0, lineColors.colors.Count)];
        }

        Transform cameraTransform = Camera.main.transform;

        // 上下限控制
        if (Mathf.Abs(lineRenderer.GetPosition(0).y - cameraTransform.position.y) > 10)
        {
            lineRenderer.SetPosition(0, new Vector3(p1.x, cameraTransform.position.y, p1.z));
            lineRenderer.SetPosition(1, new Vector3(p2.x, cameraTransform.position.y, p2.z));
        }
        
        // 小球移动过后销毁
        if (ballTransform.position.x > p2.x + distance * 2)
        {
            Destroy(gameObject);
        }
    }
    #endregion
}
