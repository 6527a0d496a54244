/*
 * Shows the logo scene for two seconds, then loads the Menu scene through a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Logo : MonoBehaviour
{
    #region UnityFunctions
    private void Start()
    {
        StartCoroutine(LoadScene());
    }
    #endregion

    #region PrivateFunctions
    IEnumerator LoadScene()
    {
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene("Menu");
    }
    #endregion
}
