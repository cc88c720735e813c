/*
 * Builds each household task in code and drives it as a player would. A Level supplies the player,
 * quest counter, dialog, objective text and buttons. Play creates dropped items and delivers
 * triggers, and Host runs frames and simulated seconds. Each test places the objects a task
 * expects, then moves the player, drops items or calls the task's use method. It then checks
 * dialog, busy state, objective text and tasksDone. Waits are often split just short of and just
 * past a step, so the tests pin down when each step happens. Tests also set the static
 * Constants.selectedLevel and UserPrefs.isSound, which later tests see.
 */
using UnityEngine;
using Xunit;

/// <summary>The household tasks.</summary>
public class HouseholdTaskTests
{
    /// <summary>
    /// The tests read the four strings as objective texts shown in turn: "Second" after one
    /// finished task, "Third" after two.
    /// </summary>
    static Level NewLevel() { return new Level("First", "Second", "Third", "Fourth"); }

    /// <summary>
    /// Checks the usual end of a task: the objective has moved to the second text and the quest
    /// counter equals tasks, which is one unless a test finishes several.
    /// </summary>
    static void AssertDone(Level level, int tasks = 1)
    {
        Assert.Equal("Second", level.objectiveText.text);
        Assert.Equal(tasks, level.quest.tasksDone);
    }

    [Fact]
    public void GroceryListIsAskedOfManBoyAndGirlInTurn()
    {
        Level level = NewLevel();
        // Setting the player busy up front lets the final assertion show that finishing the task
        // clears the flag, not merely that it was never set.
        level.player.GetComponent<PlayerController>().isBusy = true;
        AskForGroceryTask task = new GameObject("Grocery").AddComponent<AskForGroceryTask>();
        task.HitDist = 1f;
        task.Man = Play.At("Man", 10f, 0f);
        task.boy = Play.At("Boy", 20f, 0f);
        task.girl = Play.At("Girl", 30f, 0f);
        string[] lines = { "Bring steak, but do take care of budget...", "I want Nutella... <3", "Please bring chocolates and candies... :P" };
        for (int i = 0; i < 3; i++)
        {
            Assert.Equal(0, level.quest.tasksDone);
            // Puts the player 0.5 units in z from each speaker in turn, inside the HitDist of 1.
            // For i = 1 the player stands at (20, 0, 0.5) beside the boy at (20, 0, 0), while the
            // man and the girl are 10 units away.
            level.player.transform.position = new Vector3(10f * (i + 1), 0f, 0.5f);
            // A tenth of a second lets the task notice the player; the line then clears within two
            // more seconds, and nothing counts until all three have spoken.
            Host.Run(0.1f);
            Assert.Equal(lines[i], level.Dialog);
            Host.Run(2f);
            Assert.Null(level.Dialog);
        }
        // The grocery task counts only after the third speaker, and it counts exactly once.
        AssertDone(level);
        Assert.False(level.PlayerBusy);
    }

    [Fact]
    public void ShopDoorCountsEachPassOnceAndEndsOnlyWhenShoppingIsDone()
    {
        Level level = NewLevel();
        GameObject door = new GameObject("Door");
        BoxCollider collider = door.AddComponent<BoxCollider>();
        DoorwayScript doorway = door.AddComponent<DoorwayScript>();
        Host.Frame();
        // Two passes back to back count once, so doorHit stays at 1.
        Play.Enter(door, level.player);
        Play.Enter(door, level.player);
        Assert.Equal(1, doorway.doorHit);
        // After a wait of 30.1 seconds a pass counts again and takes doorHit to 2.
        Host.Run(30.1f);
        Play.Enter(door, level.player);
        Assert.Equal(2, doorway.doorHit);

        // With shoppingDone still false, a further pass only shows the hint, which is gone within
        // 2.1 seconds.
        Play.Enter(door, level.player);
        Assert.StartsWith("You have either not bought all items", level.Dialog);
        Host.Run(2.1f);
        Assert.Null(level.Dialog);

        // Once shopping is done, entering ends the task. The player is held busy and the door's
        // collider goes off so no further pass fires; about two seconds later the task counts and
        // the player is free.
        doorway.shoppingDone = true;
        Play.Enter(door, level.player);
        Assert.True(level.PlayerBusy);
        Assert.False(collider.enabled);
        Host.Run(2.1f);
        Assert.Equal(1, level.quest.tasksDone);
        Assert.False(level.PlayerBusy);
    }

