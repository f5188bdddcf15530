/*
 * One short test for each job of shared/JOBS.md, run through the game's scripts on the stand-in engine.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Runs one game job per test. Each test builds objects and scripts with SceneTest's helpers, then
/// drives them with taps, keys, clicks and frames. SendMessage stands in for animation events,
/// because the Animator here only records triggers. Each test then checks the printed log, the
/// calls recorded on the Android activity, the collected triggers and AppController's fields. The
/// SceneTest constructor clears the engine and AppController before every test, so nothing carries
/// over between tests. Saw only checks that lines occur somewhere in the log, while Assert.Equal on
/// a list also fixes their order.
/// </summary>
public class JobTests : SceneTest
{
    [Fact]
    public void StartUpReachesTheActivity()
    {
        Add<GAScreenLog>(Obj("Log")).screenName = "Menu";
        Engine.Frame();
        // GoogleAnalytics and SoundPoolInit, both on the constructor's Menu object, must share one
        // activity, which is why AndroidCalls, read through SoundPoolInit, also holds analytics
        // calls.
        Assert.Same(GoogleAnalytics.GAActivity, SoundPoolInit.activity);
        Assert.Equal(new[] { "generateGAScreenView(Menu)" }, AndroidCalls);
    }

    [Fact]
    public void MusicPlaysAcrossScenesUntilStopped()
    {
        // The first SoundInit plays its clip as a loop at volume 0.3.
        Add<SoundInit>(Obj("GamePlayM")).SoundClip = Clip("theme");
        btnNext next = Tappable<btnNext>("Next", 0, 0);
        next.lvlNumber = 1;
        Engine.Tap(next.gameObject);
        Saw("GamePlayM: plays theme looping at volume 0.3", "loads level 1");
        // After Next loads level 1 the button is gone but GamePlayM is still found, so the music
        // object outlives the scene change.
        Assert.Null(Engine.Find("Next"));
        Assert.NotNull(Engine.Find("GamePlayM"));

        // A second SoundInit arriving while music already plays must end up with no AudioSource,
        // so only one track runs.
        Add<SoundInit>(Obj("SecondMusic")).SoundClip = Clip("other");
        Engine.Frame();
        Assert.Null(Engine.Find("SecondMusic").GetComponent(typeof(AudioSource)));

        // StopGamePlay removes the music object and clears SoundInit.AudioBegin, the flag the
        // SceneTest constructor also resets.
        Add<StopGamePlay>(Obj("Stop"));
        Engine.Frame();
        Assert.Null(Engine.Find("GamePlayM"));
        Assert.False(SoundInit.AudioBegin);
    }

    [Fact]
    public void MenuButtons()
    {
        Touchbtn more = Tappable<Touchbtn>("More", -2, -3);
        more.btnType = 1;
        Touchbtn rate = Tappable<Touchbtn>("Rate", 2, -3);
        rate.btnType = 1;
        rate.lvlNumber = 1;
        // Play keeps btnType 0, so its tap plays sound 0, stops the AudioSource added here, caches
        // both Chartboost locations and loads level 2.
        Touchbtn play = Tappable<Touchbtn>("Play", 0, 0);
        play.lvlNumber = 2;
        Add<AudioSource>(play.gameObject);
        Engine.Tap(more.gameObject);
        Engine.Tap(rate.gameObject);
        Engine.Tap(play.gameObject);
        Assert.Equal(new[] { "generateGAEvent(UX, touch, MoreGames, null)", "generateGAEvent(UX, touch, RateUs, null)", "playSound(0, false)" }, AndroidCalls);
        Assert.Equal(2, Engine.Printed.Count(l => l.StartsWith("opens market://")));
        Saw("Play: stops", "Chartboost caches GameLoopEnd", "Chartboost caches MainMenu", "loads level 2");
    }

    [Fact]
    public void BackKeyAndQuitPrompt()
    {
        Add<Back>(Obj("Back"));
        Touchbtn play = Tappable<Touchbtn>("Play", 0, 0);
        play.lvlNumber = 3;
        Add<AudioSource>(play.gameObject);
        // With currentLvl at its default, Escape opens the quit prompt, and a tap on Play while it
        // is up must not load a level.
        Engine.Key(KeyCode.Escape);
        Assert.True(AppController.onGUI);
        Saw("box: Are You Sure You Want To Quit?");
        Engine.Tap(play.gameObject);
        Assert.DoesNotContain("loads level 3", Engine.Printed);

        // No closes the prompt without quitting; the next Escape reopens it, which is why
        // Click("Yes") then finds a button.
        Assert.True(Engine.Click("No"));
        Assert.False(AppController.onGUI);
        Engine.Key(KeyCode.Escape);
        Assert.DoesNotContain("quits", Engine.Printed);
        Assert.True(Engine.Click("Yes"));
        Assert.False(AppController.onGUI);
        Saw("quits");
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Engine.Tap(play.gameObject);
        Saw("loads level 3");

        // With currentLvl 2, Escape steps back a level instead of prompting: 2 gives level 1.
        Add<Back>(Obj("Back")).currentLvl = 2;
        Engine.Key(KeyCode.Escape);
        Saw("loads level 1");
    }

    [Fact]
    public void NextAndMainMenuButtons()
    {
        btnNext next = Tappable<btnNext>("Next", 0, 0);
        next.lvlNumber = 4;
        Engine.Tap(next.gameObject);
        Saw("loads level 4");
        // btnMainMenu loads level 0 and sets chartBoostMainMenu, the flag the menu's
        // ChartBoostInit acts on; each of the two button taps plays sound 0 once.
        btnMainMenu home = Tappable<btnMainMenu>("Home", 0, 0);
        Engine.Tap(home.gameObject);
        Saw("loads level 0");
        Assert.True(AppController.chartBoostMainMenu);
        Assert.Equal(new[] { "playSound(0, false)", "playSound(0, false)" }, AndroidCalls);
    }

    [Fact]
    public void AdsShowTheCachedInterstitialElseAdMob()
    {
        GameObject adMob = Obj("AdMob");
        Add<AdMobInterstitial>(adMob);
        // The flag and a cached MainMenu interstitial are both in place before the frame, so the
        // menu shows Chartboost instead of AdMob.
        AppController.chartBoostMainMenu = true;
        ChartBoostAndroid.cacheInterstitial("MainMenu");
        // Two menu scripts on one frame must set Chartboost up once and show MainMenu once,
        // leaving the flag cleared.
        Add<ChartBoostInit>(Obj("Menu ads")).AdMobIntCall = adMob;
        Add<ChartBoostInit>(Obj("Menu ads again")).AdMobIntCall = adMob;
        // No GameLoopEnd interstitial is cached, so the round-end script is expected to fall back
        // to the AdMob object.
        Add<ShowCHartBoost>(Obj("Round end")).AdMobInt = adMob;
        Engine.Frame();
        Assert.Equal(1, Engine.Printed.Count(l => l == "Chartboost set up"));
        Assert.Equal(1, Engine.Printed.Count(l => l == "Chartboost shows MainMenu"));
        Assert.False(AppController.chartBoostMainMenu);
        Saw("AdMob interstitial shows");
    }

    [Fact]
    public void PickAFish()
    {
        GameObject board = Obj("Board", 0, -3, hidden: true);
        SpriteRenderer boardSprite = Add<SpriteRenderer>(board);
        FishSelect first = Tappable<FishSelect>("Fish1", -2, 3);
        FishSelect second = Tappable<FishSelect>("Fish2", 2, 3);
        first.fishNumber = 1;
        second.fishNumber = 2;
        // Both fish share one hidden board, so the first fish tapped shows it with its own sprite.
        first.selectedFish = second.selectedFish = board;
        // Fish2 goes first: the board shows SelectFish/fish2 (the placeholder sprite is named by
        // its load path), selectedFishName becomes "2" and Fish2 hides; the later tap on Fish1
        // changes none of this.
        Engine.Tap(second.gameObject);
        Engine.Tap(first.gameObject);
        Assert.True(board.activeSelf);
        Assert.Equal("SelectFish/fish2", boardSprite.sprite.name);
        Assert.Equal("2", AppController.selectedFishName);
        Assert.False(second.gameObject.activeSelf);
        Assert.True(first.gameObject.activeSelf);
    }

    [Fact]
    public void CutTheFish()
    {
        FishSelect fish = Tappable<FishSelect>("Fish3", 2, 3);
        fish.fishNumber = 3;
        FishCut cut = Tappable<FishCut>("Board", 0, -3);
        Animator animator = Add<Animator>(cut.gameObject);
        SpriteRenderer boardSprite = Add<SpriteRenderer>(cut.gameObject);
        fish.selectedFish = cut.gameObject;
        // The fish tap is what shows the board, so the board starts hidden.
        cut.gameObject.SetActive(false);
        GameObject piece1 = Obj("Piece1", hidden: true);
        SpriteRenderer pieceSprite = Add<SpriteRenderer>(piece1);
        Add<FishPieceSprite>(piece1);
        cut.piece1 = piece1;
        cut.piece2 = Obj("Piece2", hidden: true);
        cut.piece3 = Obj("Piece3", hidden: true);
        cut.nextBtn = Obj("Next", hidden: true);
        cut.prevBtn = Obj("Prev", hidden: true);

        Engine.Tap(fish.gameObject);
        // Each cut is a tap followed by its event: the first tap fires FishCutting1 and
        // ActivatePiece1 shows piece one with SelectFish/3, built from the stored "3"; the second
        // tap fires FishCutting2 and ActivatePiece2 shows pieces two and three.
        Engine.Tap(cut.gameObject);
        cut.gameObject.SendMessage("ActivatePiece1");
        Assert.True(piece1.activeSelf);
        Assert.Equal("SelectFish/3", pieceSprite.sprite.name);
        Engine.Tap(cut.gameObject);
        cut.gameObject.SendMessage("ActivatePiece2");
        Assert.True(cut.piece2.activeSelf && cut.piece3.activeSelf);
        // EndScene shows the navigation buttons and hides the board's own sprite.
        cut.gameObject.SendMessage("EndScene");
        Assert.Equal(new[] { "FishCutting1", "FishCutting2" }, animator.triggers);
        Assert.True(cut.nextBtn.activeSelf && cut.prevBtn.activeSelf);
        Assert.False(boardSprite.enabled);
    }

    [Fact]
    public void BoilRice()
    {
        GameObject stove = Obj("Stove", 0, -3, hidden: true);
        Add<BoxCollider2D>(stove);
        Animator stoveAnimator = Add<Animator>(stove);
        Add<AudioSource>(stove);
        StoveButton button = Add<StoveButton>(stove);
        button.stoveSound = Clip("stove");
        button.boilingSound = Clip("boiling");
        button.btnNext = Obj("Next", hidden: true);
        button.btnPrev = Obj("Prev", hidden: true);
        waterRiceTap water = Tappable<waterRiceTap>("Water", -2, 2);
        waterRiceTap rice = Tappable<waterRiceTap>("Rice", 2, 2);
        // Each item gets an animator and a hidden in-pot sprite that its ShowSprite event reveals.
        foreach (waterRiceTap item in new[] { water, rice })
        {
            Add<Animator>(item.gameObject);
            item.hiddenSprite = Obj(item.name + " in pot", hidden: true);
            item.stoveButton = stove;
        }

        // Water is tapped twice, yet boiledRice is 2 once rice is in, and the stove stays hidden
        // until then.
        Engine.Tap(water.gameObject);
        Engine.Tap(water.gameObject);
        water.gameObject.SendMessage("ShowSprite");
        Assert.True(water.hiddenSprite.activeSelf);
        Assert.False(stove.activeSelf);
        Engine.Tap(rice.gameObject);
        rice.gameObject.SendMessage("ShowSprite");
        Assert.Equal(2, AppController.boiledRice);
        Assert.True(stove.activeSelf);

        // Two stove taps give one Start trigger; stoveStart plays the stove clip, SoundEnd plays
        // the boiling clip, and EndScene stops both and shows the buttons.
        Engine.Tap(stove);
        Engine.Tap(stove);
        Assert.Equal(new[] { "Start" }, stoveAnimator.triggers);
        stove.SendMessage("stoveStart");
        stove.SendMessage("SoundEnd");
        stove.SendMessage("EndScene");
        Saw("Stove: plays stove", "Stove: plays boiling", "Stove: stops stove boiling");
        Assert.True(button.btnNext.activeSelf && button.btnPrev.activeSelf);
    }

    [Fact]
    public void SpreadRiceAndRoll()
    {
        GameObject roll = Obj("Roll");
        Animator animator = Add<Animator>(roll);
        ForTriggerSpread spread = Add<ForTriggerSpread>(roll);
        spread.btnNext = Obj("Next", hidden: true);
        spread.btnPrev = Obj("Prev", hidden: true);
        // Builds a tappable child of the roll whose checkName is its own name, with the trigger it
        // fires and a hidden bottom sprite.
        Func<string, float, string, ShelfItemTap> item = (name, x, trigger) =>
        {
            ShelfItemTap tap = Tappable<ShelfItemTap>(name, x, 0, roll);
            tap.checkName = name;
            tap.triggerName = trigger;
            tap.bottomSprite = Obj(name + " bottom", hidden: true);
            return tap;
        };
        ShelfItemTap sheet = item("Sheet", -3, "Spoon");
        ShelfItemTap spoon = item("Spoon", 0, "Spoon1");
        ShelfItemTap cucumber = item("Cucumber", 3, "CucumberIn");

        // The sheet tap hides the sheet, shows its bottom sprite and fires Spoon; two spoon taps
        // fire Spoon1 and Spoon2 and move spreadOrder to Cucumber, after which the cucumber tap
        // fires CucumberIn.
        Engine.Tap(sheet.gameObject);
        Assert.False(sheet.gameObject.activeSelf);
        Assert.True(sheet.bottomSprite.activeSelf);
        Engine.Tap(spoon.gameObject);
        Engine.Tap(spoon.gameObject);
        Assert.Equal("Cucumber", AppController.spreadOrder);
        Engine.Tap(cucumber.gameObject);
        // The closing Cucumber trigger and the buttons are checked only after EndSpreadRice, two
        // frames and EndScene.
        roll.SendMessage("EndSpreadRice");
        Engine.Frame();
        Engine.Frame();
        roll.SendMessage("EndScene");
        Assert.Equal(new[] { "Spoon", "Spoon1", "Spoon2", "CucumberIn", "Cucumber" }, animator.triggers);
        Assert.True(spread.btnNext.activeSelf && spread.btnPrev.activeSelf);
    }

    [Fact]
    public void CutVegetables()
    {
        VegieCut cut = Tappable<VegieCut>("Board", 0, 0);
        Animator animator = Add<Animator>(cut.gameObject);
        cut.btnNext = Obj("Next", hidden: true);
        cut.btnPrevious = Obj("Prev", hidden: true);
        // The first tap fires KnifeTap; then each vegetable's start event lets one tap through,
        // giving CabbageTap, CucumberTap and CarrotTap in turn.
        Engine.Tap(cut.gameObject);
        foreach (string step in new[] { "CabbageStart", "CucumberStart", "CarrotStart" })
        {
            cut.gameObject.SendMessage(step);
            Engine.Tap(cut.gameObject);
        }
        cut.gameObject.SendMessage("SceneEnd");
        // SceneEnd does not show the buttons at once; they appear only after the next frame.
        Assert.False(cut.btnNext.activeSelf);
        Engine.Frame();
        Assert.Equal(new[] { "KnifeTap", "CabbageTap", "CucumberTap", "CarrotTap" }, animator.triggers);
        Assert.True(cut.btnNext.activeSelf && cut.btnPrevious.activeSelf);
    }

    [Fact]
    public void CutTheRoll()
    {
        GameObject roll = Obj("Roll");
        Animator animator = Add<Animator>(roll);
        Add<AudioSource>(roll);
        ForTriggerCut triggers = Add<ForTriggerCut>(roll);
        triggers.cutSound = Clip("cut");
        triggers.btnNext = Obj("Next", hidden: true);
        triggers.btnPrev = Obj("Prev", hidden: true);
        TapBowl bowl = Tappable<TapBowl>("Bowl", -2, 0, roll);
        KnifeTap knife = Tappable<KnifeTap>("Knife", 2, 0, roll);

        // Two bowl taps give one BowlTap; after BowlEnd the knife fires Cut1, and after KnifeEnd
        // it fires Cut2.
        Engine.Tap(bowl.gameObject);
        Engine.Tap(bowl.gameObject);
        roll.SendMessage("BowlEnd");
        Engine.Tap(knife.gameObject);
        roll.SendMessage("KnifeEnd");
        Engine.Tap(knife.gameObject);
        roll.SendMessage("DropSushiSound");
        roll.SendMessage("CutSound");
        roll.SendMessage("EndScene");
        Assert.Equal(new[] { "BowlTap", "Cut1", "Cut2" }, animator.triggers);
        // Over the whole sequence two sound-pool calls are expected, and the cut clip plays on the
        // roll's AudioSource.
        Assert.Equal(new[] { "playSound(0, false)", "playSound(0, false)" }, AndroidCalls);
        Saw("Roll: plays cut");
        Assert.True(triggers.btnNext.activeSelf && triggers.btnPrev.activeSelf);
    }

    [Fact]
    public void ChoosePlateAndTopping()
    {
        GameObject panel = Obj("Panel", hidden: true);
        AddButtonTap add = Tappable<AddButtonTap>("Add", 0, -4);
        add.addon = panel;
        add.addoff = Obj("Closed");
        SpriteRenderer plate = Add<SpriteRenderer>(Obj("Plate"));
        GameObject topping = Obj("Topping", hidden: true);
        SpriteRenderer toppingSprite = Add<SpriteRenderer>(topping);
        // An item with type left at 0 is a plate and one with type 1 is a topping; typeNo picks
        // the sprite, so "3" gives Addons/3.
        AddOnTap plateItem = Tappable<AddOnTap>("Plate3", -2, 2, panel);
        plateItem.typeNo = "3";
        plateItem.addOnObject = plate.gameObject;
        AddOnTap toppingItem = Tappable<AddOnTap>("Topping12", 2, 2, panel);
        toppingItem.type = 1;
        toppingItem.typeNo = "12";
        toppingItem.addOnObject = topping;

        Engine.Tap(add.gameObject);
        Assert.True(panel.activeSelf);
        Assert.False(add.addoff.activeSelf);
        Engine.Tap(plateItem.gameObject);
        Assert.False(panel.activeSelf);
        Assert.Equal("Addons/3", AppController.plateName);
        Assert.Equal("Addons/3", plate.sprite.name);
        // A plate choice closes the panel but leaves addOnActive false; only a topping sets it and
        // shows its object.
        Assert.False(AppController.addOnActive);
        Engine.Tap(add.gameObject);
        Engine.Tap(toppingItem.gameObject);
        Assert.Equal("Addons/12", AppController.addOnName);
        Assert.True(AppController.addOnActive && topping.activeSelf);
        Assert.Equal("Addons/12", toppingSprite.sprite.name);

        // Reset restores the plate Addons/1 and topping Addons/9 on its first frame.
        Add<Reset>(Obj("Reset"));
        Engine.Frame();
        Assert.Equal("Addons/1", AppController.plateName);
        Assert.Equal("Addons/9", AppController.addOnName);
        Assert.False(AppController.addOnActive);
    }

    [Fact]
    public void ChoicesShowLater()
    {
        AppController.plateName = "Addons/4";
        AppController.addOnName = "Addons/11";
        AppController.selectedFishName = "5";
        // While addOnActive is false, AddOnSprite leaves its renderer without a sprite.
        GameObject unchosen = Obj("Unchosen");
        Add<SpriteRenderer>(unchosen);
        Add<AddOnSprite>(unchosen);
        Engine.Load();
        AppController.addOnActive = true;
        // After the flag is set, the next load gives plate and topping their stored paths and the
        // fish CutSushi/ plus selectedFishName, so "5" gives CutSushi/5.
        SpriteRenderer plate = Add<SpriteRenderer>(Obj("Plate"));
        Add<PlateSprite>(plate.gameObject);
        SpriteRenderer topping = Add<SpriteRenderer>(Obj("Topping"));
        Add<AddOnSprite>(topping.gameObject);
        SpriteRenderer fish = Add<SpriteRenderer>(Obj("Fish"));
        Add<SelectedFish>(fish.gameObject);
        Engine.Load();
        Assert.Null(((SpriteRenderer) unchosen.GetComponent(typeof(SpriteRenderer))).sprite);
        Assert.Equal("Addons/4", plate.sprite.name);
        Assert.Equal("Addons/11", topping.sprite.name);
        Assert.Equal("CutSushi/5", fish.sprite.name);
    }

    [Fact]
    public void Eat()
    {
        GameObject topping = Obj("Topping", 2, 3);
        Add<BoxCollider2D>(topping);
        // Every eating script starts disabled, so a tap before Eat leaves the piece whole.
        Add<EatAddOn>(topping).enabled = false;
        btnEat eat = Tappable<btnEat>("Eat", 0, -4);
        eat.addOn = topping;
        SpriteRenderer[] pieces = new SpriteRenderer[3];
        for (int i = 0; i < 3; i++)
        {
            pieces[i] = Add<SpriteRenderer>(Obj("Sushi" + i, 2 * i - 2, 0));
            pieces[i].sprite = (Sprite) Resources.Load("CutSushi/1", typeof(Sprite));
            Add<BoxCollider2D>(pieces[i].gameObject);
            EatSushi eating = Add<EatSushi>(pieces[i].gameObject);
            // A fully transparent 20 x 20 stamp is the bite shape.
            eating.dummyTexture = new Texture2D(20, 20);
            eating.enabled = false;
        }
        eat.sushi1 = pieces[0].gameObject;
        eat.sushi2 = pieces[1].gameObject;
        eat.sushi3 = pieces[2].gameObject;
        Texture2D original = pieces[0].sprite.texture;

        Engine.Tap(pieces[0].gameObject);
        Assert.Equal(0, Transparent(pieces[0].sprite.texture));
        Engine.Tap(eat.gameObject);
        Assert.Equal("generateGAEvent(UX, touch, Eat, null)", AndroidCalls[0]);
        Assert.False(eat.gameObject.activeSelf);
        // The bite clears 20 x 20 = 400 pixels of piece one only, and the loaded texture stays
        // untouched, so the bite goes into a new texture.
        Engine.Tap(pieces[0].gameObject);
        Assert.Equal(400, Transparent(pieces[0].sprite.texture));
        Assert.Equal(0, Transparent(pieces[1].sprite.texture));
        Assert.Equal(0, Transparent(original));
        Engine.Tap(topping);
        Assert.False(topping.activeSelf);
        // After the analytics event come the button's sound 0, then sound 1 for the bite and for
        // the topping.
        Assert.Equal(new[] { "playSound(0, false)", "playSound(1, false)", "playSound(1, false)" }, AndroidCalls.Skip(1));
    }

    [Fact]
    public void BackgroundFitsTheScreen()
    {
        // 1440 is twice the 720 layout width, so the x scale becomes 2 to three decimals while y,
        // with the height unchanged, stays 1.
        Screen.width = 1440;
        GameObject background = Obj("Background");
        Add<bgMultiRes>(background);
        Engine.Frame();
        Assert.Equal(2, background.transform.localScale.x, 3);
        Assert.Equal(1, background.transform.localScale.y);
    }
}
