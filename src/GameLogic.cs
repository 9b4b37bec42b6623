/*
 * Runs one battle round: a timed countdown, then a reaction race between the two players. Update
 * shows 3, 2 and 1 a second apart and SMASH at four seconds, stamping smashTime and setting
 * GlobalData.afterSmash so the player buttons start taking taps. Player raises shouldExplode and
 * explosionComplete once both have tapped, and this script shows and hides the explosion from
 * those flags. It then compares each tap against smashTime and sets winningPlayer and finished,
 * which freezes this Update and lets Player swap in the loser's destroyed planet.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;

public class GameLogic : MonoBehaviour
{
    public GameObject countdownText;
    public GameObject explosion;
    DateTime startTime;
    DateTime smashTime;

    // Start is called before the first frame update
    void Start()
    {
        startTime = DateTime.Now;
        // Each load of the battle is a new round: the last battle's taps, flags and winner are cleared.
        GlobalData.winningPlayer = 0;
        GlobalData.playerOneClickTime = GlobalData.playerTwoClickTime = GlobalData.timeExploded = null;
        GlobalData.afterSmash = GlobalData.shouldExplode = GlobalData.explosionComplete = GlobalData.finished = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (GlobalData.finished)
        {
            return;
        }

        var currentTime = DateTime.Now;
        // Time since the scene started, checked from the largest threshold down; for example, 2500
        // ms fails the 4000 and 3000 checks and shows "2".
        double currentMilliseconds = (currentTime - startTime).TotalMilliseconds;
        if (!GlobalData.afterSmash)
        {
            if (currentMilliseconds > 4000)
            {
                smashTime = DateTime.Now;
                GlobalData.afterSmash = true;
                Text countText = countdownText.GetComponent<Text>();
                countText.text = "SMASH";
            }
            else if (currentMilliseconds > 3000)
            {
                Text countText = countdownText.GetComponent<Text>();
                countText.text = "1";
            }
            else if (currentMilliseconds > 2000)
            {
                Text countText = countdownText.GetComponent<Text>();
                countText.text = "2";
            }
            else if (currentMilliseconds > 1000)
            {
                // The text is switched on only here, so it stays hidden for the first second.
                countdownText.SetActive(true);
                Text countText = countdownText.GetComponent<Text>();
                countText.text = "3";
            }
        }
        else
        {
            // Player sets this once a planet reaches the centre, and it is checked every frame
            // until the round resolves.
            if (GlobalData.shouldExplode)
            {
                countdownText.SetActive(false);
                explosion.SetActive(true);
            }
            if (GlobalData.explosionComplete && GlobalData.playerOneClickTime != null && GlobalData.playerTwoClickTime != null)
            {
                explosion.SetActive(false);
                // Both reaction times are in milliseconds from SMASH; taps are accepted only after
                // afterSmash is set, so both are measured from this same moment.
                double player1Time = (GlobalData.playerOneClickTime.Value - smashTime).TotalMilliseconds;
                double player2Time = (GlobalData.playerTwoClickTime.Value - smashTime).TotalMilliseconds;

                Debug.Log("Player 1 Time: " + player1Time);
                Debug.Log("Player 2 Time: " + player2Time);

                // Equal times match neither branch, which leaves winningPlayer at the 0 that Start
                // set.
                if (player1Time < player2Time)
                {
                    Debug.Log("Player One Wins!");
                    GlobalData.winningPlayer = 0;
                }
                else if (player1Time > player2Time)
                {
                    Debug.Log("Player Two Wins!");
                    GlobalData.winningPlayer = 1;
                }

                GlobalData.finished = true;
                Debug.Log("Is Finished " + GlobalData.finished);
            }
        }

    }
}
