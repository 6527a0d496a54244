/*
 * Handles the menu scene: Escape quits, and Play starts the canvas Play animation, then loads the
 * Main scene one second later so the animation can run first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
    public Animator canvasAnim;     // canvas的动画器

    #region UnityFunctions
    void Update ()
    {
        // Esc退出程序
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
    #endregion

    #region PublicFunctions
    // 开始游戏
    public void Play()
    {
        canvasAnim.SetTrigger("Play");
        StartCoroutine(LoadScene());
    }
    #endregion

    #region PrivateFunctions
    IEnumerator LoadScene()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("Main");
    }
    #endregion
}
