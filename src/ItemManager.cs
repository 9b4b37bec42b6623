/*
 * Gathers the item sprites into the shared GlobalData.items list and draws one of the two items
 * currently picked. Start fills the list in a fixed order, and every stored item index, both the
 * active picks and each player's saved picks, is a position in that order. Awake puts the two
 * picks back on the first two items each time the scene loads. The selection buttons then move the
 * picks, and Update keeps the sprite in step.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class ItemManager : MonoBehaviour
{

    /// <summary>
    /// Selects which pick this object shows: 1 for activeItemIndex1 and 2 for activeItemIndex2; any
    /// other value leaves its sprite alone.
    /// </summary>
    public int itemManagerIndex = 0;

    public Sprite spriteCape;
    public Sprite spriteDeviltail;
    public Sprite spriteFan;
    public Sprite spriteFedora;
    public Sprite spriteFlameThrower;
    public Sprite spriteGlock;
    public Sprite spriteHalo;
    public Sprite spriteJackhammer;
    public Sprite spriteLaserSword;
    public Sprite spriteMachete;
    public Sprite spriteMicrowave;
    public Sprite spriteNekoEars;
    public Sprite spriteRocketEngine;
    public Sprite spriteShiv;
    public Sprite spriteSlingShot;
    public Sprite spriteSunglasses;
    public Sprite spriteTophat;
    public Sprite spriteAlpaca;
    public Sprite spriteBatteringRam;
    public Sprite spriteCrown;
    public Sprite spriteFlowerCrown;
    public Sprite spriteFurCoat;
    public Sprite spriteLaserShield;
    public Sprite spriteRocketLauncher;
    public Sprite spriteSpaceStation;

    // Start is called before the first frame update
    void Start()
    {
        // A new list is made on each load, so sprites from an earlier load of this scene are not
        // added a second time.
        GlobalData.items = new List<Sprite>();
        GlobalData.items.Add(spriteCape);
        GlobalData.items.Add(spriteDeviltail);
        GlobalData.items.Add(spriteFan);
        GlobalData.items.Add(spriteFedora);
        GlobalData.items.Add(spriteFlameThrower);
        GlobalData.items.Add(spriteGlock);
        GlobalData.items.Add(spriteHalo);
        GlobalData.items.Add(spriteJackhammer);
        GlobalData.items.Add(spriteLaserSword);
        GlobalData.items.Add(spriteMachete);
        GlobalData.items.Add(spriteMicrowave);
        GlobalData.items.Add(spriteNekoEars);
        GlobalData.items.Add(spriteRocketEngine);
        GlobalData.items.Add(spriteShiv);
        GlobalData.items.Add(spriteSlingShot);
        GlobalData.items.Add(spriteSunglasses);
        GlobalData.items.Add(spriteTophat);
        GlobalData.items.Add(spriteAlpaca);
        GlobalData.items.Add(spriteBatteringRam);
        GlobalData.items.Add(spriteCrown);
        GlobalData.items.Add(spriteFlowerCrown);
        GlobalData.items.Add(spriteFurCoat);
        GlobalData.items.Add(spriteLaserShield);
        GlobalData.items.Add(spriteRocketLauncher);
        GlobalData.items.Add(spriteSpaceStation);
    }

    // Update is called once per frame
    void Update()
    {
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();

        // The index is read every frame, so a button press that changes it shows on the next
        // frame.
        if(itemManagerIndex == 1){
            spriteRenderer.sprite = GlobalData.items[GlobalData.activeItemIndex1];
        } else if (itemManagerIndex == 2){
            spriteRenderer.sprite = GlobalData.items[GlobalData.activeItemIndex2];
        }
    }

	void Awake()
    {
        GlobalData.activeItemIndex1 = 0;
        GlobalData.activeItemIndex2 = 1;
    }
}
