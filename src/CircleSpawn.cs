/*
 * Builds the chain of circles. Each CreateNewCircle call clones the prefab with a random size and
 * speed and places it right of, above or below lastCircle. It then links the old circle to the new
 * one and makes the new one lastCircle. Placement follows the direction and rightNum state, so
 * vertical runs end with forced moves to the right. lastCircle must be assigned before Start,
 * which builds the first ten circles.
 */
using UnityEngine;

public class CircleSpawn : MonoBehaviour
{
    public int minSize;                     // 圆点最小大小
    public int maxSize;                     // 圆点最大大小
    public int minSpeed;                    // 圆点最小移动速度
    public int maxSpeed;                    // 圆点最大移动速度
    public int minDistance;                 // 圆点最小生成距离
    public int maxDistance;                 // 圆点最大生成距离
    public GameObject lastCircle;           // 圆点生成后对上一个圆点的引用
    public GameObject circlePrefab;         // 圆点预制
    public GameObject cloudPrefab;          // 云预制
        
    private GameObject newCircle;            // 圆点生成后存储自身的引用
    private int distance;                   // 圆点生成位置
    private CircleDirection direction = CircleDirection.right;
    /// <summary>
    /// Starting at 1 forces the first new circle to the right.
    /// </summary>
    private int rightNum = 1;

    #region UnityFunctions
    private void Start()
    {
        // 生成10个初始圆点
        for (int i = 0; i < 10; i++)
        {
            CreateNewCircle();
        }
    }
    #endregion

    #region PublicFunctions
    // 生成新圆点
    public void CreateNewCircle()
    {
        newCircle = Instantiate(circlePrefab);
        // The integer Random.Range excludes its maximum, so sizes run from minSize to maxSize - 1.
        // The same holds for speed and distance.
        int size = Random.Range(minSize, maxSize);
        newCircle.transform.localScale = new Vector2(size, size);

        Circle circle = newCircle.GetComponent<Circle>();
        circle.size = size;
        int speed = Random.Range(minSpeed, maxSpeed);
        circle.speed = speed;

        distance = Random.Range(minDistance, maxDistance);

        // rightNum为右侧连续生成的次数
        if (rightNum > 0)
        {
            Right();
            rightNum--;
        }
        else
        {
            switch (direction)
            {
                case CircleDirection.right:
                    // From the right state, 1 goes up, 2 goes down and 3 to 10 stays right, which
                    // gives 10%, 10% and 80%.
                    int think1 = Random.Range(1, 11);
                    if (think1 == 1) Up();
                    if (think1 == 2) Down();
                    if (think1 > 2) Right();
                    break;
                case CircleDirection.up:
                    int think2 = Random.Range(1, 11);
                    if (think2 < 3) Up();
                    // Leaving a vertical run adds one to rightNum, so the next call is also forced
                    // right and two right steps follow.
                    if (think2 >= 3) { Right(); rightNum++; }
                    break;
                case CircleDirection.down:
                    int think3 = Random.Range(1, 11);
                    if (think3 < 3) Down();
                    if (think3 >= 3) { Right(); rightNum++; }
                    break;
            }
        }
    }
    #endregion

    #region PrivateFunctions
    // 圆点下一个在上方生成，向上快速移动
    private void Up()
    {
        direction = CircleDirection.up;
        
        Circle circle = lastCircle.GetComponent<Circle>();
        // Speeds up the previous circle by half unless it is already at 120 or more.
        if (circle.speed < 120) circle.speed *= 1.5f;
        // Vertical gaps use half the distance plus both radii, taken from sprite widths. With
        // distance 100 and widths 20 and 30 this gives 50 + 10 + 15 = 75, against 125 for Right.
        Vector2 newCirclePos = lastCircle.transform.position + new Vector3(0, (float)distance / 2 + lastCircle.GetComponent<SpriteRenderer>().bounds.size.x / 2
             + newCircle.GetComponent<SpriteRenderer>().bounds.size.x / 2, 0);
        newCircle.transform.position = newCirclePos;

        // Links the old circle to the new one, then makes the new one lastCircle for the next
        // call.
        circle.nextCircle = lastCircle = newCircle;
    }

    // 下一个在下方生成
    private void Down()
    {
        direction = CircleDirection.down;

        Circle circle = lastCircle.GetComponent<Circle>();
        Vector2 newCirclePos = lastCircle.transform.position + new Vector3(0, -((float)distance / 2 + lastCircle.GetComponent<SpriteRenderer>().bounds.size.x / 2
             + newCircle.GetComponent<SpriteRenderer>().bounds.size.x / 2), 0);
        newCircle.transform.position = newCirclePos;

        circle.nextCircle = lastCircle = newCircle;
    }

    // 下一个在右侧生成
    private void Right()
    {
        direction = CircleDirection.right;

        Circle circle = lastCircle.GetComponent<Circle>();
        Vector2 newCirclePos = lastCircle.transform.position + new Vector3(distance + lastCircle.GetComponent<SpriteRenderer>().bounds.size.x / 2
             + newCircle.GetComponent<SpriteRenderer>().bounds.size.x / 2, 0, 0);
        newCircle.transform.position = newCirclePos;

        circle.nextCircle = lastCircle = newCircle;
    }
    #endregion
}
