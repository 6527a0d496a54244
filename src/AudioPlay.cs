using UnityEngine;

public class AudioPlay : MonoBehaviour
{
    public AudioClip[] hit;
    public AudioSource hitSource;
    public AudioSource crackSource;

    #region PublicFunctions
    // 圆点接触音
    public void PlayHit(int size)
    {
        // 范围 -2 - 4，共7
        int num = size / 2 - 2;
        // Both ends are clamped. For example, size 8 gives 8/2-2 = 2, then 6-2 = 4, so
        // hit[4] plays.
        if (num > hit.Length - 1)
        {
            num = hit.Length - 1;
        }
        else if (num < 0)
        {
            num = 0;
        }

        // 高度为6 - 1
        num = 6 - num;

        // 设置、播放音频
        hitSource.clip = hit[num];
        hitSource.Play();
    }

    // 落地音
    public void PlayCrack()
    {
        crackSource.Play();
    }
    #endregion
}
