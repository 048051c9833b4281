using System.Linq;
using UnityEngine;
using Xunit;
using static World;

// Jobs G1-G6: drag, parts into the bowl, colour onto the slime, swap and pony targets, shopping, buttons.
public class MakingTests
{
    [Fact]
    public void DragHoldsTheItemAndSnapsItBackOnRelease()
    {
        New();
        Sprite rest = new Sprite(), held = new Sprite();
        GameObject on = Child(null, "on"), off = Child(null, "off"), item = Item("item", new Vector3(-2, 0, 0));
        on.SetActive(false);
        item.GetComponent<SpriteRenderer>().sortingOrder = 3;
        var drag = item.GetComponent<Draging>();
        (drag.moveAway, drag.spriteToChange, drag.changeSorting, drag.sortingLayer, drag.clickOn, drag.clickOff) = (0.5f, new[] { rest, held }, true, 10, on, off);

        Touch(TouchPhase.Began, new Vector3(5, 3, 0));
        Touch(TouchPhase.Moved, new Vector3(3, 1, 0));
        Assert.True(item.transform.position == new Vector3(-2, 0, 0) && !on.activeSelf);
        Touch(TouchPhase.Ended, new Vector3(3, 1, 0));

        Touch(TouchPhase.Began, new Vector3(-1.8f, 0.1f, 0));
        Assert.Equal((held, 10, true, false), (item.GetComponent<SpriteRenderer>().sprite, item.GetComponent<SpriteRenderer>().sortingOrder, on.activeSelf, off.activeSelf));
        Assert.Contains("drag", Playing());
        Assert.True(particles.clickParticle.transform.position == new Vector3(-1.8f, 0.1f, 0));
        Touch(TouchPhase.Moved, new Vector3(3, 1, 0));
        Assert.True(item.transform.position == new Vector3(2.8f, 1.4f, 0));
        Touch(TouchPhase.Ended, new Vector3(3, 1, 0));
        Assert.True(item.transform.position == new Vector3(-2, 0, 0));
        Assert.Equal((rest, 3, false, true), (item.GetComponent<SpriteRenderer>().sprite, item.GetComponent<SpriteRenderer>().sortingOrder, on.activeSelf, off.activeSelf));
    }

    [Fact]
    public void PartsGoIntoTheirTargetsThenTheGridShowsAndTheBowlMoves()
    {
        New();
        GameObject grid = Child(null, "grid"), parts = Child(null, "parts");
        grid.SetActive(false);
        var bowl = Make<iTweenMoveHelper>("bowl", h => (h.enabled, h.EndPoint) = (false, new Vector3(0, -3, 0)));
        var targets = new partsCol[2];
        for (int i = 0; i < 2; i++)
        {
            Item("part" + i, new Vector3(-4, 2 - 3 * i, 0), parts.transform);
            GameObject target = Child(null, "target" + i, new Vector3(4, 2 - 3 * i, 0));
            target.AddComponent<SpriteRenderer>();
            target.AddComponent<PolygonCollider2D>();
            targets[i] = target.AddComponent<partsCol>();
            (targets[i].parentObj, targets[i].bowl, targets[i].grid) = (parts.transform, bowl.gameObject, grid);
        }
        targets[0].ind = targets[0].gameObject.AddComponent<SpriteRenderer>();
        Engine.Frame();

        GameObject first = parts.transform.GetChild(0).gameObject;
        Drag(first.transform.position, targets[0].transform.position);
        Assert.True(!first.activeSelf && first.transform.parent == targets[0].transform && !targets[0].ind.enabled);
        Assert.Contains("doneTask", Playing());
        Assert.False(grid.activeSelf);

        // A partsCol takes one part.
        GameObject second = parts.transform.GetChild(0).gameObject;
        Drag(second.transform.position, targets[0].transform.position);
        Assert.True(second.activeSelf);
        Drag(second.transform.position, targets[1].transform.position);
        Assert.True(grid.activeSelf && !second.activeSelf);
        Engine.Run(1);
        Assert.True(bowl.transform.position == new Vector3(0, -3, 0));
    }

