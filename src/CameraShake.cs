/*
 * Shakes the camera once per request. A public call records the current local position and sets
 * the flag, then Update jitters the camera around that position until the duration runs out and
 * restores it.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {
    public float shakeDuration = 0.4f;
    public float shakeAmount = 0.15f;
    public float decreaseFactor = 1;

    private Transform camTransform;
    private float originShakeAmount;
    private float originShakeDuration;
    [HideInInspector]
    public bool shakeCamera = false;
    private Vector3 originalPos;

    #region UnityFunctions
    private void Awake()
    {
        camTransform = transform;
        originShakeDuration = shakeDuration;
        originShakeAmount = shakeAmount;
    }

    // 每帧判断摄像机是否晃动
    private void Update()
    {
        // 不断地在原位置随机偏移
        if (shakeCamera)
        {
            if (shakeDuration > 0)
            {
                // The offsets are 0 to shakeAmount on x and y, so the camera only shifts up and to
                // the right of originalPos.
                camTransform.localPosition = originalPos + new Vector3(Random.Range(0f, 1f) * shakeAmount, Random.Range(0f, 1f) * shakeAmount, 0);

                // With the defaults, a duration of 0.4 at factor 1 gives a shake of about 0.4
                // seconds.
                shakeDuration -= Time.deltaTime * decreaseFactor;
            }
            else
            {
                // Restoring the Awake values means the custom overload's duration and amount apply
                // to one shake only.
                shakeDuration = originShakeDuration;
                shakeAmount = originShakeAmount;
                camTransform.localPosition = originalPos;
                shakeCamera = false;
            }
        }
    }
    #endregion

    #region PublicFunctions
    // 摄像机晃动（仅一次）
    public void ShakeCamera()
    {
        shakeCamera = true;
        originalPos = camTransform.localPosition;
    }

    // 摄像机晃动（仅一次）
    public void ShakeCamera(float shakeDuration, float shakeAmount)
    {
        this.shakeDuration = shakeDuration;
        this.shakeAmount = shakeAmount;

        shakeCamera = true;
        originalPos = camTransform.localPosition;
    }
    #endregion
}
