using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Skin ids run 1 shield, 2 thor, 3 ironMan, 4 spidiesWeb. PlayerSkin and PlayerSkinButton use the
/// id minus one as index. Shield has no purchase path, so it is never locked.
/// </summary>
public class PlayerSkinChange : MonoBehaviour {

    public GameObject Player;
    public GameObject ConfirmPage;

    public Sprite[] ButtonIcons; // 0 is locked, 1 is unselect, 2 is select

    public Sprite[] PlayerSkin; // 0 is shield, 1 is thor, 2 is ironMan, 3 is spidiesWeb

    public Button[] PlayerSkinButton;

    public Text goldText;
    public Text BuyText;

    private int gold;
    private int currentPlayerSkin;
    /// <summary>
    /// Holds the id waiting for confirmation. 0 after cancel or after a successful buy, so a
    /// repeated confirm does nothing.
    /// </summary>
    private int BuyPlayerSkin; //0 is off, 1 is shield, 2 is thor, 3 is ironMan, 4 is spidiesWeb 

    public static string PlayerSkinSelected = "skin_selected"; // 1 is Shield, 2 is thorsHummer, 3 is ironManHead, 4 is spidiesWeb

    // Use this for initialization
    void Start () {
        CheckPlayerSkinAll();
	}

    public void BuyPlayerSkin2()
    {
        // Ownership is just the presence of the key. An owned skin is selected at once, without
        // the confirm page.
        if (PlayerPrefs.HasKey(GameShop.thorHummer)) {
         SetPLayerSkinThorsHummer();
        } else {
            ConfirmPage.gameObject.SetActive(true);
            BuyPlayerSkin = 2;
            BuyText.text = "Confirm purchase of a player skin for 250 gold";
        }
    }

    public void BuyPlayerSkin3()
    {
        if (PlayerPrefs.HasKey(GameShop.ironManHead)) {
         SetPLayerSkinIronManHead();
        } else {
            ConfirmPage.gameObject.SetActive(true);
            BuyPlayerSkin = 3;
            BuyText.text = "Confirm purchase of a player skin for 250 gold";
        }       
    }

    public void BuyPlayerSkin4()
    {
        if (PlayerPrefs.HasKey(GameShop.spidiesWeb)) {
         SetPLayerSkinSpidiesWeb();
        } else {
            ConfirmPage.gameObject.SetActive(true);
            BuyPlayerSkin = 4;
            BuyText.text = "Confirm purchase of a player skin for 250 gold";
        }  
    }

    public void BuyPlayerSkinConfirm()
    {
        // Only ids 2 to 4 can be bought. 0 or any other value is ignored.
        if(BuyPlayerSkin == 2) {
            selectPlayerSkinThorsHummer();
        } else if(BuyPlayerSkin == 3) {
            selectPlayerSkinIronManHead();
        } else if(BuyPlayerSkin == 4) {
            selectPlayerSkinSpidiesWeb();
        }
    }

    public void BuyPlayerSkinCancle()
    {
        // Also called after a successful buy, to close the page and clear the pending id.
        ConfirmPage.gameObject.SetActive(false);
        BuyPlayerSkin = 0;
    }

