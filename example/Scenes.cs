/*
 * Scenes are built in code, one builder method per scene name, which Register hands to Host so a
 * builder runs when its scene loads. Each builder first calls Common for the camera, sounds and
 * sprite manager, then creates the scene's script objects and fills the public fields those
 * scripts read. The small helpers chain into each other: Button is Make, then Show, then Collide.
 * Make places children relative to their parent, so whole groups such as panels move with their
 * root. Reflection fills Sounds' AudioSource fields and OrderScript's GameObject fields, so adding
 * such a field needs no change here.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds each scene's objects in code, as the scene files would hold them, and wires the fields
/// the scripts expose to the inspector. Sprites are blank placeholders named after what they show.
/// The screen shows x from -8.3 to 8.3 and y from -5 to 5; menus wait at x -10 and slide in.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// origin and parked share y and z, so sliding a menu between them only changes x; x -10 is
    /// past the left edge at -8.3.
    /// </summary>
    private static readonly Vector3 origin = new Vector3(0f, 0f, -2f);
    private static readonly Vector3 parked = new Vector3(-10f, 0f, -2f);

    /// <summary>
    /// Program calls this before loading "Splash", so every scene name is registered before the
    /// first load.
    /// </summary>
    public static void Register()
    {
        Host.RegisterScene("Splash", Splash);
        Host.RegisterScene("MainMenu", MainMenuScene);
        Host.RegisterScene("Settings", Settings);
        Host.RegisterScene("Store", Store);
        Host.RegisterScene("GamePlay", GamePlay);
    }

    private static void Splash()
    {
        // Common comes first in every builder because the camera it makes carries the "MainCamera"
        // tag, which Camera.main relies on when commands convert positions to screen points.
        Common();
        SplashScript splash = Make("Splash", 0f, 0f).AddComponent<SplashScript>();
        splash.basePoint = Make("BasePoint", 0f, -1f);
        splash.hotDogDroping = Show(Make("DropSausage", 0f, 4f), "sausage");
        splash.hotDogAnim = Show(Make("SausageAnim", 0f, -1f), "sausage in bun");
        splash.hotDogAnim.AddComponent<Animator>();
        Title();
        // Here the Back object sets exit, while the Back objects in Settings and Store set level
        // to "MainMenu" instead.
        Make("Back", 0f, 0f).AddComponent<EscapeButton>().exit = true;
    }

    private static void MainMenuScene()
    {
        Common();
        MainMenu menu = Make("MainMenu", 0f, 0f).AddComponent<MainMenu>();
        menu.positionOrigin = origin;
        menu.positionOut = parked;
        menu.UI = Make("MenuUI", 0f, 0f);
        ClickToScene play = ToScene(Button("Play", -4f, 0f, menu.UI), "GamePlay");
        play.setBackGround = true;
        play.background = "kitchen";
        ToScene(Button("Store", 0f, 0f, menu.UI), "Store");
        ToScene(Button("Settings", 4f, 0f, menu.UI), "Settings");
        Button("Rate", -2f, -2.5f, menu.UI).AddComponent<ClickToUrl>().urlName = "rate";
        Button("More", 2f, -2.5f, menu.UI).AddComponent<ClickToUrl>().urlName = "morefun";
        // Panels start parked, so a child at (-1.5, -1) relative to the panel lands at world
        // (-11.5, -1, -2).
        menu.exitMenu = Panel("ExitMenu");
        menu.exitYesButton = Button("Yes", -1.5f, -1f, menu.exitMenu);
        menu.exitNoButton = Button("No", 1.5f, -1f, menu.exitMenu);
        menu.rateUsMenu = Panel("RateMenu");
        menu.rateUsNowButton = Button("Now", -1.5f, -1f, menu.rateUsMenu);
        menu.rateUsLaterButton = Button("Later", 1.5f, -1f, menu.rateUsMenu);
        // Title returns its object so that this scene can add the float effect to it.
        Title().AddComponent<FloatEffect>();
        Show(Make("Sausage", -6f, 2.5f), "sausage").AddComponent<FloatXEffect>();
        Show(Make("Glow", 6f, 2.5f), "glow").AddComponent<GlowScript>();
    }

    private static void Settings()
    {
        Common();
        SettingsScript settings = Make("Settings", 0f, 0f).AddComponent<SettingsScript>();
        settings.on = new Sprite("on");
        settings.off = new Sprite("off");
        settings.musicOn = new Sprite("music on");
        settings.musicOff = new Sprite("music off");
        settings.soundOn = new Sprite("sound on");
        settings.soundOff = new Sprite("sound off");
        settings.positionOrigin = origin;
        settings.positionOut = parked;
        settings.UI = Make("SettingsUI", 0f, 0f);
        settings.musicButton = Button("Music", -4f, 0f, settings.UI);
        settings.soundButton = Button("Sound", 0f, 0f, settings.UI);
        settings.resetButton = Button("Reset", 4f, 0f, settings.UI);
        settings.resetMenu = Panel("ResetMenu");
        settings.resetYesButton = Button("Yes", -1.5f, -1f, settings.resetMenu);
        settings.resetNoButton = Button("No", 1.5f, -1f, settings.resetMenu);
        Make("Back", 0f, 0f).AddComponent<EscapeButton>().level = "MainMenu";
        Make("MenuSound", 0f, 0f).AddComponent<PlayMenuSound>();
    }

    /// <summary>
    /// One entry for every item Economy can lock: every flavour but the first bread and the
    /// sausage.
    /// </summary>
    private static void Store()
    {
        Common();
        GameObject root = Make("Store", 0f, 0f);
        StoreScript store = root.AddComponent<StoreScript>();
        root.AddComponent<GUITextScaler>();
        store.customerCoins = Text("Coins", 6f, 4.2f, root);
        store.UI = Make("StoreUI", 0f, 0f, root);
        (ItemType type, int flavor)[] entries =
        {
            (ItemType.Bread, 1), (ItemType.Bread, 2), (ItemType.Fries, 0),
            (ItemType.Sauce, 0), (ItemType.Sauce, 1), (ItemType.Sauce, 2),
            (ItemType.Drink, 0), (ItemType.Drink, 1), (ItemType.Drink, 2)
        };
        // The entries are laid out in a three-by-three grid: for example, i = 4 gives x = -5 + 5 *
        // 1 = 0 and y = 2.5 - 2.5 * 1 = 0, and i = 8 gives (5, -2.5).
        for (int i = 0; i < entries.Length; i++)
        {
            // Names follow the pattern of the enum name plus the flavour, e.g. "Sauce2", the same
            // pattern Item uses on the game table.
            string name = entries[i].type.ToString() + entries[i].flavor;
            GameObject entry = Make(name, -5f + 5f * (i % 3), 2.5f - 2.5f * (i / 3), store.UI);
            entry.AddComponent<SpriteRenderer>();
            StoreItem item = entry.AddComponent<StoreItem>();
            item.type = entries[i].type;
            item.flavor = entries[i].flavor;
            // The buy button sits 0.9 below the entry's centre and is smaller than the default 2
            // by 1 button.
            item.buyButton = Button("Buy" + name, 0f, -0.9f, entry, 1.5f, 0.6f);
            item.lockObject = Show(Make("Lock" + name, 0f, 0f, entry, -0.5f), "lock");
            item.coinText = Text("Cost" + name, 1.3f, 0f, entry);
        }
        // Unlike in the other scenes, the store panels are children of the root; because the root
        // is at the origin, they still sit at the parked spot.
        store.itemUnlockedMenu = Panel("UnlockedMenu", root);
        // The sprite is left empty here.
        store.unlockedItem = Show(Make("UnlockedItem", 0f, 1f, store.itemUnlockedMenu), null);
        store.newItemText = Text("NewItemText", 0f, 0f, store.itemUnlockedMenu);
        store.itemUnlockedBackButton = Button("UnlockedBack", 0f, -1.5f, store.itemUnlockedMenu);
        store.noCoinsMenu = Panel("NoCoinsMenu", root);
        store.noCoinsBackButton = Button("NoCoinsBack", 0f, -1.5f, store.noCoinsMenu);
        Make("Back", 0f, 0f).AddComponent<EscapeButton>().level = "MainMenu";
        Make("MenuSound", 0f, 0f).AddComponent<PlayMenuSound>();
    }

    private static void GamePlay()
    {
        // The returned manager is kept so the trash can show its closed sprite below.
        SpriteManager sprites = Common();
        GamePlayScript game = Make("GamePlay", 0f, 0f).AddComponent<GamePlayScript>();
        game.positionOrigin = origin;
        game.positionOut = parked;
        // At z 5 the background is the farthest object from the camera at z -10; it holds three
        // blank backgrounds, named background0 to background2.
        Show(Make("Background", 0f, 0f, null, 5f), null).AddComponent<SetBackground>().background = Blanks(3, i => "background" + i);

        CustomersScript customers = Make("Customers", 0f, 0f).AddComponent<CustomersScript>();
        game.customers = customers.gameObject;
        customers.customers = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // The customers stand at x -5, 0 and 5 at y 2.3, each with a 2.5 by 3 trigger box.
            GameObject customer = Collide(Make("Customer" + i, -5f + 5f * i, 2.3f, game.customers), 2.5f, 3f);
            CustomerScript script = customer.AddComponent<CustomerScript>();
            script.index = i;
            // The x of -10 is relative to the customer, so Customer0's UI ends up at world x -15.
            script.UI = Show(Make("Customer" + i + "UI", -10f, 0f, customer), null);
            GameObject bubble = Show(Make("Order" + i, 1.8f, 1.5f, customer), "order bubble");
            Parts(bubble.AddComponent<OrderScript>(), "Order" + i);
            bubble.AddComponent<ClockScript>();
            // Each customer starts inactive; the array keeps the reference so scripts can reach it
            // without searching.
            customer.SetActive(false);
            customers.customers[i] = customer;
        }

        GameObject plate = Collide(Show(Make("CurrentOrder", 0f, -1.3f), "plate"), 3f, 1.6f);
        // Other scripts can match the plate by this tag, the way CurrentOrderScript matches the
        // trash by its "Trash" tag.
        plate.tag = "Plate";
        // CurrentOrderScript is an OrderScript, so Parts fills its part fields with children named
        // "Plate.<field>".
        Parts(plate.AddComponent<CurrentOrderScript>(), "Plate");

        ItemsScript items = Make("Items", 0f, 0f).AddComponent<ItemsScript>();
        // All ten items are created whether they are locked or not, along the row at y -4.
        items.items = new[]
        {
            Item(ItemType.Bread, 0, -7.4f), Item(ItemType.Bread, 1, -6.2f), Item(ItemType.Bread, 2, -5f),
            Item(ItemType.Sauce, 0, -3.6f), Item(ItemType.Sauce, 1, -2.6f), Item(ItemType.Sauce, 2, -1.6f),
            Item(ItemType.Fries, 0, 1.4f),
            Item(ItemType.Drink, 0, 2.8f), Item(ItemType.Drink, 1, 4f), Item(ItemType.Drink, 2, 5.2f)
        };

        GameObject pan = Collide(Show(Make("Pan", 5.6f, -1.3f), "pan"), 2f, 1.2f);
        PanScript panScript = pan.AddComponent<PanScript>();
        // The cooking sausage is a child of the pan, placed 0.5 toward the camera; it also serves
        // as both tutorialCooked and tutorialStoveHotDog.
        panScript.hotDog = Collide(Show(Make("HotDog", 0f, 0f, pan, -0.5f), "sausage"), 1.4f, 0.6f);
        panScript.hotDog.AddComponent<Animator>();
        panScript.hotDog.AddComponent<HotDogScript>().type = ItemType.HotDog;
        GameObject raw = Collide(Show(Make("HotDogUnCooked", 2.9f, -1.3f), "raw sausage"), 1.4f, 0.6f);
        raw.tag = "HDUncooked";
        raw.AddComponent<UnCookedHotDog>();
        GameObject trash = Collide(Make("Trash", 7.3f, -4f), 1.2f, 1.2f);
        trash.tag = "Trash";
        // The trash starts with the closed sprite, from GetTrashSprite(false).
        trash.AddComponent<SpriteRenderer>().sprite = sprites.GetTrashSprite(false);
        trash.AddComponent<TrashScript>();

        LivesScript lives = Make("Lives", -7.4f, 4.4f).AddComponent<LivesScript>();
        lives.livesUI = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // The lives are spaced 0.7 apart from x -7.4, giving -7.4, -6.7 and -6.0 at y 4.4.
            lives.livesUI[i] = Show(Make("Life" + i, 0.7f * i, 0f, lives.gameObject), null);
            LifeScript life = lives.livesUI[i].AddComponent<LifeScript>();
            life.onSprite = new Sprite("life");
            life.offSprite = new Sprite("life lost");
        }

        game.UI = Make("UI", 0f, 0f);
        game.pauseButton = Button("Pause", 7.6f, 4.4f, game.UI, 1f, 1f);
        game.coinsText = Text("CoinsText", 5.6f, 4.4f, game.UI);
        game.goalsAnim = Show(Make("Goals", 0f, 4.4f, game.UI), "goals");
        game.goalsAnim.AddComponent<Animator>();
        game.popupMenu = Panel("DayPanel");
        game.daysText = Text("DayText", 0f, 0.5f, game.popupMenu);
        game.goalsText = Text("GoalText", 0f, -0.5f, game.popupMenu);
        game.pauseMenu = Panel("PausePanel");
        game.pauseResumeButton = Button("Resume", -1.5f, -1f, game.pauseMenu);
        game.pauseMainMenuButton = Button("PauseMainMenu", 1.5f, -1f, game.pauseMenu);
        game.levelCompleteMenu = Panel("DayEndPanel");
        game.levelCompleteDayText = Text("DayEndText", 0f, 1f, game.levelCompleteMenu);
        game.coinsEarnedText = Text("EarnedText", 0f, 0f, game.levelCompleteMenu);
        game.storeButton = Button("Store", -1.5f, -1.5f, game.levelCompleteMenu);
        game.dayEndResumeButton = Button("NextDay", 1.5f, -1.5f, game.levelCompleteMenu);
        // Both of the day-end buttons start hidden.
        game.storeButton.SetActive(false);
        game.dayEndResumeButton.SetActive(false);
        game.gameOverMenu = Panel("GameOverPanel");
        game.gameOverMainMenuButton = Button("GameOverMainMenu", -1.5f, -1f, game.gameOverMenu);
        game.gameOverReplayButton = Button("Replay", 1.5f, -1f, game.gameOverMenu);

        game.tutorial = Show(Make("Hand", 0f, 0f, null, -3f), "hand");
        game.tutorial.SetActive(false);
        // These lookups must stay after the items are made, because names like "Bread0" only exist
        // once Item has run.
        game.tutorialBread = GameObject.Find("Bread0");
        game.tutorialUnCooked = raw;
        game.tutorialCooked = panScript.hotDog;
        game.tutorialStoveHotDog = panScript.hotDog;
        game.tutorialStove = pan;
        game.tutorialTrash = trash;
        game.tutorialPlate = plate;
        game.tutorialSauce = GameObject.Find("Sauce0");
        game.tutorialDrink = GameObject.Find("Drink0");
        game.tutorialFries = GameObject.Find("Fries0");
        game.tutorialCustomer = customers.customers[0];
        Make("GameSound", 0f, 0f).AddComponent<GamePlaySound>();
    }

    /// <summary>
    /// What every scene holds: the camera, the sounds (one child for each AudioSource field) and
    /// the sprite manager with its sprites.
    /// </summary>
    private static SpriteManager Common()
    {
        // The camera is at z -10, in front of everything else built here, which lies between z -3
        // and z 5.
        GameObject camera = Make("Main Camera", 0f, 0f, null, -10f);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<MultiResolution>();
        Sounds sounds = Make("Sounds", 0f, 0f).AddComponent<Sounds>();
        // Every public AudioSource field of Sounds gets its own child, named after the field,
        // holding a new source.
        foreach (FieldInfo field in typeof(Sounds).GetFields().Where(f => f.FieldType == typeof(AudioSource)))
        {
            field.SetValue(sounds, Make(field.Name, 0f, 0f, sounds.gameObject).AddComponent<AudioSource>());
        }
        SpriteManager sprites = Make("SpriteManager", 0f, 0f).AddComponent<SpriteManager>();
        // i / 3 picks the type and i % 3 the flavour, which matches SpriteManager's (int)type * 3
        // + flavor; for example, i = 7 gives "Sauce1".
        Func<int, string> item = i => (ItemType)(i / 3) + (i % 3).ToString();
        // There are 15 slots, five types times three, so HotDog and Fries get three names each
        // even though Economy gives them one flavour.
        sprites.itemSprites = Blanks(15, item);
        sprites.lockedSprites = Blanks(15, i => item(i) + " locked");
        sprites.storeSprites = Blanks(15, i => item(i) + " store");
        sprites.orderSprites = Blanks(15, i => item(i) + " order");
        sprites.breadBack = new Sprite("bread back");
        sprites.customers = Blanks(3, i => "customer" + i);
        sprites.sadCustomers = Blanks(3, i => "customer" + i + " sad");
        sprites.trashClosed = new Sprite("trash");
        sprites.trashOpen = new Sprite("trash open");
        return sprites;
    }

    private static GameObject Title()
    {
        TitleScript title = Show(Make("Title", 0f, 3f), null).AddComponent<TitleScript>();
        title.androidTitle = new Sprite("title");
        title.iosTitle = new Sprite("title ios");
        return title.gameObject;
    }

    /// <summary>
    /// An object at x, y; with a parent, x and y are offsets from it.
    /// </summary>
    private static GameObject Make(string name, float x, float y, GameObject parent = null, float z = 0f)
    {
        GameObject go = new GameObject(name);
        Vector3 at = new Vector3(x, y, z);
        // A missing parent tests false here, so the x and y stay absolute.
        if (parent)
        {
            go.transform.parent = parent.transform;
            // The offset includes z, so children of parked panels take the panel's z of -2 unless
            // they pass a z of their own.
            at = at + parent.transform.position;
        }
        go.transform.position = at;
        return go;
    }

    private static GameObject Show(GameObject go, string sprite)
    {
        // A null name leaves the renderer without a sprite.
        go.AddComponent<SpriteRenderer>().sprite = sprite == null ? null : new Sprite(sprite);
        return go;
    }

    private static GameObject Collide(GameObject go, float width, float height)
    {
        Collider2D collider = go.AddComponent<Collider2D>();
        collider.size = new Vector2(width, height);
        // These boxes are triggers, so overlaps arrive through OnTriggerEnter2D, as
        // CurrentOrderScript uses for the trash.
        collider.isTrigger = true;
        return go;
    }

    private static GameObject Button(string name, float x, float y, GameObject parent, float width = 2f, float height = 1f)
    {
        // The placeholder sprite is named after the button, e.g. "Play button".
        return Collide(Show(Make(name, x, y, parent), name + " button"), width, height);
    }

    private static GameObject Panel(string name, GameObject parent = null)
    {
        // A panel passes the parked x, y and z as its offsets, so with a parent at the origin it
        // still lands at (-10, 0, -2).
        return Show(Make(name, parked.x, parked.y, parent, parked.z), name + " panel");
    }

    private static GUIText Text(string name, float x, float y, GameObject parent)
    {
        GUIText text = Make(name, x, y, parent).AddComponent<GUIText>();
        text.fontSize = 20;
        return text;
    }

    private static ClickToScene ToScene(GameObject button, string scene)
    {
        ClickToScene click = button.AddComponent<ClickToScene>();
        click.scene = scene;
        return click;
    }

    private static GameObject Item(ItemType type, int flavor, float x)
    {
        GameObject go = Collide(Make(type.ToString() + flavor, x, -4f), 0.9f, 1.1f);
        go.AddComponent<SpriteRenderer>();
        ItemScript item = go.AddComponent<ItemScript>();
        item.type = type;
        item.flavor = flavor;
        // Only sauces get doRotate set.
        item.doRotate = type == ItemType.Sauce;
        return go;
    }

    /// <summary>
    /// A child with a sprite for each part an OrderScript draws, named after its field.
    /// </summary>
    private static void Parts(OrderScript order, string prefix)
    {
        foreach (FieldInfo field in typeof(OrderScript).GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            // Each part is an empty-sprite child at the order's own position, named prefix plus
            // field, e.g. "Order1.<field>".
            field.SetValue(order, Show(Make(prefix + "." + field.Name, 0f, 0f, order.gameObject), null));
        }
    }

    private static Sprite[] Blanks(int count, Func<int, string> name)
    {
        // The sprites are named by index, 0 to count - 1, through the given function.
        return Enumerable.Range(0, count).Select(i => new Sprite(name(i))).ToArray();
    }
}
