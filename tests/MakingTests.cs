/*
 * Scenario tests for the making-screen components. Each test resets the world with New, builds
 * only the objects and fields one component reads, then drives it with World's touches. It then
 * checks visible state, saved prefs and which clips play. Make is used where a component's fields
 * must be set before it is enabled, while Child and Item objects are built active.
 * DataAbout.selected is static and survives between tests, so ColourStep resets it. Engine.Run is
 * called before checks that depend on tweens or delays.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static UnityEngine.TouchPhase;
using static World;

// Drag, parts into the bowl, colour onto the slime, swap and pony targets, shopping, buttons.
public class MakingTests
{
    [Fact]
    public void DragHoldsTheItemAndSnapsItBackOnRelease()
    {
        New();
        Sprite rest = new Sprite(), held = new Sprite();
        // The item's box sits at (-2, 0) with the default unit size, so a touch at (-1.8, 0.1)
        // lands on it, while the first drag from (5, 3) starts on nothing.
        GameObject on = Hidden("on"), off = Child("off"), item = Item("item", At(-2, 0));
        var look = item.GetComponent<SpriteRenderer>();
        var drag = item.GetComponent<Draging>();
        (look.sortingOrder, drag.moveAway, drag.spriteToChange, drag.changeSorting, drag.sortingLayer, drag.clickOn, drag.clickOff) = (3, 0.5f, new[] { rest, held }, true, 10, on, off);

        // A drag that starts off the item must leave it in place and keep the released-state
        // object shown.
        Drag(At(5, 3), At(3, 1));
        Assert.True(item.transform.position == At(-2, 0) && off.activeSelf);
        Touch(Began, At(-1.8f, 0.1f));
        Assert.Equal((held, 10, true, false), (look.sprite, look.sortingOrder, on.activeSelf, off.activeSelf));
        Assert.Contains("drag", Playing());
        // The item keeps its grab offset and rises by moveAway. The offset is (-2, 0) - (-1.8,
        // 0.1) = (-0.2, -0.1), so a touch at (3, 1) gives (2.8, 0.9), and 0.5 more in y gives
        // (2.8, 1.4).
        Touch(Moved, At(3, 1));
        Assert.True(item.transform.position == At(2.8f, 1.4f));
        // Release returns the item to where it started and undoes the sprite, sorting and on/off
        // swaps.
        Touch(Ended, At(3, 1));
        Assert.True(item.transform.position == At(-2, 0));
        Assert.Equal((rest, 3, false, true), (look.sprite, look.sortingOrder, on.activeSelf, off.activeSelf));
        // Disabling and re-enabling the item during a hold must drop the hold: the next move
        // leaves x at -2, and the rest sprite, order 3 and the off object stay.
        Touch(Began, At(-2, 0));
        item.SetActive(false);
        item.SetActive(true);
        Touch(Moved, At(3, 1));
        Assert.Equal((rest, 3, true, -2f), (look.sprite, look.sortingOrder, off.activeSelf, item.transform.position.x));
    }

    [Fact]
    public void PartsGoIntoTheirTargetsThenTheGridShowsAndTheBowlMoves()
    {
        New();
        GameObject grid = Hidden("grid"), parts = Child("parts");
        // The bowl's mover starts disabled with its end point at (0, -3); it is expected to move
        // only after every part is placed.
        var bowl = Make<iTweenMoveHelper>("bowl", h => (h.enabled, h.EndPoint) = (false, At(0, -3)));
        var targets = new partsCol[2];
        // Part i starts at (-4, 2 - 3i) and its target at (4, 2 - 3i), so i = 0 gives y = 2 and i
        // = 1 gives y = -1.
        for (int i = 0; i < 2; i++)
        {
            Item("part" + i, At(-4, 2 - 3 * i), parts.transform);
            GameObject target = Child("target" + i, At(4, 2 - 3 * i));
            (_, _, targets[i]) = (target.AddComponent<SpriteRenderer>(), target.AddComponent<PolygonCollider2D>(), target.AddComponent<partsCol>());
            (targets[i].parentObj, targets[i].bowl, targets[i].grid) = (parts.transform, bowl.gameObject, grid);
        }
        // Only the first target gets an ind renderer, which must be turned off when its part
        // lands.
        targets[0].ind = targets[0].gameObject.GetComponent<SpriteRenderer>();
        Engine.Frame();

        // A correct drop reparents the part under its target and hides it, while the grid stays
        // hidden because a part is still left.
        Drag(At(-4, 2), At(4, 2));
        GameObject first = targets[0].transform.GetChild(0).gameObject;
        Assert.Equal((false, "part0", false, false), (first.activeSelf, first.name, targets[0].ind.enabled, grid.activeSelf));
        Assert.Contains("doneTask", Playing());
        // Dropping part1 on the wrong target must not take it, so the parts parent still holds it
        // as its one child.
        Drag(At(-4, -1), At(4, 2));
        Assert.Equal(1, parts.transform.childCount);
        // Once the last part is placed the grid shows, and a second of play lets the bowl reach
        // its end point.
        Drag(At(-4, -1), At(4, -1));
        Assert.True(grid.activeSelf);
        Engine.Run(1);
        Assert.True(bowl.transform.position == At(0, -3));
    }

    /// <summary>
    /// Builds a slime target and two colour items in a row, for the plain or rainbow case. Item i
    /// sits at (-4 + 2i, 3) with colour (i, 0, 1, 1) and val i + 1, so item 1 is magenta with val
    /// 2. DataAbout.selected is reset to 0 so a value from an earlier test can't carry over.
    /// </summary>
    static (MakingColorCol, GameObject[]) ColourStep(bool rainbow)
    {
        New();
        GameObject row = Child("row");
        var items = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            var data = (items[i] = Item("colour" + i, At(-4 + 2 * i, 3), row.transform)).AddComponent<DataAbout>();
            (data.partColor, data.img, data.val) = (new Color(i, 0, 1, 1), new Sprite(), i + 1);
        }
        var col = Child("slime", At(0, -2)).AddComponent<MakingColorCol>();
        (_, col.israinBow, col.itemsParent, col.activeObj, col.indCol) = (col.gameObject.AddComponent<BoxCollider2D>(), rainbow, row.transform, Hidden("active"), Child("ind"));
        (col.bttleAnim, col.particles, DataAbout.selected) = (Child("bottle"), Child("particles").AddComponent<ParticleSystem>(), 0);
        col.bttleAnim.AddComponent<SpriteRenderer>();
        Engine.Frame();
        return (col, items);
    }

    [Fact]
    public void ColourTintsTheSlimeAndTheAnimationEventsPaintTheChosenPart()
    {
        var (col, items) = ColourStep(false);
        // Dropping item 1 copies its colour to the particles, its val 2 to DataAbout.selected and
        // its img to the bottle, and it locks the other item's drag.
        Drag(items[1].transform.position, col.transform.position);
        Assert.Equal((new Color(1, 0, 1, 1), 2, items[1].GetComponent<DataAbout>().img), (col.particles.startColor, DataAbout.selected, col.bttleAnim.GetComponent<SpriteRenderer>().sprite));
        Assert.Equal((true, false, false), (col.activeObj.activeSelf, col.indCol.activeSelf, items[0].GetComponent<Draging>().enabled));
        // The row parent starts at x = 0 and after a second is expected at -10.
        Engine.Run(1);
        Assert.Equal(-10, col.itemsParent.position.x, 3);

        // Three hidden layers and three sprites, indexed by DataAbout.selected, which is 2 after
        // the drop above.
        var events = Make<AnimEventController>("events", e =>
        {
            e.ActiveObj = Enumerable.Range(0, 3).Select(i => Hidden("layer" + i)).ToArray();
            (e.imgs, e.itemsParent, e.currentObj, e.nextObj) = (new[] { new Sprite(), new Sprite(), new Sprite() }, col.itemsParent, Child("current"), Hidden("next"));
        });
        // Layer 2 is the one that selected = 2 picks, and the two event calls must stop its
        // animator and give it imgs[2].
        GameObject chosen = events.ActiveObj[2];
        var (look, animator) = (chosen.AddComponent<SpriteRenderer>(), chosen.AddComponent<Animator>());
        events.LayerAnimMixnig();
        events.ChangeImg();
        Assert.Equal((true, false, events.imgs[2]), (chosen.activeSelf, animator.enabled, look.sprite));
        // ReActive unlocks the row's items, shows layer 0 and hides the chosen layer.
        events.ReActive();
        Assert.Equal((true, true, false), (items[0].GetComponent<Draging>().enabled, events.ActiveObj[0].activeSelf, chosen.activeSelf));
        // With an item parent that has no children, ReActive moves on instead, showing next and
        // hiding current.
        events.itemsParent = Child("empty").transform;
        events.ReActive();
        Assert.Equal((true, false), (events.nextObj.activeSelf, events.currentObj.activeSelf));
    }

    [Fact]
    public void RainbowColourPausesTheRowAndTakesTheItemIn()
    {
        // In the rainbow case the drop must freeze the row: item 0 is mid-tween toward y = 6, and
        // one second later its y must still equal the value recorded at the drop.
        var (col, items) = ColourStep(true);
        iTween.MoveTo(items[0], iTween.Hash("y", 6f, "time", 2f));
        Engine.Run(0.5f);
        Drag(items[1].transform.position, col.transform.position);
        float y = items[0].transform.position.y;
        Engine.Run(1);
        // Unlike the plain case, selected stays 0, and the dropped item is taken under the slime.
        Assert.Equal((y, 0), (items[0].transform.position.y, DataAbout.selected));
        Assert.True(items[1].transform.parent == col.transform && !col.gameObject.activeSelf && col.activeObj.activeSelf);
    }

    [Fact]
    public void SwapAndPonyTargetsShowHideAndLockOnce()
    {
        New();
        GameObject shown = Hidden("shown"), hidden = Child("hidden"), part = Item("part", At(-4, 0)), other = Item("other", At(-4, -3));
        // Both arrays hold a null entry beside the real object, so the drop must step over nulls.
        var making = Child("swap", At(0, 3)).AddComponent<MakingCollision>();
        (_, _, making.objectToActive, making.deactiveObjects) = (hidden.AddComponent<SpriteRenderer>(), making.gameObject.AddComponent<BoxCollider2D>(), new[] { shown, null }, new[] { hidden, null });
        var pony = Child("pony", At(4, 0)).AddComponent<PonyCollider>();
        (_, pony.animBowl, pony.animshape) = (pony.gameObject.AddComponent<BoxCollider2D>(), Child("bowl").AddComponent<Animator>(), Child("shape").AddComponent<Animator>());
        // All four animators start disabled so the test can see which ones a drop turns on.
        foreach (Animator animator in new[] { pony.animBowl, pony.animshape, part.AddComponent<Animator>(), other.AddComponent<Animator>() })
        {
            animator.enabled = false;
        }
        Engine.Frame();

        // Dropping on the swap target shows its objects, hides the others and disables the hidden
        // object's renderer.
        Drag(At(-4, -3), At(0, 3));
        Assert.Equal((true, false, false), (shown.activeSelf, hidden.activeSelf, hidden.GetComponent<SpriteRenderer>().enabled));
        Assert.Contains("colSound", Playing());
        // The pony target snaps the part to its own position (4, 0), starts the part's animator,
        // locks its drag and starts both pony animators.
        Drag(At(-4, 0), At(4, 0));
        Assert.True(part.transform.position == At(4, 0) && part.GetComponent<Animator>().enabled && !part.GetComponent<Draging>().enabled);
        Assert.True(pony.animBowl.enabled && pony.animshape.enabled);
        // A second item dropped on the pony must be ignored, so its animator stays off.
        Drag(At(-4, -3), At(4, 0));
        Assert.False(other.GetComponent<Animator>().enabled);
    }

    /// <summary>
    /// Drags each listed point onto the cart's position, read anew for each drop because the cart
    /// moves during the trip.
    /// </summary>
    static void Drop(ShoppingCol cart, params (float x, float y)[] items)
    {
        foreach (var (x, y) in items)
        {
            Drag(At(x, y), cart.transform.position);
        }
    }

    [Fact]
    public void ShoppingFillsTheCartLocksEachGroupAndEndsTheTrip()
    {
        New();
        var cart = Make<ShoppingCol>("cart", s =>
        {
            (s.transform.position, s.gameObject.AddComponent<BoxCollider2D>().size) = (At(5, 0), new Vector2(2, 2));
            (s.isNotRainbow, s.GameEnd, s.legmom, s.legchild, s.cart) = (true, Hidden("end"), new Sprite(), new Sprite(), s.gameObject);
            (s.objsColor, s.bowls, s.momy) = (Child("colours").transform, Child("bowls").transform, Child("mom").AddComponent<Animator>());
            s.girl = Make<PlaySound>("girl").gameObject.AddComponent<Animator>();
            s.girl.gameObject.AddComponent<SpriteRenderer>();
            s.momy.gameObject.AddComponent<SpriteRenderer>();
        });
        // Four of each at x = -6, -4, -2 and 0: bowls named bowl-1 to bowl-4 at y = 3 and colours
        // at y = -3 under the cart's parents, plus glues at y = 0 with no parent.
        for (int i = 0; i < 4; i++)
        {
            Item("bowl-" + (i + 1), At(-6 + 2 * i, 3), cart.bowls);
            Item("color" + i, At(-6 + 2 * i, -3), cart.objsColor);
            Item("glue" + i, At(-6 + 2 * i, 0));
        }
        Engine.Frame();
        // After three seconds the girl's animator is off and she shows the legchild sprite.
        Engine.Run(3);
        Assert.True(!cart.girl.enabled && cart.girl.GetComponent<SpriteRenderer>().sprite == cart.legchild);
        // Bowls 2 and 1 are dropped, then colours 0 and 1; the cart keeps two children, saves bowl
        // as 1 and sorts its first child at 17.
        Drop(cart, (-4, 3), (-6, 3), (-6, -3), (-4, -3));
        Assert.Equal((1, 2, 17), (PlayerPrefs.GetInt("bowl"), cart.transform.childCount, cart.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder));
        // The first glue finishes a step: doneTask plays, the girl's animator runs again after 1.1
        // seconds, and three more seconds bring the cart from x = 5 to 3.8.
        Drop(cart, (-6, 0));
        Assert.Contains("doneTask", Playing());
        Engine.Run(1.1f);
        Assert.True(cart.girl.enabled);
        Engine.Run(3);
        Assert.Equal(3.8f, cart.transform.position.x, 3);
        // Three more glues end the trip: after 1.1 seconds the cart is flipped to scale x = -1
        // with the end object still hidden, and three seconds later the end object shows.
        Drop(cart, (-4, 0), (-2, 0), (0, 0));
        Engine.Run(1.1f);
        Assert.Equal((-1, false), (cart.transform.localScale.x, cart.GameEnd.activeSelf));
        Engine.Run(3);
        Assert.True(cart.GameEnd.activeSelf);
    }

    [Fact]
    public void ButtonsSendTheirMessageAndPopTheirScale()
    {
        New();
        var events = Make<FunctionEvents>("events");
        var sound = Make<SOUNDBTN>("sound");
        GameObject closed = Child("closed");
        // Builds a button at (x, 0) that sends message to the target's object, grows to scale 1.2
        // when pressed and has sound on.
        ButtonClicked Button(float x, Component target, string message)
        {
            var b = Child(message, At(x, 0)).AddComponent<ButtonClicked>();
            (_, b.TragetObject, b.SendMessageToTraget, b.scale, b.hasSound) = (b.gameObject.AddComponent<BoxCollider2D>(), target.gameObject, message, new Vector3(1.2f, 1.2f, 1), true);
            return b;
        }
        // The two sound buttons share (0, 0); the SoundOff button is stored as soundOnBtn and the
        // SoundOn button as soundOffBtn.
        ButtonClicked first = Button(-6, events, "SelectionAnim");
        (first.IntParameter, Button(-3, events, "CloseGameObject").GameObjPar) = (2, closed);
        (sound.soundOnBtn, sound.soundOffBtn) = (Button(0, sound, "SoundOff").gameObject, Button(0, sound, "SoundOn").gameObject);
        Engine.Frame();

        // The press saves Animtype as 2 and scales the button to 1.2, and 0.2 seconds later it is
        // back at 1.
        Touch(Began, At(-6, 0));
        Assert.Equal((2, 1.2f), (PlayerPrefs.GetInt("Animtype"), first.transform.localScale.x));
        Engine.Run(0.2f);
        Assert.Equal(1f, first.transform.localScale.x);
        Touch(Began, At(-3, 0));
        Assert.False(closed.activeSelf);
        // Three taps on the shared spot must end with sound off and the click clip playing.
        for (int tap = 0; tap < 3; tap++)
        {
            Touch(Began, At(0, 0));
        }
        Assert.Equal((0f, 0, true, false), (AudioListener.volume, SOUNDBTN.val, sound.soundOffBtn.activeSelf, sound.soundOnBtn.activeSelf));
        Assert.Contains("click", Playing());
    }
}
