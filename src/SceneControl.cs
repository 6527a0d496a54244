/*
 * Runs the in-game UI and flow. It keeps the running score and a persisted high score in
 * PlayerPrefs, pauses and resumes play through Animator triggers and the ball's rigidbody, reloads
 * or leaves the scene, and shows the floating "+points" popup. The Ads calls handle the revive and
 * game-over ads. The end of a game is staged through a coroutine so the game-over ad request comes
 * before the GameOver animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneControl : MonoBehaviour
{
    [Header("物件")]
    public GameObject adsButton;
    [Header("脚本")]
    public Ads ads;
    public Ball ball;
    public Animator canvasAnim;
    public Animator worldCanvasAnim;
    [Header("文本")]
    public Text highScore;
    public Text addScore;
    public Text scoreText;
    [HideInInspector]
    public bool pause;

    private int score;
    private bool seeAds;
    

    private void Start() {
        // PlayerPrefs.GetInt returns 0 when "HighScore" was never saved, so a first run shows 0.
        highScore.text = PlayerPrefs.GetInt("HighScore").ToString();
        pause = false;
    }

    private void Update() {
        // The !pause check stops a second Escape press from firing the Pause trigger again;
        // resuming happens only through Continue.
        if(Input.GetKeyDown(KeyCode.Escape) && !pause) {
            Pause();
        }
    }

    public void Pause() {
        pause = true;
        canvasAnim.SetTrigger("Pause");
        ball.RigidBodySleep();
    }
    
    public void Continue() {
        pause = false;
        canvasAnim.SetTrigger("Continue");
        ball.RigidBodyWake();
    }

    public void Restart() {
        canvasAnim.SetTrigger("Restart");
        StartCoroutine(LoadScene());
    }

    private IEnumerator LoadScene() {
        // Waiting 1.5 seconds lets the "Restart" animation play before "Main" is reloaded.
        yield return new WaitForSeconds(1.5f);
        SceneManager.LoadScene("Main");
    }
    
    public void Exit() {
        ads.ShowGameoverAD();
        SceneManager.LoadScene("Menu");
    }

    public void DisplayAddScore(int i, Vector3 position) { //加分
        addScore.text = "+" + i.ToString();
        // Moves the world-space canvas to the scoring spot so the popup appears there.
        addScore.canvas.transform.position = position;
        worldCanvasAnim.SetTrigger("AddScore");
    }

    public void SetScore(int addScore) {
        score += addScore;
        scoreText.text = score.ToString();
        // Example: saved 40, score 38, SetScore(5) gives 43, which beats 40 and is saved.
        if(PlayerPrefs.GetInt("HighScore") < score) {
            PlayerPrefs.SetInt("HighScore", score);
            highScore.text = PlayerPrefs.GetInt("HighScore").ToString();
        }
    }
    
    public void OneMoreChance() { //结束
        FinishGame();
    }

    private IEnumerator ReviveTimeCountdown() {
        yield return new WaitForSeconds(6.0f);
        if(seeAds != true) {
            FinishGame();
        }
    }

    public void ShowReviveAD() { //展示再来一次的Ad
        seeAds = true;
        adsButton.SetActive(false);
        // Passing this gives Ads a reference back to this controller.
        ads.ShowReviveAD(this);
    }

    public void Revive() {
        canvasAnim.SetTrigger("PrepareContinue");
        ball.Revive();
    }

    public void CloseReviveAD() { //拒绝再来一次的Ad，游戏结束
        ads.RejectReviveAD();
        seeAds = true;
        canvasAnim.SetTrigger("CloseRevive");
        FinishGame();
    }

    public void FinishGame() {
        StartCoroutine(FinishGameCoroutine());
    }

    private IEnumerator FinishGameCoroutine() {
        ads.ShowGameoverAD();
        // GameOver fires one second after the ad request.
        yield return new WaitForSeconds(1.0f);
        canvasAnim.SetTrigger("GameOver");
    }
}
