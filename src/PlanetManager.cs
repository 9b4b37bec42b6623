/*
 * Publishes the planet sprites for the other screens and shows the planet currently picked, with
 * its description. Start fills GlobalData.planets and GlobalData.destroyedPlanets in the same
 * order, and each player's saved planet index is read from both lists. A planet at position 2 in
 * one list must therefore have its wrecked form at position 2 in the other. Awake starts the pick
 * on the first planet each time the scene loads; the selection buttons then change
 * activePlanetIndex, and Update redraws from it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;

public class PlanetManager : MonoBehaviour
{
    public Text planetDescription;

    public Sprite spriteMercury;
    public Sprite spriteVenus;
    public Sprite spriteEarth;
    public Sprite spriteMars;
    public Sprite spriteJupiter;
    public Sprite spriteSaturn;
    public Sprite spriteUranus;
    public Sprite spriteNepture;

    public Sprite spriteMercuryDead;
    public Sprite spriteVenusDead;
    public Sprite spriteEarthDead;
    public Sprite spriteMarsDead;
    public Sprite spriteJupiterDead;
    public Sprite spriteSaturnDead;
    public Sprite spriteUranusDead;
    public Sprite spriteNeptureDead;

    // Start is called before the first frame update
    void Start()
    {
        GlobalData.planets = new List<Sprite>();
        GlobalData.planets.Add(spriteMercury);
        GlobalData.planets.Add(spriteVenus);
        GlobalData.planets.Add(spriteEarth);
        GlobalData.planets.Add(spriteMars);
        GlobalData.planets.Add(spriteJupiter);
        GlobalData.planets.Add(spriteSaturn);
        GlobalData.planets.Add(spriteUranus);
        GlobalData.planets.Add(spriteNepture);

        // These sprites follow the same order as the intact list above; Player uses this list's
        // sprite when its planet loses.
        GlobalData.destroyedPlanets = new List<Sprite>();
        GlobalData.destroyedPlanets.Add(spriteMercuryDead);
        GlobalData.destroyedPlanets.Add(spriteVenusDead);
        GlobalData.destroyedPlanets.Add(spriteEarthDead);
        GlobalData.destroyedPlanets.Add(spriteMarsDead);
        GlobalData.destroyedPlanets.Add(spriteJupiterDead);
        GlobalData.destroyedPlanets.Add(spriteSaturnDead);
        GlobalData.destroyedPlanets.Add(spriteUranusDead);
        GlobalData.destroyedPlanets.Add(spriteNeptureDead);
    }

    // Update is called once per frame
    void Update()
    {
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();

		// The sprite is redrawn every frame from the shared index, which PreviousPlanet and
		// NextPlanet keep in the range 0 to Count - 1.
		spriteRenderer.sprite = GlobalData.planets[GlobalData.activePlanetIndex];

        // The case numbers follow the order in which Start added the sprites, so reordering that
        // list means renumbering these cases; an index with no case leaves the previous text
        // showing.
        switch (GlobalData.activePlanetIndex)
        {
            case 0:
                planetDescription.text = "Mercury\n\nsmol\nTrying their best\nLooking for internship (will work for pizza)\n";
                break;
            case 1:
                planetDescription.text = "Venus\n\nSassy\nAngery\nBig femme energy\n";
                break;
            case 2:
                planetDescription.text = "Earth\n\nEaaaaarrrrrrrrrrrrrrtthhhhh\n";
                break;
            case 3:
                planetDescription.text = "Mars\n\nU wanna fite m8?\nTotally wants to fight you\nFavourite anime is SAO\n";
                break;
            case 4:
                planetDescription.text = "Jupiter\n\nBig daddy\nDoesn’t care about your arts degree\nSocially liberal, fiscally conservative\n";
                break;
            case 5:
                planetDescription.text = "Saturn\n\nGot dem rangs\nTired of your shit\nHere for blood\nDo planets bleed?\n";
                break;
            case 6:
                planetDescription.text = "Uranus\n\nAlways get picked on\nSHUT UP ABOUT THEIR NAME\n";
                break;
            case 7:
                planetDescription.text = "Neptune\n\nHas secrets\nWon’t tell you them\nUnless you have level 7 friendship\nKinda chilly\n";
                break;
        }

    }

	void Awake()
    {
        // The index is reset on each load, so player two's screen opens on the first planet rather
        // than on player one's pick.
        GlobalData.activePlanetIndex = 0;
    }
}
