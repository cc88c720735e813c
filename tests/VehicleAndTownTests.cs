/*
 * Runs the school-run and town scenarios. Level sets up quest objectives, Child places
 * NavMeshAgent children with colliders, Play.Enter fires trigger contacts, and Host.Run advances
 * time. Each test then checks bus movement, agent destinations, objective text and the quest's
 * tasksDone count. The population tests use NpcPrefab to check that PopulationManager splits its
 * count by frequency over distinct spawn points, and that a family NPC wanders within its limits
 * and can be disabled and re-enabled.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

/// <summary>The school bus, the bus stop, the drive to school and the town.</summary>
public class VehicleAndTownTests
{
    /// <summary>
    /// Puts a child at (x, 0, 0) with a collider so triggers see it, returns its agent and hands
    /// the object back through the out parameter.
    /// </summary>
    static NavMeshAgent Child(string name, float x, out GameObject child)
    {
        child = Play.At(name, x, 0f);
        child.AddComponent<BoxCollider>();
        return child.AddComponent<NavMeshAgent>();
    }

    [Fact]
    public void PlayerStartsTheSchoolBusAndTheGirlHeadsForTheLevelEnd()
    {
        Level level = new Level("Catch the bus");
        SoundManagerNew sound = Play.SoundManager();
        SchoolBusMove bus = new GameObject("SchoolBus").AddComponent<SchoolBusMove>();
        GameObject traffic = new GameObject("TrafficCarsContainer");
        GameObject end = Play.At("LevelEndTrigger", 0f, 50f);
        GameObject trigger = new GameObject("BusStart");
        trigger.AddComponent<BusStartTrigger>();
        NPCFollow girl = Child("Girl", 3f, out GameObject girlObject).gameObject.AddComponent<NPCFollow>();
        girl.npcAgent = girlObject.GetComponent<NavMeshAgent>();
        NPCFollow boy = Child("Boy", 4f, out GameObject boyObject).gameObject.AddComponent<NPCFollow>();
        boy.npcAgent = boyObject.GetComponent<NavMeshAgent>();

        // The player's entry starts the bus, hides the traffic container and plays busEngine.
        Play.Enter(trigger, level.player);
        Assert.True(bus.BusMove);
        Assert.False(traffic.activeSelf);
        Assert.Equal("busEngine", Play.Source(sound, "sfxAudioSource").lastOneShot.name);
        Host.Run(1f);
        // After one second the bus is at z 10, so it moves 10 units along z in that time from the
        // origin.
        Assert.Equal(10f, bus.transform.position.z, 2);

        // Only the girl reacts: her BusCheck turns on and her destination becomes
        // LevelEndTrigger's z of 50, while the boy's stays off.
        Play.Enter(trigger, boyObject);
        Play.Enter(trigger, girlObject);
        Assert.False(boy.BusCheck);
        Assert.True(girl.BusCheck);
        Assert.Equal(end.transform.position.z, girl.npcAgent.destination.z);
    }

    [Fact]
    public void BusLeavesTheStopWhenTwoChildrenReachIt()
    {
        Level level = new Level("Take the children to the bus stop", "Go home");
        // The player is marked busy here, and leaving the stop is expected to clear it.
        level.player.GetComponent<PlayerController>().isBusy = true;
        SchoolBusMove bus = new GameObject("SchoolBus").AddComponent<SchoolBusMove>();
        GameObject stop = new GameObject("BusStop");
        stop.AddComponent<BoxCollider>();
        stop.AddComponent<BusStopTask>();
        GameObject[] kids = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            NavMeshAgent agent = Child("Kid" + i, 5f + i, out kids[i]);
            kids[i].AddComponent<NPCFollow>().npcAgent = agent;
        }
        Host.Run(0.5f);
        // The following kids have moved toward smaller x from their start at x 5.
        Assert.True(kids[0].transform.position.x < 5f);

        // The same kid entering twice is counted once, so Kids stays 1 and the bus waits.
        Play.Enter(kids[0], stop);
        Play.Enter(kids[0], stop);
        Host.Run(1.1f);
        Assert.Equal(1, stop.GetComponent<BusStopTask>().Kids);
        Assert.False(bus.BusMove);
        // The second kid brings the count to two, which starts the bus and frees the player. Three
        // seconds later the objective moves on and one task is done.
        Play.Enter(kids[1], stop);
        Host.Run(1.1f);
        Assert.True(bus.BusMove);
        Assert.False(level.PlayerBusy);
        Host.Run(3f);
        Assert.Equal("Go home", level.objectiveText.text);
        Assert.Equal(1, level.quest.tasksDone);
    }

    [Fact]
    public void ChildrenAreDrivenToSchool()
    {
        Level level = new Level("Get in the car", "Drive to school");
        // The car starts hidden and is tagged Player, so the school trigger reacts to it when
        // driven.
        GameObject car = Level.Hidden("PlayerCar");
        car.tag = "Player";
        car.AddComponent<BoxCollider>();
        level.references.playerCar = car;
        level.references.hud.AddComponent<MenuItemInteraction>();
        DriveToSchool drive = new GameObject("DriveToSchool").AddComponent<DriveToSchool>();
        Child("Boy", 3f, out drive.boy).gameObject.AddComponent<NPCTarget>();
        Child("Girl", 4f, out drive.girl).gameObject.AddComponent<NPCTarget>();
        drive.carTarget = Play.At("CarTarget", 0f, 5f).transform;
        drive.carPosesParent = Level.Hidden("CarPoses");
        drive.boySchoolPosition = Play.At("BoySchool", 90f, 100f).transform;
        drive.girlSchoolPosition = Play.At("GirlSchool", 91f, 100f).transform;
        drive.schoolTarget = Play.At("School", 90f, 120f).transform;
        drive.arrowTarget = Play.At("ArrowTarget", 100f, 0f).transform;
        drive.arrow = Level.Hidden("Arrow").transform;
        GameObject school = new GameObject("SchoolTrigger");
        school.AddComponent<CarTrigger>();
        Host.Frame();
        // On the first frame the boy heads for carTarget at z 5.
        Assert.Equal(5f, drive.boy.GetComponent<NavMeshAgent>().destination.z);

        // The walking player entering the school trigger leaves it active. Only arrival by car
        // completes it.
        Play.Enter(school, level.player);
        Assert.True(school.activeSelf);
        // The CarEnter button swaps the player and children for the car, parents the pose holder
        // to the car, shows the arrow and moves to the next objective.
        level.references.hud.GetComponent<MenuItemInteraction>().OnButtonPress("CarEnter");
        Assert.False(level.player.activeSelf || drive.boy.activeSelf || drive.girl.activeSelf);
        Assert.True(car.activeSelf && drive.carPosesParent.activeSelf && drive.arrow.gameObject.activeSelf);
        Assert.Same(car.transform, drive.carPosesParent.transform.parent);
        Assert.Equal("Drive to school", level.objectiveText.text);
        Host.Frame();
        // The arrow turns gradually toward ArrowTarget at (100, 0, 0). After one frame it is part
        // way, between 1 and 80 degrees. After a further second its yaw is 90.
        float firstTurn = drive.arrow.eulerAngles.y;
        Host.Run(1f);
        Assert.InRange(firstTurn, 1f, 80f);
        Assert.Equal(90f, drive.arrow.eulerAngles.y, 1);

        // The car arrives at (90, 0, 95). The player is left at the car's z of 95, the girl is
        // placed at her school position (z 100), and the boy is sent to schoolTarget at z 120.
        car.transform.position = new Vector3(90f, 0f, 95f);
        Play.Enter(school, car);
        Assert.False(car.activeSelf || school.activeSelf || drive.arrow.gameObject.activeSelf);
        Assert.True(level.player.activeSelf && drive.boy.activeSelf);
        Assert.Equal(95f, level.player.transform.position.z);
        Assert.Equal(100f, drive.girl.transform.position.z);
        Assert.Equal(120f, drive.boy.GetComponent<NavMeshAgent>().destination.z);
        Assert.Equal(1, level.quest.tasksDone);
    }

    static GameObject NpcPrefab(string name, bool isFamily)
    {
        // Builds a prefab NPC whose wander limits are 0 to 5 on x and z, with a child named Flag
        // that marks its destination.
        GameObject npc = Host.Prefab(new GameObject(name));
        npc.AddComponent<Animator>();
        npc.AddComponent<NavMeshAgent>();
        NPCPopulation population = npc.AddComponent<NPCPopulation>();
        population.isFamily = isFamily;
        population.xLimmits = new Vector2(0f, 5f);
        population.zLimmits = new Vector2(0f, 5f);
        Play.Set(population, "moveRadious", 10f);
        Level.Child("Flag", npc);
        return npc;
    }

    /// <summary>
    /// Ten NPCs split by frequency. For 30/70 that is 3 and 7. For three equal weights each type
    /// gets 3 and the remaining one goes to the first type, giving 4, 3, 3.
    /// </summary>
    [Theory]
    [InlineData(new[] { 30, 70 }, new[] { 3, 7 })]
    [InlineData(new[] { 1, 1, 1 }, new[] { 4, 3, 3 })]
    public void TownIsPopulatedByTheFrequenciesAtDistinctPoints(int[] frequencies, int[] counts)
    {
        new Level();
        GameObject town = Level.Hidden("Population");
        PopulationManager manager = town.AddComponent<PopulationManager>();
        Play.Set(manager, "populationCount", 10);
        manager.populationObject = frequencies.Select((f, i) => new PopulationObject { NPC = NpcPrefab("Type" + i + "-", false), Frequency = f }).ToArray();
        manager.spawner = Level.Child("Spawner", town).AddComponent<PopulationSpawner>();
        for (int i = 0; i < 10; i++) manager.spawner.targetPositions.Add(Level.Child("Point" + i, town, new Vector3(i, 0f, 0f)).transform);
        town.SetActive(true);
        Host.Frame();

        Transform[] npcs = Object.FindObjectsOfType<NPCPopulation>().Select(n => n.transform).ToArray();
        Assert.Equal(counts, frequencies.Select((f, i) => npcs.Count(n => n.name.StartsWith("Type" + i + "-"))));
        // Spawn point i sits at x = i, so ten distinct x values mean no point was used twice.
        Assert.Equal(10, npcs.Select(n => n.position.x).Distinct().Count());
    }

    [Fact]
    public void FamilyNpcWandersWithinTheLimitsUntilDisabled()
    {
        new Level();
        // The instance starts at (10, 0, 10), outside its limits.
        GameObject npc = Object.Instantiate(NpcPrefab("Neighbour", true), new Vector3(10f, 0f, 10f), Quaternion.identity);
        NPCPopulation population = npc.GetComponent<NPCPopulation>();
        NavMeshAgent agent = npc.GetComponent<NavMeshAgent>();
        Host.Frame();
        // The clone's name carries a suffix after "(Clone)", and on the first frame its flag,
        // named with the same suffix, has been detached from the NPC.
        string number = npc.name.Substring("Neighbour(Clone)".Length);
        GameObject flag = GameObject.Find("Flag" + number);
        Assert.Null(flag.transform.parent);

        // By 3.1 s the agent has a path inside the limits and the flag sits at the destination's
        // x.
        Host.Run(3.1f);
        Assert.True(agent.hasPath);
        Assert.InRange(agent.destination.x, 0f, 5f);
        Assert.InRange(agent.destination.z, 0f, 5f);
        Assert.Equal(agent.destination.x, flag.transform.position.x);
        Host.Run(0.2f);
        // The Animator's Speed is the agent's speed, capped at 1.
        Assert.Equal(System.Math.Min(1f, agent.velocity.magnitude), npc.GetComponent<Animator>().GetFloat("Speed"), 3);

        // A collision with the player turns the NPC to a yaw of 90 degrees.
        npc.SendMessage("OnCollisionEnter", new Collision(GameObject.FindWithTag("Player")));
        Assert.Equal(90f, npc.transform.eulerAngles.y, 2);

        // Disabling turns off both the agent and the Animator, and the NPC stays put for 30
        // seconds.
        population.DisableNPC();
        Assert.False(agent.enabled || npc.GetComponent<Animator>().enabled);
        Vector3 stoppedAt = npc.transform.position;
        Host.Run(30f);
        Assert.Equal(stoppedAt.x, npc.transform.position.x);
        // Limits changed while disabled apply after EnableNPC, and the next destination falls in x
        // 20 to 30.
        population.xLimmits = new Vector2(20f, 30f);
        population.EnableNPC();
        Host.Run(3.1f);
        Assert.True(agent.enabled && !agent.isStopped && agent.hasPath);
        Assert.InRange(agent.destination.x, 20f, 30f);
    }

    [Fact]
    public void FamilyIsPlacedAtOneOfThePlaces()
    {
        new Level();
        PlacementOfFamily placement = new GameObject("Placement").AddComponent<PlacementOfFamily>();
        for (int i = 0; i < 4; i++) Level.Child("Place" + i, placement.gameObject, new Vector3(i, 0f, 0f));
        // Places is given only a length of 2. Every result lies between x 0 and 1, so SetPosition
        // picks among the first two child places, as many as Places holds.
        placement.Places = new Transform[2];
        for (int i = 0; i < 20; i++) Assert.InRange(placement.SetPosition().x, 0f, 1f);
    }
}
