/*
 * Drives one side of the battle: the planet and two items the player picked, its charge to the
 * centre, and its wreck if it loses. Start looks up the sprites by the indices saved during
 * selection, in the lists the selection screens filled, and remembers where this side began. Once
 * both taps are in, Update slides the planet toward x = 0, raises shouldExplode for GameLogic, and
 * after a second puts the planet back and sets explosionComplete. When GameLogic then sets
 * finished, the loser's planet turns to its destroyed sprite and its items are hidden.
 */
using System;
using UnityEngine;
using AssemblyCSharp;

public class Player : MonoBehaviour
{
    /// <summary>
    /// The value is 0 for player one and 1 for player two; it chooses which saved picks to load and
    /// which way the planet moves.
    /// </summary>
    public int player;

    public GameObject planetChild;
    public Sprite planet;
    public GameObject itemChild1;
    public Sprite item1;
    public GameObject itemChild2;
    public Sprite item2;

    Vector3 initialPosition;

    // Start is called before the first frame update
    void Start()

    {
        if (player == 0)
        {
            planet = GlobalData.planets[GlobalData.playerOnePlanetIndex];
            item1 = GlobalData.items[GlobalData.playerOneItemOneIndex];
            item2 = GlobalData.items[GlobalData.playerOneItemTwoIndex];
        }
        else if (player == 1)
        {
            planet = GlobalData.planets[GlobalData.playerTwoPlanetIndex];
            item1 = GlobalData.items[GlobalData.playerTwoItemOneIndex];
            item2 = GlobalData.items[GlobalData.playerTwoItemTwoIndex];
        }

        SpriteRenderer spriteRenderer = planetChild.GetComponent<SpriteRenderer>();
        spriteRenderer.sprite = planet;

        spriteRenderer = itemChild1.GetComponent<SpriteRenderer>();
        spriteRenderer.sprite = item1;

        spriteRenderer = itemChild2.GetComponent<SpriteRenderer>();
        spriteRenderer.sprite = item2;

        initialPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (GlobalData.playerOneClickTime != null && GlobalData.playerTwoClickTime != null)
        {
            if (!GlobalData.explosionComplete && player == 0 && transform.position.x < 0)
            {
                // The planet moves 0.2 units per frame, so one starting at x = -2 needs about ten
                // frames to reach the centre.
                transform.position += new Vector3(0.2f, 0);
            }
            else if (!GlobalData.explosionComplete && player == 1 && transform.position.x > 0)
            {
                transform.position -= new Vector3(0.2f, 0);
            }
            else
            {
                // This branch is reached once this planet has crossed the centre or the explosion
                // has ended. Whichever side gets here first stamps the shared timeExploded, and
                // each side returns to its start once a second has passed since that stamp.
                GlobalData.shouldExplode = true;
                if (GlobalData.timeExploded == null)
                {
                    GlobalData.timeExploded = DateTime.Now;
                }
                else if ((DateTime.Now - GlobalData.timeExploded.Value).TotalMilliseconds > 1000)
                {
                    transform.position = initialPosition;
                    GlobalData.explosionComplete = true;
                }
            }

            Debug.Log("Final Check");

            if (GlobalData.finished)
            {
                Debug.Log("Final anim");
                SpriteRenderer spriteRenderer = planetChild.GetComponent<SpriteRenderer>();

                // winningPlayer is compared with this side's number, so only the side that did not
                // win is wrecked.
                if (player == 0 && GlobalData.winningPlayer != player)
                {
                    Debug.Log("Player: " + player + " winning player: " + GlobalData.winningPlayer);
                    Debug.Log("Player 1 destroyed");
                    spriteRenderer.sprite = GlobalData.destroyedPlanets[GlobalData.playerOnePlanetIndex];
                    itemChild1.SetActive(false);
                    itemChild2.SetActive(false);
                }
                else if (player == 1 && GlobalData.winningPlayer != player)
                {
                    Debug.Log("Player: " + player + " winning player: " + GlobalData.winningPlayer);
                    Debug.Log("Player 2 destroyed");
                    spriteRenderer.sprite = GlobalData.destroyedPlanets[GlobalData.playerTwoPlanetIndex];
                    itemChild1.SetActive(false);
                    itemChild2.SetActive(false);
                }
            }
        }
    }
}