    [Fact]
    public void BarbecueHintsWithoutMeatThenCooksOnce()
    {
        BarbecueLevel level = new BarbecueLevel();
        // Sound is on, so the grill's AudioSource is expected to play while cooking.
        UserPrefs.isSound = true;
        Host.Frame();
        // Using the grill with no meat gives only a hint that clears within 3.1 seconds, and the
        // smoke stays off.
        level.bbq.BBQ();
        Assert.Equal("place meat on bbq grill", level.Dialog);
        Host.Run(3.1f);
        Assert.Null(level.Dialog);
        Assert.False(level.bbq.smoke.activeSelf);

        // Dropping the meat arms the grill: HaveMeat, its trigger tc and the use button all come
        // on, and the meat sits at the drop position's x.
        level.meatDrop.Drop();
        Assert.True(level.bbq.HaveMeat && level.bbq.tc.enabled && level.useButton.activeSelf);
        Assert.Equal(level.meatDrop.DropPosition.position.x, level.meat.transform.position.x);
        // Cooking with meat turns on smoke, sound and the cooking animation, and holds a busy
        // player at finalposition's z.
        level.bbq.BBQ();
        Assert.True(level.bbq.smoke.activeSelf);
        Assert.True(level.bbq.GetComponent<AudioSource>().isPlaying);
        Assert.True(level.PlayerBusy);
        Assert.True(level.player.GetComponent<Animator>().GetBool("cooking"));
        Assert.Equal(level.bbq.finalposition.position.z, level.player.transform.position.z);
        // The two counts come apart in time. By 2.9 seconds one task is done; by 3.1 the second
        // counts, the objective becomes the serving text, and the level-complete panel shows.
        Host.Run(2.9f);
        Assert.Equal(1, level.quest.tasksDone);
        Host.Run(0.2f);
        Assert.Equal("Serve the barbecue", level.objectiveText.text);
        Assert.Equal(2, level.quest.tasksDone);
        Assert.True(level.levelComplete.activeSelf);
        Assert.False(level.PlayerBusy);

        // Cooking again after the level is complete adds no task, so the count stays at 2.
        level.bbq.BBQ();
        Host.Run(3.1f);
        Assert.Equal(2, level.quest.tasksDone);
    }

    [Fact]
    public void MeatDropsOnTheGrillCountOnlyAfterThePlate()
    {
        Level level = NewLevel();
        GameObject grill = new GameObject("Grill");
        // FindPetFood serves as the plate target on the grill, with its trigger off until a plate
        // arrives.
        FindPetFood plateSpot = grill.AddComponent<FindPetFood>();
        plateSpot.tc = grill.AddComponent<BoxCollider>();
        plateSpot.tc.enabled = false;
        GameObject meat = Host.Prefab(new GameObject("Steak"));
        DropMeat[] spots = new DropMeat[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject spot = Level.Child("MeatSpot" + i, grill);
            spot.AddComponent<BoxCollider>();
            spots[i] = spot.AddComponent<DropMeat>();
            spots[i].meat = meat;
        }
        // Links the spots in a ring, each pointing at the other two: spot 0 gets 1 and 2, spot 1
        // gets 2 and 0, and spot 2 gets 0 and 1.
        for (int i = 0; i < 3; i++)
        {
            spots[i].drop1 = spots[(i + 1) % 3];
            spots[i].drop2 = spots[(i + 2) % 3];
        }

        // Before the plate is down, a meat drop is refused and dropped stays false.
        spots[0].MeatDrop();
        Assert.False(spots[0].dropped);
        // The plate dropped on the grill's PlateSpot arms plateSpot, but nothing counts yet.
        GameObject plate = Play.Drop("PlateBBQ", Level.Child("PlateSpot", grill).transform);
        Assert.True(plateSpot.HaveMeat && plateSpot.tc.enabled && level.useButton.activeSelf);
        Assert.Equal(0, level.quest.tasksDone);

        // Each meat drop keeps the player busy and leaves one child under its spot. Only after the
        // third drop is the plate hidden and the task counted, once.
        foreach (DropMeat spot in spots)
        {
            spot.MeatDrop();
            Assert.True(level.PlayerBusy);
            Assert.Equal(1, spot.transform.childCount);
            Host.Run(3.1f);
        }
        Assert.False(plate.activeSelf);
        AssertDone(level);
        Assert.False(level.PlayerBusy);
    }

