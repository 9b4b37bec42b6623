/*
 * Button handlers for moving between scenes, browsing and saving picks, and timing the battle
 * taps. Scenes are addressed by build index, and the selection flow depends on their order.
 * Choose_OnClick saves the current player's planet and steps forward to the item screen.
 * Ready_OnClick saves the two items and then steps back to the planet screen for player two, or
 * forward to the battle after player two. The Previous and Next handlers wrap their shared index
 * within the list length, and Home_OnClick hands the next round back to player one.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using AssemblyCSharp;

public class UI_Button_Actions : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SceneChange(int sceneIndex)
    {
        SceneManager.LoadScene(sceneIndex);
    }

    public void Back()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
    }

    public void NextScene()
    {
        int currScene = SceneManager.GetActiveScene().buildIndex;
        SceneManager.LoadScene(currScene + 1);
    }

    public void Choose_OnClick()
    {
        int currScene = SceneManager.GetActiveScene().buildIndex;

        if (GlobalData.currentPlayer == 0)
        {
            GlobalData.playerOnePlanetIndex = GlobalData.activePlanetIndex;
        }
        else if (GlobalData.currentPlayer == 1)
        {
            GlobalData.playerTwoPlanetIndex = GlobalData.activePlanetIndex;
        }

        SceneManager.LoadScene(currScene + 1);
    }

    public void Ready_OnClick()
    {
        int currScene = SceneManager.GetActiveScene().buildIndex;

        if (GlobalData.currentPlayer == 0)
        {
            GlobalData.playerOneItemOneIndex = GlobalData.activeItemIndex1;
            GlobalData.playerOneItemTwoIndex = GlobalData.activeItemIndex2;

            // Player two picks next, starting again from the planet screen one build index back.
            GlobalData.currentPlayer++;
            SceneManager.LoadScene(currScene - 1);
        }
        else if (GlobalData.currentPlayer == 1)
        {
            GlobalData.playerTwoItemOneIndex = GlobalData.activeItemIndex1;
            GlobalData.playerTwoItemTwoIndex = GlobalData.activeItemIndex2;

            SceneManager.LoadScene(currScene + 1);
        }
    }

    public void PreviousPlanet()
    {
        // C# keeps the sign of the remainder, so from 0 this gives -1 rather than the last index;
        // the check below turns it into Count - 1, which is 7 with eight planets.
        GlobalData.activePlanetIndex = (GlobalData.activePlanetIndex - 1) % GlobalData.planets.Count;

        if (GlobalData.activePlanetIndex < 0)
        {
            GlobalData.activePlanetIndex = GlobalData.planets.Count - 1;
        }
    }

    public void NextPlanet()
    {
        // With eight planets, an index of 7 wraps to 0.
        GlobalData.activePlanetIndex = (GlobalData.activePlanetIndex + 1) % GlobalData.planets.Count;
    }

    public void PreviousItem1()
    {
        // This wraps the same way as PreviousPlanet, over the item list.
        GlobalData.activeItemIndex1 = (GlobalData.activeItemIndex1 - 1) % GlobalData.items.Count;

        if (GlobalData.activeItemIndex1 < 0)
        {
            GlobalData.activeItemIndex1 = GlobalData.items.Count - 1;
        }
    }

    public void NextItem1()
    {
        GlobalData.activeItemIndex1 = (GlobalData.activeItemIndex1 + 1) % GlobalData.items.Count;
    }

    public void PreviousItem2()
    {
        GlobalData.activeItemIndex2 = (GlobalData.activeItemIndex2 - 1) % GlobalData.items.Count;

        if (GlobalData.activeItemIndex2 < 0)
        {
            GlobalData.activeItemIndex2 = GlobalData.items.Count - 1;
        }
    }

    public void NextItem2()
    {
        GlobalData.activeItemIndex2 = (GlobalData.activeItemIndex2 + 1) % GlobalData.items.Count;
    }

    public void Player1_OnClick(){
        // Only the first tap after SMASH counts, and earlier taps and repeats are ignored, so
        // GameLogic measures from the moment the countdown ended.
        if(GlobalData.afterSmash && GlobalData.playerOneClickTime == null)
        {
            Debug.Log("Player 1 clicked!");
            GlobalData.playerOneClickTime = DateTime.Now;
        }
    }

    public void Player2_OnClick(){
        if(GlobalData.afterSmash && GlobalData.playerTwoClickTime == null)
        {
            Debug.Log("Player 2 clicked!");
            GlobalData.playerTwoClickTime = DateTime.Now;
        }
    }

    public void Home_OnClick()
    {
        // A new round: player one chooses first.
        GlobalData.currentPlayer = 0;
        SceneManager.LoadScene(0);
    }
}
