using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene as the editor would hold it, built in code (scene files are not written): the
/// objects, their components and the scripts' public fields. Each sprite is a blank placeholder
/// named after what it shows.
/// </summary>
public static class Scene
{
    // Builds the scene anew and starts it: Awake, OnEnable, Start.
    public static void Load()
    {
        Engine.Unload();
        Sprite[] icons = Sprites("locked", "owned", "selected");

        GameObject player = Shown("Player", "shield", 0f);
        GameObject background1 = Shown("Background1", "desert", 0f);
        GameObject background2 = Shown("Background2", "desert", 19.1f);
        Text goldText = Label("GoldText");
        Text skinPage = Label("SkinConfirmPage");
        Text backgroundPage = Label("BackgroundConfirmPage");
        skinPage.gameObject.SetActive(false);
        backgroundPage.gameObject.SetActive(false);
        Label("Countdown").gameObject.AddComponent<CountdownText>();

        GameObject shop = new GameObject("Shop");
        PlayerSkinChange skins = shop.AddComponent<PlayerSkinChange>();
        skins.Player = player;
        skins.ConfirmPage = skinPage.gameObject;
        skins.ButtonIcons = icons;
        skins.PlayerSkin = Sprites("shield", "thor", "ironman", "spiderweb");
        skins.PlayerSkinButton = Buttons("SkinButton", icons);
        skins.goldText = goldText;
        skins.BuyText = skinPage;

        BackgroundChange backgrounds = shop.AddComponent<BackgroundChange>();
        backgrounds.Background1 = background1;
        backgrounds.Background2 = background2;
        backgrounds.ConfirmBuyBackgroundPage = backgroundPage.gameObject;
        backgrounds.ButtonIcons = icons;
        backgrounds.BackgroundSkin = Sprites("desert", "forest", "winter", "cemetery");
        backgrounds.BackgroundSkinButton = Buttons("BackgroundButton", icons);
        backgrounds.goldBackground_Text = goldText;
        backgrounds.BuyText = backgroundPage;

        shop.AddComponent<PurchaseManager>().goldText = goldText;

        GameObject game = new GameObject("GameManager");
        game.AddComponent<GameManager>();
        game.AddComponent<InAppManager>();
        foreach (GameObject background in new[] { background1, background2 })
            background.AddComponent<Scroll>().speed = 2f;

        Engine.Load();
    }

    // One line an object: shown or hidden, then its sprite, text and position where it has them.
    public static void Print()
    {
        foreach (GameObject o in Engine.Objects)
        {
            SpriteRenderer renderer = o.GetComponent<SpriteRenderer>();
            Sprite sprite = renderer != null ? renderer.sprite : o.GetComponent<Image>()?.sprite;
            Text text = o.GetComponent<Text>();
            Console.WriteLine(o.name + ": " + (o.activeSelf ? "shown" : "hidden")
                + (sprite != null ? " sprite=" + sprite.name : "")
                + (text != null ? " text=\"" + text.text + "\"" : "")
                + (renderer != null ? " position=" + o.transform.position : ""));
        }
    }

    static Sprite[] Sprites(params string[] names) => Array.ConvertAll(names, name => new Sprite(name));

    static GameObject Shown(string name, string sprite, float x)
    {
        GameObject shown = new GameObject(name);
        shown.AddComponent<SpriteRenderer>().sprite = new Sprite(sprite);
        shown.transform.position = new Vector2(x, 0f);
        return shown;
    }

    static Text Label(string name) => new GameObject(name).AddComponent<Text>();

    // Four buttons; the first item is owned and selected, the others locked.
    static Button[] Buttons(string name, Sprite[] icons)
    {
        Button[] buttons = new Button[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject button = new GameObject(name + (i + 1));
            button.AddComponent<Image>().sprite = icons[i == 0 ? 2 : 0];
            buttons[i] = button.AddComponent<Button>();
        }
        return buttons;
    }
}