    /// <summary>
    /// Builds the stove both cooking tests share: the drop collider is live, the cook trigger
    /// starts off, and fire and smoke start hidden.
    /// </summary>
    static CookingTask Stove()
    {
        GameObject stove = new GameObject("Stove");
        stove.AddComponent<AudioSource>();
        CookingTask cooking = stove.AddComponent<CookingTask>();
        cooking.Drop = stove.AddComponent<BoxCollider>();
        cooking.Cook = Level.Child("CookTrigger", stove).AddComponent<BoxCollider>();
        cooking.Cook.enabled = false;
        cooking.fire = Level.Hidden("Fire");
        cooking.Smoke = Level.Hidden("Smoke");
        cooking.finalposition = Level.Child("CookPosition", stove).transform;
        return cooking;
    }

    [Fact]
    public void CookingNeedsThePanThenFiresSmokesAndEnds()
    {
        Level level = NewLevel();
        // Sound is off, so the stove's AudioSource is expected to stay silent.
        UserPrefs.isSound = false;
        Constants.selectedLevel = 3;
        CookingTask cooking = Stove();
        // Using the stove with no pan does nothing, and the player is not made busy.
        cooking.UseCookingStove();
        Assert.False(level.PlayerBusy);

        // Dropping the pan swaps the triggers: Cook comes on and Drop goes off.
        Play.Drop("Pan", Level.Child("PanSpot", cooking.gameObject).transform);
        Assert.True(cooking.placePan && cooking.Cook.enabled && !cooking.Drop.enabled);
        cooking.UseCookingStove();
        Assert.True(level.PlayerBusy);
        Assert.False(cooking.GetComponent<AudioSource>().isPlaying);
        // Traced from the waits: the fire is on by 1.1 seconds, the smoke by 2.1, and the task
        // counts between 4.9 and 5.1 seconds after use.
        Host.Run(1.1f);
        Assert.True(cooking.fire.activeSelf && !cooking.Smoke.activeSelf);
        Host.Run(1f);
        Assert.True(cooking.Smoke.activeSelf);
        Host.Run(2.8f);
        Assert.Equal(0, level.quest.tasksDone);
        Host.Run(0.2f);
        AssertDone(level);
        Assert.False(level.PlayerBusy);
    }

    [Fact]
    public void CookingOnLevel18GoesOnToTheBreakfast()
    {
        Level level = NewLevel();
        Constants.selectedLevel = 18;
        CookingTask cooking = Stove();
        PlaceBreakfastOnTable table = new GameObject("Table").AddComponent<PlaceBreakfastOnTable>();
        table.breakfast = Level.Hidden("Breakfast");
        // Calls PanPlaced directly instead of dropping a pan, then uses the stove as usual.
        cooking.PanPlaced();
        cooking.UseCookingStove();
        Host.Run(5.1f);
        // The level is reset before the assertions, so a failing assertion cannot leave 18 set in
        // the static field for later tests.
        Constants.selectedLevel = 0;
        // On level 18, finished cooking also shows the table's breakfast.
        Assert.True(table.breakfast.activeSelf);
        AssertDone(level);
        Assert.False(level.PlayerBusy);
    }