    public void CheckPlayerSkinAll() {
        // GetInt gives 0 when nothing was saved. No branch matches then, so sprite and buttons
        // keep their scene values.
        int checkPlayerSkin = PlayerPrefs.GetInt(PlayerSkinSelected);
            if(checkPlayerSkin == 1) {
                Player.GetComponent<SpriteRenderer>().sprite = PlayerSkin[0];
                PlayerSkinButton[0].GetComponent<Image>().sprite = ButtonIcons[2]; //Set a button to a select button
                checkTor();
                checkIronMan();
                checkSpiderMan();
            } else if(checkPlayerSkin == 2) {
                Player.GetComponent<SpriteRenderer>().sprite = PlayerSkin[1];
                PlayerSkinButton[1].GetComponent<Image>().sprite = ButtonIcons[2]; //Set a button to a select button
                PlayerSkinButton[0].GetComponent<Image>().sprite = ButtonIcons[1]; //Set a button to a unselect button
                checkIronMan();
                checkSpiderMan();
            } else if(checkPlayerSkin == 3) {
                Player.GetComponent<SpriteRenderer>().sprite = PlayerSkin[2];
                PlayerSkinButton[2].GetComponent<Image>().sprite = ButtonIcons[2]; //Set a button to a select button
                PlayerSkinButton[0].GetComponent<Image>().sprite = ButtonIcons[1]; //Set a button to a unselect button
                checkTor();
                checkSpiderMan();
            } else if(checkPlayerSkin == 4) {
                Player.GetComponent<SpriteRenderer>().sprite = PlayerSkin[3];
                PlayerSkinButton[3].GetComponent<Image>().sprite = ButtonIcons[2]; //Set a button to a select button
                PlayerSkinButton[0].GetComponent<Image>().sprite = ButtonIcons[1]; //Set a button to a unselect button
                checkTor();
                checkIronMan();
            }
    }

    private void checkTor()
    {
        // Only presence is tested. The stored string value is never read.
        if (PlayerPrefs.HasKey(GameShop.thorHummer))
        {
            PlayerSkinButton[1].GetComponent<Image>().sprite = ButtonIcons[1]; //Set a button to a unselect button
        } else {
            PlayerSkinButton[1].GetComponent<Image>().sprite = ButtonIcons[0]; //Set a button to a locked button
        }
    }

    private void checkIronMan()
    {
        if (PlayerPrefs.HasKey(GameShop.ironManHead))
        {
            PlayerSkinButton[2].GetComponent<Image>().sprite = ButtonIcons[1]; //Set a button to a unselect button
        } else {
            PlayerSkinButton[2].GetComponent<Image>().sprite = ButtonIcons[0]; //Set a button to a locked button
        }
    }

    private void checkSpiderMan()
    {
        if (PlayerPrefs.HasKey(GameShop.spidiesWeb))
        {
            PlayerSkinButton[3].GetComponent<Image>().sprite = ButtonIcons[1]; //Set a button to a unselect button
        } else {
            PlayerSkinButton[3].GetComponent<Image>().sprite = ButtonIcons[0]; //Set a button to a locked button
        }
    }

    void updateGoldText()
    {
        gold = PlayerPrefs.GetInt(GameShop.currentGold);
        goldText.text = gold.ToString();
    }

    public void selectPlayerSkinShield()
    {
        SetPLayerSkinShield();
    }

    /// <summary>
    /// Shield costs nothing, so selecting it only saves the id and refreshes the buttons.
    /// </summary>
    void SetPLayerSkinShield()
    {
        currentPlayerSkin = 1;
        PlayerPrefs.SetInt(PlayerSkinSelected, currentPlayerSkin);
        Player.GetComponent<SpriteRenderer>().sprite = PlayerSkin[0];
        PlayerSkinButton[0].GetComponent<Image>().sprite = ButtonIcons[2]; //Set a button to a select button
        checkTor();
        checkIronMan();
        checkSpiderMan();
    }

    //---------------------------------------------------------

    void selectPlayerSkinThorsHummer()
    {
            gold = PlayerPrefs.GetInt(GameShop.currentGold);

            // Re-checks ownership so a skin already owned is never charged a second time.
            if (PlayerPrefs.HasKey(GameShop.thorHummer))
            {
                SetPLayerSkinThorsHummer();
            } else if (gold >= GameShop.PlayerSkinPrice) {
            gold -= GameShop.PlayerSkinPrice;

            // The balance is saved before the ownership key. updateGoldText below reads the
            // balance back from PlayerPrefs, so it must run after this.
            PlayerPrefs.SetInt(GameShop.currentGold, gold);
            PlayerPrefs.SetString(GameShop.thorHummer, GameShop.thorHummer);

            SetPLayerSkinThorsHummer();
            updateGoldText();
            BuyPlayerSkinCancle();
        } else {
            // The confirm page stays open with the failure text. Gold and ownership are unchanged.
            PlayerSkinButton[1].GetComponent<Image>().sprite = ButtonIcons[0]; //Set a button to a locked button
            BuyText.text = "There is not enough gold to buy";
        }
    }

