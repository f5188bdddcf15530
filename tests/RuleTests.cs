/*
 * The rules and branches that the jobs rest on: taps that must not count, the ad fallback, scaling
 * on a screen other than 720 x 1280, and the bite stamp's edges.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the edge cases the jobs rely on: taps that must not count, the ad fallback, scaling on a
/// screen other than 720 x 1280, and how far the bite stamp reaches. The scenes are built and
/// driven through SceneTest just as in the job tests.
/// </summary>
public class RuleTests : SceneTest
{
    [Fact]
    public void TapOffTheColliderDoesNothing()
    {
        FishSelect fish = Tappable<FishSelect>("Fish1", 0, 0);
        fish.selectedFish = Obj("Board", hidden: true);
        Add<SpriteRenderer>(fish.selectedFish);
        // The tap lands 60 to the right, off the fish's 1 x 1 collider, so no value, object or
        // Android call may change.
        Engine.Tap(fish.gameObject, 60, 0);
        Assert.False(AppController.selectedFish);
        Assert.True(fish.gameObject.activeSelf);
        Assert.Empty(AndroidCalls);
    }

    [Fact]
    public void TapsBeforeTheirEventOrOutOfOrderAreIgnored()
    {
        VegieCut vegetables = Tappable<VegieCut>("Vegetables", -2, 4);
        Animator vegetableAnimator = Add<Animator>(vegetables.gameObject);
        FishCut fish = Tappable<FishCut>("Fish", 2, 4);
        Animator fishAnimator = Add<Animator>(fish.gameObject);
        GameObject shelf = Obj("Shelf");
        Animator shelfAnimator = Add<Animator>(shelf);
        Add<ForTriggerSpread>(shelf);
        ShelfItemTap spoon = Tappable<ShelfItemTap>("Spoon", -2, -4, shelf);
        spoon.checkName = "Spoon";
        spoon.triggerName = "Spoon1";
        GameObject board = Obj("Board");
        Animator knifeAnimator = Add<Animator>(board);
        KnifeTap knife = Tappable<KnifeTap>("Knife", 2, -4, board);

        // Before a fish is chosen this tap fires nothing.
        Engine.Tap(fish.gameObject);
        AppController.selectedFish = true;
        // Each target is tapped twice with no event in between, so each fires at most its first
        // step, and the spoon none, since the sheet never came first.
        foreach (GameObject target in new[] { vegetables.gameObject, fish.gameObject, spoon.gameObject, knife.gameObject })
        {
            Engine.Tap(target);
            Engine.Tap(target);
        }
        Assert.Equal(new[] { "KnifeTap" }, vegetableAnimator.triggers);
        Assert.Equal(new[] { "FishCutting1" }, fishAnimator.triggers);
        Assert.Empty(shelfAnimator.triggers);
        Assert.Equal(new[] { "Cut1" }, knifeAnimator.triggers);
    }

    [Fact]
    public void AdsFallBackToAdMobOrShowTheRoundEndInterstitial()
    {
        GameObject adMob = Obj("AdMob");
        Add<AdMobInterstitial>(adMob);
        Add<ChartBoostInit>(Obj("Quiet menu")).AdMobIntCall = adMob;
        // Without chartBoostMainMenu the menu script shows no ad at all.
        Engine.Frame();
        Assert.DoesNotContain("AdMob interstitial shows", Engine.Printed);

        AppController.chartBoostMainMenu = true;
        // Only GameLoopEnd is cached, so the AdMob fallback shows, GameLoopEnd shows at round end,
        // and MainMenu never does.
        ChartBoostAndroid.cacheInterstitial("GameLoopEnd");
        Add<ChartBoostInit>(Obj("Menu ads")).AdMobIntCall = adMob;
        Add<ShowCHartBoost>(Obj("Round end")).AdMobInt = adMob;
        Engine.Frame();
        Saw("AdMob interstitial shows", "Chartboost shows GameLoopEnd");
        Assert.DoesNotContain("Chartboost shows MainMenu", Engine.Printed);
    }

    [Fact]
    public void QuitPromptScalesToTheScreen()
    {
        // Only the width doubles, so the click's height stays in layout pixels.
        Screen.width = 1440;
        Add<Back>(Obj("Back"));
        Engine.Key(KeyCode.Escape);
        // The No button is 430..580 across the layout, so 860..1160 on a screen twice as wide.
        Engine.Click(new Vector2(1000, 590));
        Assert.False(AppController.onGUI);
        Assert.DoesNotContain("quits", Engine.Printed);
    }

    [Fact]
    public void BiteStampCutsItsTransparentPixelsInsideTheTexture()
    {
        SpriteRenderer piece = Add<SpriteRenderer>(Obj("Sushi"));
        piece.sprite = (Sprite) Resources.Load("CutSushi/1", typeof(Sprite));
        Add<BoxCollider2D>(piece.gameObject);
        EatSushi eating = Add<EatSushi>(piece.gameObject);
        // Opaque on its left half, transparent on its right.
        eating.dummyTexture = new Texture2D(20, 20);
        for (int x = 0; x < 10; x++)
        {
            for (int y = 0; y < 20; y++)
            {
                eating.dummyTexture.SetPixel(x, y, new Color(0, 0, 0, 1));
            }
        }
        // The stamp is drawn from 10 pixels left of and below the tap point: a centre tap covers
        // columns 40 to 59, and only its right half, 50 to 59, turns transparent.
        Engine.Tap(piece.gameObject);
        // A stamp reaching past the 100 x 100 texture keeps only the part inside it.
        Engine.Tap(piece.gameObject, -50, -50);
        Engine.Tap(piece.gameObject, 45, 45);
        Texture2D bitten = piece.sprite.texture;
        Assert.Equal(1, bitten.GetPixel(45, 50).a);
        Assert.Equal(0, bitten.GetPixel(50, 50).a);
        Assert.Equal(0, bitten.GetPixel(0, 0).a);
        Assert.Equal(0, bitten.GetPixel(99, 99).a);
        // 10 x 20 at the centre, 10 x 10 at the lower-left corner, 5 x 15 at the upper-right edge.
        Assert.Equal(200 + 100 + 75, Transparent(bitten));
        // On a screen twice as tall, 60 pixels up is 30 layout pixels, so rows 70 to 89 of the texture.
        Screen.height = 2560;
        Engine.Tap(piece.gameObject, 0, 60);
        Assert.Equal(0, bitten.GetPixel(55, 89).a);
        // Later bites write into the texture the first bite made; columns 50 to 59 again miss
        // every earlier bite, so all 200 pixels count.
        Assert.Equal(200 + 100 + 75 + 200, Transparent(bitten));
    }
}