    [Fact]
    public void CarWashHintsWithEmptyHandsThenCleansWithTheSponge()
    {
        Level level = NewLevel();
        GameObject car = new GameObject("Car");
        car.AddComponent<MeshRenderer>();
        CleanCarTask wash = new GameObject("CarWash").AddComponent<CleanCarTask>();
        wash.Car = car;
        wash.CleanMaterial = new Material();
        wash.finalposition = Play.At("WashPosition", 2f, 2f).transform;
        // With nothing in hand the car wash only hints, and the hint clears within 3.1 seconds.
        wash.CleanCar();
        Assert.Equal("Use Sponge to clean", level.Dialog);
        Host.Run(3.1f);
        Assert.Null(level.Dialog);

        GameObject sponge = Level.Child("Sponge", level.player);
        GameObject foam = Level.Child("Foam", sponge);
        foam.SetActive(false);
        // With the sponge in hand, the next use starts cleaning: the foam comes on and the player
        // is busy.
        level.player.GetComponent<InteractionManager>().ToPickUp = sponge;
        wash.CleanCar();
        Assert.True(foam.activeSelf && level.PlayerBusy);
        // The car still has no material at 5.9 seconds and gets CleanMaterial by 6.1, when the
        // foam goes off and the task counts.
        Host.Run(5.9f);
        Assert.Null(car.GetComponent<MeshRenderer>().material);
        Host.Run(0.2f);
        Assert.Same(wash.CleanMaterial, car.GetComponent<MeshRenderer>().material);
        Assert.False(foam.activeSelf);
        AssertDone(level);
    }

    /// <summary>
    /// A patch with a trigger and a CleanTask that is exactly one of grass or dirt.
    /// </summary>
    static GameObject Patch(string name, bool grass)
    {
        GameObject patch = new GameObject(name);
        patch.AddComponent<BoxCollider>();
        CleanTask clean = patch.AddComponent<CleanTask>();
        clean.grass = grass;
        clean.dirt = !grass;
        return patch;
    }

    [Fact]
    public void MowerCutsGrassAndVacuumCleansDirtUntilEveryPatchIsGone()
    {
        Level level = NewLevel();
        new GameObject("Lawn").AddComponent<LawnTask>();
        GameObject grass = Patch("GrassPatch", true);
        GameObject dirt = Patch("DirtPatch", false);
        GameObject mower = new GameObject("LawnMower");
        mower.AddComponent<BoxCollider>();
        LawnMowerTask mowing = mower.AddComponent<LawnMowerTask>();
        mowing.leaves = Level.Hidden("Leaves");
        Host.Frame();

        // The mower's collider enters the grass patch: the leaves show and the player is busy. By
        // 0.6 seconds a grasscut copy exists and the patch is destroyed, so it compares false.
        Play.Enter(grass, mower);
        Assert.True(mowing.leaves.activeSelf && level.PlayerBusy);
        Host.Run(0.6f);
        Assert.False(mowing.leaves.activeSelf);
        Assert.NotNull(GameObject.Find("grasscut(Clone)"));
        Assert.False(grass);
        // One patch is gone but the dirt remains, so the lawn task has not counted.
        Assert.Equal(0, level.quest.tasksDone);

        // With empty hands the dirt patch only shows a hint, which clears when the player leaves
        // it.
        Play.Enter(dirt, level.player);
        Assert.Equal("clean this dirt patch", level.Dialog);
        Play.Exit(dirt, level.player);
        Assert.Null(level.Dialog);

        GameObject vacuum = Level.Child("vacuum", level.player);
        GameObject air = Level.Child("Air", vacuum);
        // With the vacuum in hand, entering the dirt starts cleaning. Air is off by 1.1 seconds,
        // and by 1.7 the patch is gone; only then, with every patch gone, does the task count.
        level.player.GetComponent<InteractionManager>().ToPickUp = vacuum;
        Play.Enter(dirt, level.player);
        Assert.True(level.PlayerBusy);
        Host.Run(1.1f);
        Assert.False(air.activeSelf);
        Host.Run(0.6f);
        Assert.False(dirt);
        AssertDone(level);
        Assert.False(level.PlayerBusy);
    }

