/*
 * Runs a background shop and picker with four background skins, the first free and the other three
 * bought for gold, and keeps the choice and the purchases in PlayerPrefs. Tapping a locked skin
 * opens a confirm page and stores which skin is pending in BuyBackground. BuyBackgroundConfirm
 * then routes to a select method that checks ownership again, takes the gold and writes the
 * ownership key. Every path that picks a skin ends in a SetBackgroundSkin method, which saves the
 * number, puts the sprite on both background objects and redraws all four button icons. Start
 * replays the saved number through CheckBackgroundSkinAll.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackgroundChange : MonoBehaviour
{

    /// <summary>
    /// Both objects get the same sprite on every change, and each needs a SpriteRenderer component.
    /// </summary>
    public GameObject Background1;
    public GameObject Background2;
    /// <summary>
    /// Name of the PlayerPrefs key that holds the chosen skin as a number from 1 to 4.
    /// </summary>
    public static string BackgroundSkinSelected = "background_skin_selected";
    public GameObject ConfirmBuyBackgroundPage;

    /// <summary>
    /// Icon per button state: index 0 for a skin not yet bought, 1 for a bought one, 2 for the one
    /// in use.
    /// </summary>
    public Sprite[] ButtonIcons;
    /// <summary>
    /// Indexed one below the skin number, so skin 3 uses BackgroundSkin[2]; BackgroundSkinButton
    /// follows the same order.
    /// </summary>
    public Sprite[] BackgroundSkin;
    public Button[] BackgroundSkinButton;
    // 0 = Desert, 1 = Forest, 2 = Winter, 3 = Cemetry
    public Text goldBackground_Text;
    public Text BuyText;

    // private
    int gold;
    int currentBackgroundSkin;
    /// <summary>
    /// Skin awaiting confirmation: 2, 3 or 4 while the confirm page is open, and 0 when nothing is
    /// pending.
    /// </summary>
    int BuyBackground = 0;

    // Start is called before the first frame update
    void Start()
    {
        CheckBackgroundSkinAll();
    }


    public void BuyBackground2()
    {
        // Ownership is only the presence of the key, so a bought skin is selected at once without
        // the confirm page.
        if (PlayerPrefs.HasKey(GameShop.BG2_forest))
        {
            SetBackgroundSkin2();
        }
        else
        {
            ConfirmBuyBackgroundPage.gameObject.SetActive(true);
            BuyBackground = 2;
            BuyText.text = "Confirm purchase of a background for 500 gold";
        }

    }

    public void BuyBackground3()
    {
        if (PlayerPrefs.HasKey(GameShop.BG3_winter))
        {
            SetBackgroundSkin3();
        }
        else
        {
            ConfirmBuyBackgroundPage.gameObject.SetActive(true);
            BuyBackground = 3;
            BuyText.text = "Confirm purchase of a background for 500 gold";
        }

    }

    public void BuyBackground4()
    {
        if (PlayerPrefs.HasKey(GameShop.BG4_cemetry))
        {
            SetBackgroundSkin4();
        }
        else
        {
            ConfirmBuyBackgroundPage.gameObject.SetActive(true);
            BuyBackground = 4;
            BuyText.text = "Confirm purchase of a background for 500 gold";
        }

    }


    // Confirm
    public void BuyBackgroundConfirm()
    {
        // Any other value, including 0 after a cancel, makes a confirm press do nothing.
        if (BuyBackground == 2)
        {
            selectBackgroundSkin2();

        }
        else if (BuyBackground == 3)
        {
            selectBackgroundSkin3();
        }
        else if (BuyBackground == 4)
        {
            selectBackgroundSkin4();
        }
    }


    // Cancle
    public void BuyBackgroundCancle()
    {
        ConfirmBuyBackgroundPage.gameObject.SetActive(false);
        BuyBackground = 0;
    }


    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so on a first run no branch matches and the
    /// scene keeps its current sprites; unlike the SetBackgroundSkin methods, nothing is written
    /// back.
    /// </summary>
    public void CheckBackgroundSkinAll()
    {
        int selectedSkin = PlayerPrefs.GetInt(BackgroundSkinSelected);
        if (selectedSkin == 1)
        {
            Background1.GetComponent<SpriteRenderer>().sprite = BackgroundSkin[0];
            Background2.GetComponent<SpriteRenderer>().sprite = BackgroundSkin[0];
            BackgroundSkinButton[0].GetComponent<Image>().sprite = ButtonIcons[2];

            checkBackgroundSkin2();
            checkBackgroundSkin3();
            checkBackgroundSkin4();
        }
        else if (selectedSkin == 2)
        {
            Background1.GetComponent<SpriteRenderer>().sprite = BackgroundSkin[1];
            Background2.GetComponent<SpriteRenderer>().sprite = BackgroundSkin[1];
            BackgroundSkinButton[1].GetComponent<Image>().sprite = ButtonIcons[2];
            // Skin 1 needs no purchase, so its button goes straight to the bought icon instead of
            // being checked.
            BackgroundSkinButton[0].GetComponent<Image>().sprite = ButtonIcons[1];

            checkBackgroundSkin3();
            checkBackgroundSkin4();
        }
        else if (selectedSkin == 3)
        {
            Background1.GetComponent<SpriteRenderer>().sprite = BackgroundSkin[2];
            Background2.GetComponent<SpriteRenderer>().sprite = BackgroundSkin[2];
            BackgroundSkinButton[2].GetComponent<Image>().sprite = ButtonIcons[2];
            BackgroundSkinButton[0].GetComponent<Image>().sprite = ButtonIcons[1];

            checkBackgroundSkin2();
            checkBackgroundSkin4();
        }
        else if (selectedSkin == 4)
        {
            Background1.GetComponent<SpriteRenderer>().sprite = BackgroundSkin[3];
            Background2.GetComponent<SpriteRenderer>().sprite = BackgroundSkin[3];
            BackgroundSkinButton[3].GetComponent<Image>().sprite = ButtonIcons[2];
            BackgroundSkinButton[0].GetComponent<Image>().sprite = ButtonIcons[1];

            checkBackgroundSkin2();
            checkBackgroundSkin3();
        }
    }

    void checkBackgroundSkin2()
    {
        // Picks only the bought or locked icon; the caller sets the selected icon, so this is
        // called for every skin except the one in use.
        if (PlayerPrefs.HasKey(GameShop.BG2_forest))
        {
            BackgroundSkinButton[1].GetComponent<Image>().sprite = ButtonIcons[1];
        }
        else
        {
            BackgroundSkinButton[1].GetComponent<Image>().sprite = ButtonIcons[0];
        }
    }


    void checkBackgroundSkin3()
    {
        if (PlayerPrefs.HasKey(GameShop.BG3_winter))
        {
            BackgroundSkinButton[2].GetComponent<Image>().sprite = ButtonIcons[1];
        }
        else
        {
            BackgroundSkinButton[2].GetComponent<Image>().sprite = ButtonIcons[0];
        }
    }

    void checkBackgroundSkin4()
    {
        if (PlayerPrefs.HasKey(GameShop.BG4_cemetry))
        {
            BackgroundSkinButton[3].GetComponent<Image>().sprite = ButtonIcons[1];
        }
        else
        {
            BackgroundSkinButton[3].GetComponent<Image>().sprite = ButtonIcons[0];
        }
    }

    /// <summary>
    /// Reads the stored total rather than trusting the field, so the label shows what was just
    /// saved.
    /// </summary>
    void updateGoldText()
    {
        gold = PlayerPrefs.GetInt(GameShop.currentGold);
        goldBackground_Text.text = gold.ToString();
    }

    public void selectBackgroundSkin1()
    {
        SetBackgroundSkin1();
    }

    /// <summary>
    /// Skin 1 has no price, so selecting it only saves the choice and redraws.
    /// </summary>
    void SetBackgroundSkin1()
    {
        currentBackgroundSkin = 1;
        PlayerPrefs.SetInt(BackgroundSkinSelected, currentBackgroundSkin);
        Background1.GetComponent<SpriteRenderer>().sprite = BackgroundSkin[0];
        Background2.GetComponent<SpriteRenderer>().sprite = BackgroundSkin[0];
        BackgroundSkinButton[0].GetComponent<Image>().sprite = ButtonIcons[2];

        checkBackgroundSkin2();
        checkBackgroundSkin3();
        checkBackgroundSkin4();
    }

    void selectBackgroundSkin2()
    {
        // Gold is read fresh on each attempt, so a total saved elsewhere is counted.
        gold = PlayerPrefs.GetInt(GameShop.currentGold);
        // Already owned: switch without charging again.
        if (PlayerPrefs.HasKey(GameShop.BG2_forest))
        {

            SetBackgroundSkin2();
        }

        else if (gold >= GameShop.BackgroundSkinPrice)
        {
            // Example with a price of 500: 620 stored gold leaves 120; with 499 the else branch
            // runs instead.
            gold -= GameShop.BackgroundSkinPrice;
            PlayerPrefs.SetInt(GameShop.currentGold, gold);
            // The key's own name is stored as the value; later code checks only that the key
            // exists.
            PlayerPrefs.SetString(GameShop.BG2_forest, GameShop.BG2_forest);
            SetBackgroundSkin2();
            updateGoldText();
            // The confirm page closes only after a successful purchase.
            ConfirmBuyBackgroundPage.gameObject.SetActive(false);
        }

        else
        {
            // On a shortfall the button shows the locked icon and the page stays open with the new
            // message.
            BackgroundSkinButton[1].GetComponent<Image>().sprite = ButtonIcons[0];
            BuyText.text = "There is not enough gold to buy";
        }
    }

    void SetBackgroundSkin2()
    {
        currentBackgroundSkin = 2;
        // Saved at once so that Start can restore this choice through CheckBackgroundSkinAll.
        PlayerPrefs.SetInt(BackgroundSkinSelected, currentBackgroundSkin);
        Background1.GetComponent<SpriteRenderer>().sprite = BackgroundSkin[1];
        Background2.GetComponent<SpriteRenderer>().sprite = BackgroundSkin[1];
        BackgroundSkinButton[1].GetComponent<Image>().sprite = ButtonIcons[2];
        // Button 0 is reset directly and buttons 3 and 4 are recomputed, so whichever skin was
        // selected before loses its selected icon.
        BackgroundSkinButton[0].GetComponent<Image>().sprite = ButtonIcons[1];

        checkBackgroundSkin3();
        checkBackgroundSkin4();
    }

    void selectBackgroundSkin3()
    {

        gold = PlayerPrefs.GetInt(GameShop.currentGold);
        // Same three cases as skin 2: owned, affordable, or short of gold.
        if (PlayerPrefs.HasKey(GameShop.BG3_winter))
        {
            SetBackgroundSkin3();
        }


        else if (gold >= GameShop.BackgroundSkinPrice)
        {
            // Gold is deducted and saved before the ownership key is written and the skin is
            // applied.
            gold -= GameShop.BackgroundSkinPrice;
            PlayerPrefs.SetInt(GameShop.currentGold, gold);
            PlayerPrefs.SetString(GameShop.BG3_winter, GameShop.BG3_winter);
            SetBackgroundSkin3();
            updateGoldText();
            ConfirmBuyBackgroundPage.gameObject.SetActive(false);
        }

        else
        {
            // Only this skin's button is reset; the message replaces the confirm text.
            BackgroundSkinButton[2].GetComponent<Image>().sprite = ButtonIcons[0];
            BuyText.text = "There is not enough gold to buy";
        }
    }


    void SetBackgroundSkin3()
    {
        currentBackgroundSkin = 3;
        // Persisting the number here is what CheckBackgroundSkinAll reads on the next start.
        PlayerPrefs.SetInt(BackgroundSkinSelected, currentBackgroundSkin);
        Background1.GetComponent<SpriteRenderer>().sprite = BackgroundSkin[2];
        Background2.GetComponent<SpriteRenderer>().sprite = BackgroundSkin[2];
        BackgroundSkinButton[2].GetComponent<Image>().sprite = ButtonIcons[2];
        BackgroundSkinButton[0].GetComponent<Image>().sprite = ButtonIcons[1];

        checkBackgroundSkin2();
        checkBackgroundSkin4();
    }


    void selectBackgroundSkin4()
    {
        gold = PlayerPrefs.GetInt(GameShop.currentGold);
        // Mirrors skin 2 and skin 3 with the cemetery key and button 3.
        if (PlayerPrefs.HasKey(GameShop.BG4_cemetry))
        {
            SetBackgroundSkin4();
        }

        else if (gold >= GameShop.BackgroundSkinPrice)
        {
            // With a price of 500 and 500 gold stored, the purchase succeeds and leaves 0.
            gold -= GameShop.BackgroundSkinPrice;
            PlayerPrefs.SetInt(GameShop.currentGold, gold);
            PlayerPrefs.SetString(GameShop.BG4_cemetry, GameShop.BG4_cemetry);
            SetBackgroundSkin4();
            updateGoldText();
            ConfirmBuyBackgroundPage.gameObject.SetActive(false);
        }

        else
        {
            BackgroundSkinButton[3].GetComponent<Image>().sprite = ButtonIcons[0];
            BuyText.text = "There is not enough gold to buy";
        }
    }

    void SetBackgroundSkin4()
    {
        currentBackgroundSkin = 4;
        // Every selection path ends here or in a sibling method, so the saved number always
        // matches the displayed sprite.
        PlayerPrefs.SetInt(BackgroundSkinSelected, currentBackgroundSkin);
        Background1.GetComponent<SpriteRenderer>().sprite = BackgroundSkin[3];
        Background2.GetComponent<SpriteRenderer>().sprite = BackgroundSkin[3];
        BackgroundSkinButton[3].GetComponent<Image>().sprite = ButtonIcons[2];
        BackgroundSkinButton[0].GetComponent<Image>().sprite = ButtonIcons[1];

        // Buttons 2 and 3 are recomputed from their keys, which clears a previous selected icon on
        // either.
        checkBackgroundSkin2();
        checkBackgroundSkin3();
    }
}