    void SetPLayerSkinThorsHummer()
    {
        currentPlayerSkin = 2;
        PlayerPrefs.SetInt(PlayerSkinSelected, currentPlayerSkin);
        Player.GetComponent<SpriteRenderer>().sprite = PlayerSkin[1];
        PlayerSkinButton[1].GetComponent<Image>().sprite = ButtonIcons[2]; //Set a button to a select button
        // Shield is always owned, so its button goes straight to unselect. The other buttons are
        // rechecked for locked or unselected.
        PlayerSkinButton[0].GetComponent<Image>().sprite = ButtonIcons[1]; //Set a button to a unselect button
        checkIronMan();
        checkSpiderMan();
    }

    //---------------------------------------------------------
    void selectPlayerSkinIronManHead()
    {
                gold = PlayerPrefs.GetInt(GameShop.currentGold);
                if (PlayerPrefs.HasKey(GameShop.ironManHead))
                {
                    SetPLayerSkinIronManHead();
                } else if (gold >= GameShop.PlayerSkinPrice) {
            gold -= GameShop.PlayerSkinPrice;
            PlayerPrefs.SetInt(GameShop.currentGold, gold);
            PlayerPrefs.SetString(GameShop.ironManHead, GameShop.ironManHead);

            SetPLayerSkinIronManHead();
            updateGoldText();
            BuyPlayerSkinCancle();
        } else {
            PlayerSkinButton[2].GetComponent<Image>().sprite = ButtonIcons[0]; //Set a button to a locked button
            BuyText.text = "There is not enough gold to buy";
        }
    }

    void SetPLayerSkinIronManHead()
    {
        currentPlayerSkin = 3;
        PlayerPrefs.SetInt(PlayerSkinSelected, currentPlayerSkin);
        Player.GetComponent<SpriteRenderer>().sprite = PlayerSkin[2];
        PlayerSkinButton[2].GetComponent<Image>().sprite = ButtonIcons[2]; //Set a button to a select button
        PlayerSkinButton[0].GetComponent<Image>().sprite = ButtonIcons[1]; //Set a button to a unselect button   
        checkTor();
        checkSpiderMan(); 
        Debug.Log(currentPlayerSkin); 
    }

    //---------------------------------------------------------
    void selectPlayerSkinSpidiesWeb()
    {
            gold = PlayerPrefs.GetInt(GameShop.currentGold);
            if (PlayerPrefs.HasKey(GameShop.spidiesWeb))
            {
                SetPLayerSkinSpidiesWeb();
            } else if (gold >= GameShop.PlayerSkinPrice) {
            gold -= GameShop.PlayerSkinPrice;
            PlayerPrefs.SetInt(GameShop.currentGold, gold);
            PlayerPrefs.SetString(GameShop.spidiesWeb, GameShop.spidiesWeb);

            SetPLayerSkinSpidiesWeb();
            updateGoldText();
            BuyPlayerSkinCancle();
        } else {
            PlayerSkinButton[3].GetComponent<Image>().sprite = ButtonIcons[0]; //Set a button to a locked button
            BuyText.text = "There is not enough gold to buy";
        }
    }

    void SetPLayerSkinSpidiesWeb()
    {
        currentPlayerSkin = 4;
        PlayerPrefs.SetInt(PlayerSkinSelected, currentPlayerSkin);
        Player.GetComponent<SpriteRenderer>().sprite = PlayerSkin[3];
        PlayerSkinButton[3].GetComponent<Image>().sprite = ButtonIcons[2]; //Set a button to a select button
        PlayerSkinButton[0].GetComponent<Image>().sprite = ButtonIcons[1]; //Set a button to a unselect button  
        checkTor();
        checkIronMan();   
    }
}