    [Fact]
    public void DogIsFedFromTheBowlInHand()
    {
        Level level = NewLevel();
        GameObject dog = new GameObject("Dog");
        dog.AddComponent<Animator>();
        DogFoodTask dish = new GameObject("Dish").AddComponent<DogFoodTask>();
        dish.dog = dog;
        GameObject food = Level.Child("Food", dish.gameObject);
        food.SetActive(false);
        GameObject bowl = Level.Child("Bowl", level.player);
        level.player.GetComponent<InteractionManager>().ToPickUp = bowl;

        // Feeding happens with no wait. The dog eats, the food shows, and the bowl leaves the hand
        // unparented and hidden before the task counts.
        dish.PutFood();
        Assert.True(dog.GetComponent<Animator>().GetBool("dogEat") && food.activeSelf);
        Assert.Null(bowl.transform.parent);
        Assert.False(bowl.activeSelf);
        Assert.Null(level.player.GetComponent<InteractionManager>().ToPickUp);
        Assert.Equal(1, level.quest.tasksDone);
    }

    [Fact]
    public void WalkedDogFollowsThePlayerAndRunsWhenThePlayerRuns()
    {
        Level level = NewLevel();
        // The player is at x = 10 with the follow point one unit behind in z, so the dog is
        // expected to end up at z = -1.
        level.player.transform.position = new Vector3(10f, 0f, 0f);
        Level.Child("DogFollowPoint", level.player, new Vector3(0f, 0f, -1f));
        GameObject dog = new GameObject("Dog") { tag = "Interactable" };
        BoxCollider collider = dog.AddComponent<BoxCollider>();
        Animator animator = dog.AddComponent<Animator>();
        UnityEngine.AI.NavMeshAgent agent = dog.AddComponent<UnityEngine.AI.NavMeshAgent>();
        // The agent is stopped and SetBehavior has not been called, so half a second later the dog
        // is still at x = 0.
        agent.isStopped = true;
        DogWalk walk = dog.AddComponent<DogWalk>();
        level.useButton.SetActive(true);
        Host.Run(0.5f);
        Assert.Equal(0f, dog.transform.position.x);

        // Starting the walk takes the dog out of interaction: collider and use button go off, the
        // tag is cleared, and the objective moves on.
        walk.SetBehavior();
        Assert.False(collider.enabled || level.useButton.activeSelf);
        Assert.Equal("Untagged", dog.tag);
        Assert.Equal("Second", level.objectiveText.text);
        Host.Run(0.5f);
        Assert.True(dog.transform.position.x > 0f);
        Assert.True(animator.GetBool("dogWalk") && !animator.GetBool("dogRun"));
        // Walking uses speed 1.5 with dogWalk set; a running player switches the dog to dogRun at
        // 3.5 within a tenth of a second.
        Assert.Equal(1.5f, agent.speed);

        level.player.GetComponent<PlayerController>().isRun = true;
        Host.Run(0.1f);
        Assert.True(animator.GetBool("dogRun") && !animator.GetBool("dogWalk"));
        Assert.Equal(3.5f, agent.speed);
        // Given 5 seconds the dog reaches the follow point at z = -1 to three places, and both
        // animation flags drop once it stops.
        Host.Run(5f);
        Assert.Equal(-1f, dog.transform.position.z, 3);
        Assert.False(animator.GetBool("dogRun") || animator.GetBool("dogWalk"));
    }