    static (MakingColorCol, GameObject[]) ColourStep(bool rainbow)
    {
        New();
        GameObject row = Child(null, "row"), active = Child(null, "active");
        active.SetActive(false);
        var items = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            items[i] = Item("colour" + i, new Vector3(-4 + 2 * i, 3, 0), row.transform);
            var data = items[i].AddComponent<DataAbout>();
            (data.partColor, data.img, data.val) = (new Color(i, 0, 1, 1), new Sprite(), i + 1);
        }
        GameObject slime = Child(null, "slime", new Vector3(0, -2, 0));
        slime.AddComponent<BoxCollider2D>();
        var col = slime.AddComponent<MakingColorCol>();
        (col.israinBow, col.itemsParent, col.activeObj, col.indCol) = (rainbow, row.transform, active, Child(null, "ind"));
        col.bttleAnim = Child(null, "bottle");
        col.bttleAnim.AddComponent<SpriteRenderer>();
        col.particles = Child(null, "particles").AddComponent<ParticleSystem>();
        DataAbout.selected = 0;
        Engine.Frame();
        return (col, items);
    }

    [Fact]
    public void ColourTintsTheSlimeAndTheAnimationEventsPaintTheChosenPart()
    {
        var (col, items) = ColourStep(false);
        Drag(items[1].transform.position, col.transform.position);
        Assert.Equal(new Color(1, 0, 1, 1), col.particles.startColor);
        Assert.Equal(2, DataAbout.selected);
        Assert.Same(items[1].GetComponent<DataAbout>().img, col.bttleAnim.GetComponent<SpriteRenderer>().sprite);
        Assert.True(col.activeObj.activeSelf && !col.indCol.activeSelf && !items[0].GetComponent<Draging>().enabled);
        Engine.Run(1);
        Assert.Equal(-10, col.itemsParent.position.x, 3);

        var events = Make<AnimEventController>("events", e =>
        {
            e.ActiveObj = Enumerable.Range(0, 3).Select(i => Child(null, "layer" + i)).ToArray();
            e.imgs = new[] { new Sprite(), new Sprite(), new Sprite() };
            (e.itemsParent, e.currentObj, e.nextObj) = (col.itemsParent, Child(null, "current"), Child(null, "next"));
            e.nextObj.SetActive(false);
        });
        foreach (GameObject layer in events.ActiveObj)
        {
            layer.AddComponent<SpriteRenderer>();
            layer.AddComponent<Animator>();
            layer.SetActive(false);
        }
        events.LayerAnimMixnig();
        events.ChangeImg();
        GameObject chosen = events.ActiveObj[2];
        Assert.True(chosen.activeSelf && !chosen.GetComponent<Animator>().enabled);
        Assert.Same(events.imgs[2], chosen.GetComponent<SpriteRenderer>().sprite);

        events.ReActive();
        Assert.True(items[0].GetComponent<Draging>().enabled && events.ActiveObj[0].activeSelf && !chosen.activeSelf);
        events.itemsParent = Child(null, "empty").transform;
        events.ReActive();
        Assert.True(events.nextObj.activeSelf && !events.currentObj.activeSelf);
    }

    [Fact]
    public void RainbowColourPausesTheRowAndTakesTheItemIn()
    {
        var (col, items) = ColourStep(true);
        iTween.MoveTo(items[0], iTween.Hash("y", 6f, "time", 2f));
        Engine.Run(0.5f);
        Drag(items[1].transform.position, col.transform.position);
        float y = items[0].transform.position.y;
        Engine.Run(1);
        Assert.Equal(y, items[0].transform.position.y);
        Assert.True(items[1].transform.parent == col.transform && !col.gameObject.activeSelf && col.activeObj.activeSelf);
        Assert.Equal(0, DataAbout.selected);
    }

    [Fact]
    public void SwapAndPonyTargetsShowHideAndLockOnce()
    {
        New();
        GameObject shown = Child(null, "shown"), hidden = Child(null, "hidden");
        shown.SetActive(false);
        hidden.AddComponent<SpriteRenderer>();
        GameObject swap = Child(null, "swap", new Vector3(0, 3, 0));
        swap.AddComponent<BoxCollider2D>();
        var making = swap.AddComponent<MakingCollision>();
        (making.objectToActive, making.deactiveObjects) = (new[] { shown, null }, new[] { hidden, null });
        GameObject part = Item("part", new Vector3(-4, 0, 0)), other = Item("other", new Vector3(-4, -3, 0));
        part.AddComponent<Animator>().enabled = false;
        other.AddComponent<Animator>().enabled = false;
        GameObject bowl = Child(null, "pony", new Vector3(4, 0, 0));
        bowl.AddComponent<BoxCollider2D>();
        var pony = bowl.AddComponent<PonyCollider>();
        (pony.animBowl, pony.animshape) = (Child(null, "bowlAnim").AddComponent<Animator>(), Child(null, "shapeAnim").AddComponent<Animator>());
        pony.animBowl.enabled = pony.animshape.enabled = false;
        Engine.Frame();

        Drag(new Vector3(-4, -3, 0), swap.transform.position);
        Assert.True(shown.activeSelf && !hidden.activeSelf && !hidden.GetComponent<SpriteRenderer>().enabled);
        Assert.Contains("colSound", Playing());

        Drag(new Vector3(-4, 0, 0), new Vector3(4, 0, 0));
        Assert.True(part.transform.position == new Vector3(4, 0, 0) && part.GetComponent<Animator>().enabled && !part.GetComponent<Draging>().enabled);
        Assert.True(pony.animBowl.enabled && pony.animshape.enabled);
        Drag(new Vector3(-4, -3, 0), new Vector3(4, 0, 0));
        Assert.False(other.GetComponent<Animator>().enabled);
    }

    static ShoppingCol Shop(bool notRainbow)
    {
        New();
        var cart = Make<ShoppingCol>("cart", s =>
        {
            s.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
            s.transform.position = new Vector3(5, 0, 0);
            (s.isNotRainbow, s.GameEnd, s.legmom, s.legchild) = (notRainbow, Child(null, "end"), new Sprite(), new Sprite());
            s.GameEnd.SetActive(false);
            (s.cart, s.objsColor, s.bowls) = (s.gameObject, Child(null, "colours").transform, Child(null, "bowls").transform);
            s.girl = Make<PlaySound>("girl", p => p.nameToPlay = SoundName.move1).gameObject.AddComponent<Animator>();
            s.momy = Child(null, "mom").AddComponent<Animator>();
            s.girl.gameObject.AddComponent<SpriteRenderer>();
            s.momy.gameObject.AddComponent<SpriteRenderer>();
        });
        for (int i = 0; i < 4; i++)
        {
            Item("bowl-" + (i + 1), new Vector3(-6 + 2 * i, 3, 0), cart.bowls);
            Item("color" + i, new Vector3(-6 + 2 * i, -3, 0), cart.objsColor);
            Item("glue" + i, new Vector3(-6 + 2 * i, 0, 0));
        }
        Engine.Frame();
        return cart;
    }

    static void Drop(ShoppingCol cart, params (float x, float y)[] items)
    {
        foreach (var (x, y) in items)
        {
            Drag(new Vector3(x, y, 0), cart.transform.position);
        }
    }

    [Fact]
    public void ShoppingFillsTheCartLocksEachGroupAndEndsTheTrip()
    {
        ShoppingCol cart = Shop(true);
        Engine.Run(3);
        Assert.True(!cart.girl.enabled && cart.girl.GetComponent<SpriteRenderer>().sprite == cart.legchild);

        Drop(cart, (-4, 3), (-6, 3), (-6, -3), (-4, -3));
        Assert.Equal(1, PlayerPrefs.GetInt("bowl"));
        Assert.Equal(2, cart.transform.childCount);
        Assert.Equal(17, cart.transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder);
        Drop(cart, (-6, 0));
        Assert.Contains("doneTask", Playing());
        Engine.Run(1.1f);
        Assert.True(cart.girl.enabled);
        Engine.Run(3);
        Assert.Equal(3.8f, cart.transform.position.x, 3);

        Drop(cart, (-4, 0), (-2, 0), (0, 0));
        Engine.Run(1.1f);
        Assert.Equal(-1, cart.transform.localScale.x);
        Assert.False(cart.GameEnd.activeSelf);
        Engine.Run(3);
        Assert.True(cart.GameEnd.activeSelf);
    }

    [Fact]
    public void RainbowShoppingKeepsColoursOpenAndGoesOnPastSix()
    {
        ShoppingCol cart = Shop(false);
        Drop(cart, (-6, -3), (-4, -3), (-6, 3), (-2, 3), (-6, 0), (-4, 0));
        Assert.Equal(0, PlayerPrefs.GetInt("bowl", -1));
        Assert.Equal(5, cart.transform.childCount);
        Drop(cart, (-2, 0));
        Engine.Run(5);
        Assert.False(cart.GameEnd.activeSelf);
    }

    [Fact]
    public void ButtonsSendTheirMessageAndPopTheirScale()
    {
        New();
        var events = Make<FunctionEvents>("events");
        var sound = Make<SOUNDBTN>("sound", s => (s.soundOffBtn, s.soundOnBtn) = (Child(null, "off"), Child(null, "on")));
        GameObject closed = Child(null, "closed");
        ButtonClicked Button(float x, GameObject target, string message)
        {
            GameObject o = Child(null, message, new Vector3(x, 0, 0));
            o.AddComponent<BoxCollider2D>();
            var b = o.AddComponent<ButtonClicked>();
            (b.TragetObject, b.SendMessageToTraget, b.scale, b.hasSound) = (target, message, new Vector3(1.2f, 1.2f, 1), true);
            return b;
        }
        ButtonClicked first = Button(-6, events.gameObject, "SelectionAnim");
        first.IntParameter = 2;
        Button(-3, events.gameObject, "CloseGameObject").GameObjPar = closed;
        Button(0, sound.gameObject, "SoundOff");
        Button(3, sound.gameObject, "SoundOn");
        Button(6, events.gameObject, "Missing");
        Engine.Frame();

        Touch(TouchPhase.Began, new Vector3(-6, 0, 0));
        Assert.Equal(2, PlayerPrefs.GetInt("Animtype"));
        Assert.Equal(1.2f, first.transform.localScale.x);
        Engine.Run(0.2f);
        Assert.Equal(1f, first.transform.localScale.x);
        Touch(TouchPhase.Began, new Vector3(-3, 0, 0));
        Assert.False(closed.activeSelf);
        Touch(TouchPhase.Began, new Vector3(0, 0, 0));
        Assert.Equal((0f, true, false), (AudioListener.volume, sound.soundOffBtn.activeSelf, sound.soundOnBtn.activeSelf));
        Touch(TouchPhase.Began, new Vector3(3, 0, 0));
        Assert.Equal((1f, false, true), (AudioListener.volume, sound.soundOffBtn.activeSelf, sound.soundOnBtn.activeSelf));
        Touch(TouchPhase.Began, new Vector3(6, 0, 0));
        Assert.Contains("SendMessage Missing has no receiver!", log.ToString());
        Assert.Contains("click", Playing());
    }
}
