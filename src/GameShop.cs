using UnityEngine;

// create key value pair to keep track of what players buy
public class GameShop : MonoBehaviour
{

    // Gold
    public static string currentGold = "currentGold";

    // Price
    public static int PlayerSkinPrice = 250;
    public static int PipeSkinPrice = 250;
    public static int BackgroundSkinPrice = 500;

    /// <summary>
    /// Gold given for an ad reward. At 25 per ad, one backdrop costs 20 ads.
    /// </summary>
    public static int GoldsAdReward = 25;




    // Skin
    public static string capsShield = "caps_shield";
    public static string thorHummer = "thor_hummer";
    public static string ironManHead = "iron_man_head";
    public static string spidiesWeb = "spidies_web";

    // Pipe skin
    // key, player has purchased the skin
    public static string pipeSkin1 = "pipe_skin_1";

    /// <summary>
    /// The double underscore is part of the saved key. Changing it would hide purchases already
    /// made.
    /// </summary>
    public static string pipeSkin2 = "pipe_skin__2";

    public static string pipeSkin3 = "pipe_skin_3";

    public static string pipeSkin4 = "pipe_skin_4";

    // Background
    public static string BG1_desert = "bg_desert";
    public static string BG2_forest = "bg_forest";
    public static string BG3_winter = "bg_winter";
    public static string BG4_cemetry = "bg_cemetry";
}