    [Fact]
    public void BabyCriesThenIsPickedUpAndSeated()
    {
        Level level = NewLevel();
        // Each clip field holds a clip named after the field, so the name of the last one-shot
        // tells which sound played.
        SoundManagerNew sound = Play.SoundManager();
        GameObject crib = new GameObject("Crib");
        GameObject baby = new GameObject("Baby");
        BabyBehavior behavior = baby.AddComponent<BabyBehavior>();
        DropTask babyDrop = baby.AddComponent<DropTask>();
        babyDrop.enabled = false;
        babyDrop.DropPosition = Level.Child("Seat", crib).transform;
        behavior.endTask = new GameObject("EndTask");
        behavior.endTask.AddComponent<BoxCollider>().enabled = false;
        Host.Frame();
        // One frame is enough for the baby to cry on the sfx source.
        Assert.Equal("babyCrying", Play.Source(sound, "sfxAudioSource").lastOneShot.name);

        // The bottle by the crib settles the baby. The baby becomes a pickup item, its crying
        // behaviour and the bottle's drop turn off, and its own drop and the end trigger turn on.
        GameObject bottle = Play.Drop("Bottle", Level.Child("BottleSpot", crib).transform);
        Assert.Equal("PickupItem", baby.tag);
        Assert.False(behavior.enabled || bottle.GetComponent<DropTask>().enabled);
        Assert.True(babyDrop.enabled && behavior.endTask.GetComponent<BoxCollider>().enabled);
        // The pickup button stays hidden at first. By 1.1 seconds the baby is in the player's
        // hands and the button shows.
        Assert.False(level.pickupButton.activeSelf);
        Host.Run(1.1f);
        Assert.Same(baby, level.player.GetComponent<InteractionManager>().ToPickUp);
        Assert.True(level.pickupButton.activeSelf);

        // Seating the baby sets local x to 0.192 and yaw to 270 degrees, and counts the task.
        babyDrop.Drop();
        Assert.Equal(0.192f, baby.transform.localPosition.x);
        Assert.Equal(270f, baby.transform.eulerAngles.y, 2);
        Assert.Equal(1, level.quest.tasksDone);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void TidyingUpEndsOnceAfterChipsAndBagBookBallInEitherOrder(bool chipsFirst)
    {
        Level level = NewLevel();
        GameObject shelf = new GameObject("Shelf");
        ChipsPlace chips = Level.Child("ChipsSpot", shelf).AddComponent<ChipsPlace>();
        BagBookBallDrop bag = Level.Child("BagSpot", shelf).AddComponent<BagBookBallDrop>();
        chips.bDrop = bag;
        bag.chips = chips;
        Host.Frame();
        string[] first = chipsFirst ? new[] { "Chips1", "Chips2" } : new[] { "Bag", "Book", "Ball" };
        string[] second = chipsFirst ? new[] { "Bag", "Book", "Ball" } : new[] { "Chips1", "Chips2" };
        // In either order, the first group alone counts nothing even after 2.1 seconds, and the
        // second group completes the task exactly once.
        foreach (string item in first) Play.Drop(item, (chipsFirst ? chips.transform : bag.transform));
        Host.Run(2.1f);
        Assert.Equal(0, level.quest.tasksDone);
        foreach (string item in second) Play.Drop(item, (chipsFirst ? bag.transform : chips.transform));
        Host.Run(2.1f);
        AssertDone(level);
    }

    [Fact]
    public void DustbinTakesSixPaperBalls()
    {
        Level level = NewLevel();
        DustbinTask bin = new GameObject("Dustbin").AddComponent<DustbinTask>();
        Host.Frame();
        Transform spot = Level.Child("BinSpot", bin.gameObject).transform;
        // Each of the first five paper balls is destroyed as it drops, so it compares false. Five
        // balls count nothing; the sixth completes the task.
        for (int i = 0; i < 5; i++) Assert.False(Play.Drop("PaperBall", spot));
        Host.Run(3.1f);
        Assert.Equal(0, level.quest.tasksDone);
        Play.Drop("PaperBall", spot);
        Host.Run(3.1f);
        AssertDone(level);
    }

    [Fact]
    public void TwoPlantsAreDropped()
    {
        Level level = NewLevel();
        DropPlantTask garden = new GameObject("Garden").AddComponent<DropPlantTask>();
        Transform spot = Level.Child("PlantSpot", garden.gameObject).transform;
        Play.Drop("Plant1", spot);
        // One plant counts nothing; the second completes the task within 3.2 seconds.
        Host.Run(3.2f);
        Assert.Equal(0, level.quest.tasksDone);
        Play.Drop("Plant2", spot);
        Host.Run(3.2f);
        AssertDone(level);
    }

    [Fact]
    public void DecorationsArePlacedInOrderWithObjectivesAtDeco3AndDeco5()
    {
        Level level = NewLevel();
        DropPlaceTargets targets = new GameObject("Positions").AddComponent<DropPlaceTargets>();
        DropTask[] decos = new DropTask[7];
        for (int i = 1; i <= 6; i++)
        {
            // The targets' children are made in pairs, Glow i then Spot i, so GetChild(2 * (i -
            // 1)) is Glow i: for i = 3 that is index 4.
            Play.Set(targets, "glow" + i, Level.Child("Glow" + i, targets.gameObject));
            GameObject deco = Level.Child("Deco" + i, level.player);
            // Only the first decoration starts droppable, and each drop is expected to enable the
            // next one's collider.
            deco.AddComponent<BoxCollider>().enabled = i == 1;
            decos[i] = deco.AddComponent<DropTask>();
            decos[i].DropPosition = Level.Child("Spot" + i, targets.gameObject).transform;
        }
        Host.Frame();
        // The objective after each drop, indexed from 1, moves on at Deco3 and at Deco5. No task
        // counts until 2.1 seconds after the sixth drop.
        string[] objectives = { null, "First", "First", "Second", "Second", "Third", "Third" };
        for (int i = 1; i <= 6; i++)
        {
            decos[i].Drop();
            Assert.False(targets.transform.GetChild(2 * (i - 1)).gameObject.activeSelf);
            if (i < 6) Assert.True(decos[i + 1].GetComponent<BoxCollider>().enabled);
            Assert.Equal(objectives[i], level.objectiveText.text);
        }
        Assert.True(level.PlayerBusy);
        Assert.Equal(0, level.quest.tasksDone);
        Host.Run(2.1f);
        Assert.Equal(1, level.quest.tasksDone);
        Assert.False(level.PlayerBusy);
    }

    [Fact]
    public void ClothesGoIntoTheWasher()
    {
        Level level = NewLevel();
        WashTask washer = new GameObject("Washer").AddComponent<WashTask>();
        GameObject clothes = Play.Drop("Clothes", Level.Child("Drum", washer.gameObject).transform);
        // The washer takes the clothes and shows the use button, and the clothes are destroyed
        // within 2.1 seconds.
        Assert.True(washer.hasCloths && level.useButton.activeSelf);
        Host.Run(2.1f);
        Assert.False(clothes);
    }

    [Fact]
    public void SocksAreThankedForThenEnd()
    {
        Level level = NewLevel();
        new GameObject("Socks").AddComponent<SocksTask>();
        // SocksTask sits on its own object, yet a sock dropped in an unrelated basket still gets
        // the thanks and counts.
        Play.Drop("Sock", Level.Child("Basket", new GameObject("Room")).transform);
        Assert.Equal("Thanks Honey!", level.Dialog);
        Host.Run(2.1f);
        Assert.Equal(1, level.quest.tasksDone);
    }

    [Fact]
    public void TableIsLaidWithSpoonAndFork()
    {
        Level level = NewLevel();
        GameObject spot = Level.Child("Plate", new GameObject("Table"));
        spot.AddComponent<MakeTableTask>();
        // The spoon alone counts nothing; the fork completes the table.
        Play.Drop("Spoon", spot.transform);
        Host.Run(2.1f);
        Assert.Equal(0, level.quest.tasksDone);
        Play.Drop("Fork", spot.transform);
        Host.Run(2.1f);
        AssertDone(level);
    }

    [Fact]
    public void DessertIsMadeFromThreeFruitsThenServed()
    {
        Level level = NewLevel();
        GameObject kitchen = new GameObject("Kitchen");
        GameObject bowl = Level.Child("Bowl", kitchen);
        bowl.AddComponent<MakeDesertTask>();
        GameObject table = Level.Child("Table", kitchen);
        table.AddComponent<ServeDesert>();
        // Two fruits count nothing; the mango, the third fruit, makes the dessert.
        Play.Drop("Apple", bowl.transform);
        Play.Drop("Banana", bowl.transform);
        Host.Run(2.1f);
        Assert.Equal(0, level.quest.tasksDone);
        Play.Drop("Mango", bowl.transform);
        Host.Run(2.1f);
        AssertDone(level);
        // Serving counts at once, with no wait: a second task and the third objective.
        Play.Drop("Dessert", table.transform);
        Assert.Equal("Third", level.objectiveText.text);
        Assert.Equal(2, level.quest.tasksDone);
    }

    [Fact]
    public void StainIsWashedAway()
    {
        Level level = NewLevel();
        GameObject stain = new GameObject("Stain");
        stain.AddComponent<StainTask>();
        // The stain hides and the task counts the moment the cloth drops, and the cloth is
        // destroyed within 2.1 seconds.
        GameObject cloth = Play.Drop("Cloth", Level.Child("StainSpot", new GameObject("Floor")).transform);
        Assert.False(stain.activeSelf);
        AssertDone(level);
        Host.Run(2.1f);
        Assert.False(cloth);
    }

    [Fact]
    public void PaintingTakesTheGreenBucketThenTheBrush()
    {
        Level level = NewLevel();
        GameObject wall = new GameObject("Wall");
        GameObject bucketSpot = Level.Child("BucketSpot", wall);
        bucketSpot.AddComponent<BoxCollider>();
        GameObject brush = new GameObject("Brush");
        brush.AddComponent<PaintBrushBehavior>();
        DropTask brushDrop = brush.AddComponent<DropTask>();
        brushDrop.enabled = false;
        brushDrop.DropPosition = Level.Child("BrushSpot", wall).transform;

        // The green bucket on its spot turns that spot's collider off and hands the player the
        // brush as the next pickup. Only dropping the brush counts.
        Play.Drop("PaintBucketGreen", bucketSpot.transform);
        Assert.False(bucketSpot.GetComponent<BoxCollider>().enabled);
        Assert.Equal("PickupItem", brush.tag);
        Assert.True(brushDrop.enabled && level.pickupButton.activeSelf);
        Assert.Same(brush, level.player.GetComponent<InteractionManager>().ToPickUp);
        Assert.Equal(0, level.quest.tasksDone);
        brushDrop.Drop();
        AssertDone(level);
    }

    [Fact]
    public void TeddyIsSeatedAndAPlainDropCompletes()
    {
        Level level = NewLevel();
        Transform chair = Level.Child("Chair", new GameObject("Room")).transform;
        // A sitting teddy is placed at local z 0.09499984 and counts at once, and a plain cup
        // dropped on the same chair counts as well.
        GameObject teddy = Play.Drop("TeddySitting", chair);
        Assert.Equal(0.09499984f, teddy.transform.localPosition.z);
        Assert.Equal(1, level.quest.tasksDone);
        Play.Drop("Cup", chair);
        Assert.Equal(2, level.quest.tasksDone);
    }

    [Fact]
    public void AnItemDropsOnlyOnce()
    {
        Level level = NewLevel();
        GameObject cup = Play.Drop("Cup", Level.Child("Shelf", new GameObject("Room")).transform);
        // A second Drop on the same item adds nothing.
        cup.GetComponent<DropTask>().Drop();
        Assert.Equal(1, level.quest.tasksDone);
    }

    [Fact]
    public void SceneWideTasksComeBeforeTheDropSpotsOwn()
    {
        Level level = NewLevel();
        DustbinTask bin = new GameObject("Dustbin").AddComponent<DustbinTask>();
        GameObject chipsSpot = Level.Child("ChipsSpot", new GameObject("Shelf"));
        ChipsPlace chips = chipsSpot.AddComponent<ChipsPlace>();
        chips.bDrop = chipsSpot.AddComponent<BagBookBallDrop>();
        Host.Frame();
        // With a dustbin in the scene, the first chips item is destroyed as it drops, and neither
        // drop sets chips.check.
        Assert.False(Play.Drop("Chips", chipsSpot.transform));
        Play.Drop("Chips", chipsSpot.transform);
        Assert.False(chips.check);
    }
}
