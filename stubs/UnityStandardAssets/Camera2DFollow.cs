// Small replacement for Unity Standard Assets' Camera2DFollow: while enabled, each frame it moves
// its camera to its target's x and y, keeping its own z.
using UnityEngine;

namespace UnityStandardAssets._2D;

public class Camera2DFollow : MonoBehaviour
{
    public Transform target;

    private void Update()
    {
        transform.position = new Vector3(target.position.x, target.position.y, transform.position.z);
    }
}
