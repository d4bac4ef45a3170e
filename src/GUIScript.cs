/*
 * Runs the start screen, pause overlay and high-score display by toggling UI objects, the score
 * text's renderer and Time.timeScale. Start shows the start screen and freezes time, and Play
 * unfreezes it. pauseGame checks the score on the object tagged "points" against the "highscore"
 * PlayerPrefs entry and freezes time again. continueGame and restartGame then resume play. Each
 * method that uses the score finds the "points" object by tag every call.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class GUIScript : MonoBehaviour
{
    public GameObject pause;
    public GameObject restart;
    public GameObject exit;
    public GameObject Continue;
    public GameObject start;
    public GameObject img;

    public Text Highscore;
    public Text topscore;
    public int pints;
    // Start is called before the first frame update
    void Start()
    {
        GameObject points = GameObject.FindGameObjectWithTag("points");

        points.GetComponent<MeshRenderer>().enabled = false;

        start.SetActive(true);
        img.SetActive(true);
        topscore.enabled = false;
        Highscore.text = "High Score: " + PlayerPrefs.GetInt("highscore");
        topscore.text = "High Score: " + PlayerPrefs.GetInt("highscore");
        // With Time.timeScale at 0, time-scaled updates and physics stop, so the game stays frozen
        // until Play sets it back to 1.
        Time.timeScale = 0;
    }
    public void restartGame()
    {
        // Reloading the active scene by name resets the whole game state.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        pause.SetActive(true);
        restart.SetActive(false);
        exit.SetActive(false);
        Continue.SetActive(false);
        Highscore.enabled = false;
        topscore.enabled = true;
        Time.timeScale = 1;
    }

    public void exitGame()
    {
        Application.Quit();

    }
    public void Play()
    {
        Highscore.enabled = false;
        topscore.enabled = true;
        pause.SetActive(true);
        start.SetActive(false);
        img.SetActive(false);
        Time.timeScale = 1;
        GameObject points = GameObject.FindGameObjectWithTag("points");
        points.GetComponent<MeshRenderer>().enabled = true;

    }
    public void startGame()
    {


        int buildIndex = SceneManager.GetActiveScene().buildIndex;
        Debug.Log(buildIndex);
        Debug.Log(SceneManager.GetSceneByBuildIndex(1).name);
        // Loads build index 1 in the background; the two logs only report indices.
        SceneManager.LoadSceneAsync(1);

    }


    public void pauseGame()
    {
        FindObjectOfType<adsManager>().RequestInterstitial();
        topscore.enabled = false;
        GameObject points = GameObject.FindGameObjectWithTag("points");
        TextMesh pointText = points.GetComponent<TextMesh>();
        Debug.Log(PlayerPrefs.GetInt("highscore"));
        // The points TextMesh text must parse as an integer, or Convert.ToInt32 throws; for
        // example, text "42" with a stored 30 saves 42 as the new high score.
        if (PlayerPrefs.GetInt("highscore") < Convert.ToInt32(pointText.text))
        {
            PlayerPrefs.SetInt("highscore", Convert.ToInt32(pointText.text));
            PlayerPrefs.Save();
            img.SetActive(true);
            Highscore.text = "High Score " + pointText.text;
        }
        else
        {
            // A score equal to or below the stored high score is shown but not saved.
            Highscore.text = "Score " + pointText.text;

        }
        Highscore.enabled = true;
        points.GetComponent<MeshRenderer>().enabled = false;
        pause.SetActive(false);
        restart.SetActive(true);
        exit.SetActive(true);
        Continue.SetActive(true);
        Time.timeScale = 0;
    }
    public void continueGame()
    {
        GameObject points = GameObject.FindGameObjectWithTag("points");

        points.GetComponent<MeshRenderer>().enabled = true;
        img.SetActive(false);
        Highscore.enabled = false;
        pause.SetActive(true);
        restart.SetActive(false);
        exit.SetActive(false);
        Continue.SetActive(false);
        topscore.enabled = true;
        // PlayerPrefs is read again here, so a high score saved in pauseGame appears.
        topscore.text = "High SCore " + PlayerPrefs.GetInt("highscore");
        Time.timeScale = 1;
    }

}
