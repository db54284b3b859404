/*
 * Exercises the runner's card actions, the drones and the circuit's rebuild in a scene built by
 * hand. Helpers create the runner, the blast attack with pooled bullets and explosion prefabs, the
 * drones and the obstacle groups, wiring fields and listeners as the gameplay scene does. Each
 * test advances time through Host and moves the player itself where the run would. It fires
 * triggers through Host.Trigger and checks positions, active states and animator triggers. The
 * circuit test builds laps from a level's group sequences and checks that groups, scenery and
 * progress reset on each pass through the tunnel.
 */
using System.Linq;
using System.Threading.Tasks;
using BookLevels;
using GameplayBasics;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CircuitTests : TestWorld
    {
        // A fault inside a lifecycle message or coroutine is logged by the engine, not thrown.
        static void NoErrors() => Assert.DoesNotContain(Debug.Messages, m => m.type == LogType.Error || m.type == LogType.Exception);

        /// <summary>
        /// Compares within a thousandth of a unit, so float drift from many small steps still
        /// passes.
        /// </summary>
        static void Near(Vector3 expected, Vector3 actual) =>
            Assert.True(Vector3.Distance(expected, actual) < 1e-3f, $"expected {expected}, got {actual}");

        /// <summary>
        /// A collider carrying the tag, so trigger handlers that check tags accept it as the player
        /// or as a target.
        /// </summary>
        static GameObject Tagged(string tag, Vector3 pos)
        {
            var go = Make<BoxCollider>(tag).gameObject;
            go.tag = tag;
            go.transform.position = pos;
            return go;
        }

        // The runner with its character, as RunnerCharacterControl.SetCharacter leaves them.
        static RunnerCharacterAnimation Runner()
        {
            // The character sits under the runner, so GetComponentInParent on it finds the runner.
            // BlastAttack is the animator trigger the blast card sets.
            var runner = Make<RunnerCharacterControl>("Runner");
            var anim = Make<RunnerCharacterAnimation>("Character", runner.gameObject);
            anim.Anim = anim.gameObject.AddComponent<Animator>();
            anim.animParam.BlastAttack = "BlastAttack";
            runner.Anim = anim;
            anim.RunnerCtrl = runner;
            runner.character.ObjectPos = anim.transform;
            return anim;
        }

        // The blast attack as the gameplay scene holds it: the bullet prefab pooled by the actuator,
        // the collision events with their explosion prefabs, the shooting animation's event wired to Shoot.
        static BlastAttackActuator Blast(RunnerCharacterControl runner)
        {
            // Bullets last 1 s and fly 50 units a second, and the actuator pools 2 of them. The
            // drone tag used by the tests is in the ObjectivesGame list.
            var prefab = Host.Prefab("Bullet");
            var bullet = prefab.AddComponent<BlastAttackBullet>();
            bullet.ActiveTime = 1f; bullet.Speeds = 50f; bullet.blastAttackSound = prefab.AddComponent<AudioSource>();
            prefab.AddComponent<BoxCollider>();
            var events = Make<BlastAttackCollisionEvents>();
            events.destructiveExplosion = Host.Prefab("BigExplosion");
            events.SmallDestExplosion = Host.Prefab("SmallExplosion");
            events.noExplosion = Host.Prefab("NullExplosion");
            events.audioExp = Make<AudioSource>(); events.audioMiniExp = Make<AudioSource>(); events.audioNullExp = Make<AudioSource>();
            events.ObjectivesGame.TagObject = new[] { "ObjectivesGame/Dianas", "ObjectivesGame/DroneDianas" };
            events.TestDummys.TagObject = new[] { "TestDummy/Red", "TestDummy/Blue" };
            var blast = Make<BlastAttackActuator>();
            blast.playerCtrl = runner; blast.blastAttackObj = prefab; blast.collEvents = events; blast.bulletsAmount = 2;
            blast.targetShooting = Make<Transform>("Muzzle", runner.gameObject);
            blast.targetShooting.position = new Vector3(1, 1, 2);
            // A shot fires only when the runner raises ShootingEvent. A slot tap on its own just
            // sets the animator trigger.
            runner.ShootingEvent.AddListener(blast.Shoot);
            return blast;
        }

        static SlotButtonActuator Slot(UnityEngine.Events.UnityAction action)
        {
            var slot = Make<SlotButtonActuator>();
            slot.InvokerAction.AddListener(action);
            return slot;
        }

        // The run carries the player forward: speed units a second, one frame at a time.
        static void RunPlayer(GameObject player, float seconds, float speed)
        {
            // Steps of 0.02 s, where the small margin keeps float drift from adding a step. For
            // example, 0.6 s at speed 20 gives 30 steps and 12 units.
            for (float t = 0; t < seconds - 1e-4f; t += 0.02f)
            {
                player.transform.position += Vector3.forward * speed * 0.02f;
                Host.Step(0.02f);
            }
        }

        /// <summary>
        /// The drone's collider starts disabled. R7 expects it on once the zone's
        /// TimePhysicalActive has passed.
        /// </summary>
        static DroneObjectiveCtrl ObjectiveDrone(GameObject group, float x)
        {
            var drone = Make<DroneObjectiveCtrl>("DroneObjective", group);
            drone.transform.position = new Vector3(x, 5, 0);
            drone.DroneCollider = Make<CapsuleCollider>("Drone", drone.gameObject);
            drone.DroneCollider.enabled = false;
            (drone.Drone = drone.DroneCollider.gameObject).tag = "ObjectivesGame/DroneDianas";
            drone.DroneAnim = drone.Drone.AddComponent<Animator>(); drone.RemoveDrone = "Remove";
            drone.FlareBig = Make<LensFlare>("FlareBig", drone.gameObject);
            drone.FlareSmall = Make<LensFlare>("FlareSmall", drone.gameObject);
            return drone;
        }

        /// <summary>
        /// The drone sits at its base at z 200 and flies toward the target at z 150 at 20 units a
        /// second. Its body's DroneObstructionDestroy reacts to the Player tag.
        /// </summary>
        static DroneObstructionCtrl ObstructionDrone(GameObject group)
        {
            var drone = Make<DroneObstructionCtrl>("DroneObstruction", group);
            drone.Drone = Make<BoxCollider>("Body", drone.gameObject).gameObject;
            drone.DronePos = drone.Drone.transform;
            drone.DroneAnim = drone.Drone.AddComponent<Animator>();
            drone.DroneDestroy1 = "Destroy1"; drone.DroneDestroy2 = "Destroy2";
            drone.basePos = Make<Transform>("Base", drone.gameObject);
            drone.basePos.position = new Vector3(0, 1, 200);
            drone.targetPos = Make<Transform>("Target", drone.gameObject);
            drone.targetPos.position = new Vector3(0, 1, 150);
            drone.SpeedMove = 20f;
            var hit = drone.Drone.AddComponent<DroneObstructionDestroy>();
            hit.droneObs = drone; hit.PlayerTag = "Player";
            return drone;
        }

        [Fact]
        public void R6_BlastShotFromTheAnimationEventDestroysItsTargetAndCheatingCloudsFollowThePlayer()
        {
            var anim = Runner();
            var runner = anim.GetComponentInParent<RunnerCharacterControl>();
            var blast = Blast(runner);
            int destroyed = 0;
            blast.collEvents.OnDestroyedTarget.AddListener(() => destroyed++);
            var shootSlot = Slot(blast.ShootingAction);

            var cloudPrefab = Host.Prefab("Cloud");
            var cloud = cloudPrefab.AddComponent<CheatingClouds>();
            cloud.ActiveTime = 2f; cloud.Distance = 10f; cloud.pSys = cloudPrefab.AddComponent<ParticleSystem>();
            var curtain = Make<CheatingCurtain>("Curtain");
            curtain.gameObject.SetActive(false);
            var cheating = Make<CheatingActuator>();
            cheating.playerCtrl = runner; cheating.cheatingObj = cloudPrefab; cheating.cheatingCurtain = curtain.gameObject; cheating.CloudsAmount = 1;
            int closed = 0, applied = 0;
            cheating.OnCloseCurtain.AddListener(() => closed++);
            curtain.ApplyCheating.AddListener(() => applied++);
            var cheatSlot = Slot(cheating.ThrowClouds);
            Host.Step(0.02f);
            Assert.Equal(2, blast.Bullets.Count);
            Assert.All(blast.Bullets.Concat(cheating.Clouds), b => Assert.False(b.activeSelf));

            // A null pointer event is enough here. The tap only sets the BlastAttack trigger and
            // fires nothing until the animation event.
            shootSlot.OnPointerDown(null);                          // the card slot's tap
            Assert.True(anim.Anim.IsTriggerSet("BlastAttack"));
            anim.SendMessage("InvokeShootingEvent");     // the shooting clip's animation event
            var shot = blast.Bullets[0];
            Assert.True(shot.activeSelf);
            Near(new Vector3(1, 1, 2), shot.transform.position);
            Host.Run(0.2f, 0.02f);
            // 0.2 s at 50 units a second from z 2 gives z 12.
            Assert.Equal(12f, shot.transform.position.z, 3);       // 50 units a second, forward
            // The drone is placed one unit ahead of the bullet.
            var drone = Tagged("ObjectivesGame/DroneDianas", new Vector3(0, 3, 13));
            Host.Trigger("OnTriggerEnter", shot, drone);
            Assert.Equal(1, destroyed);
            Assert.False(drone.activeSelf);
            Assert.False(shot.activeSelf);
            var explosion = GameObject.Find("BigExplosion(Clone)");
            // The explosion takes the bullet's x and y with the drone's z, giving (1, 1, 13).
            Near(new Vector3(1, 1, 13), explosion.transform.position);
            Assert.Single(blast.collEvents.audioExp.Played);

            cheatSlot.OnPointerDown(null);
            var cloudObj = cheating.Clouds[0];
            Assert.True(cloudObj.activeSelf && curtain.gameObject.activeSelf);
            runner.transform.position = new Vector3(-2, 0, 40);    // the run carries the player on
            Host.Run(0.4f, 0.02f);
            // The cloud keeps 10 units ahead of the player on the player's x: z 40 + 10 = 50.
            Near(new Vector3(-2, 0, 50), cloudObj.transform.position);
            Assert.Equal((1, 1), (closed, applied));
            Host.Run(0.5f, 0.02f);
            Assert.False(curtain.gameObject.activeSelf);
            Host.Run(1.2f, 0.02f);
            Assert.False(cloudObj.activeSelf);                     // gone after its ActiveTime
            NoErrors();
        }

        [Fact]
        public void R7_ObjectiveDronesTrackThePlayerUntilShotOrDodgedAndObstructionDronesFlyAtHim()
        {
            var blast = Blast(Runner().GetComponentInParent<RunnerCharacterControl>());
            var player = Tagged("Player", new Vector3(0, 0, 100));
            var group = new GameObject("Group");                    // an obstacle group of the circuit
            group.SetActive(false);
            var zone = Make<DroneObjectiveActivator>("ObjectiveZone", group);
            zone.gameObject.AddComponent<BoxCollider>();
            // The zone shows its drones on entry. With TimePhysicalActive at 0.5 s, their
            // colliders are on by the 0.6 s check.
            zone.PlayerTag = "Player"; zone.InitialTime = 1f; zone.TimePhysicalActive = 0.5f; zone.TimeActivation = 10f; zone.ExitTime = 1f;
            zone.Drones = new[] { ObjectiveDrone(group, 2f), ObjectiveDrone(group, -2f) };
            var obsZone = Make<DroneObstructionActivator>("ObstructionZone", group);
            obsZone.gameObject.AddComponent<BoxCollider>();
            obsZone.PlayerTag = "Player";
            var obstruction = ObstructionDrone(group);
            obsZone.DronesObj = new[] { obstruction };
            group.SetActive(true);
            Host.Step(0.02f);
            Assert.All(zone.Drones, d => Assert.False(d.gameObject.activeSelf));
            Assert.False(obstruction.gameObject.activeSelf);

            Host.Trigger("OnTriggerEnter", zone.gameObject, player);
            // The first drone will be shot down, and the second only dodged.
            var (shotDown, dodged) = (zone.Drones[0], zone.Drones[1]);
            Assert.All(zone.Drones, d => Assert.True(d.gameObject.activeSelf && d.FlareSmall.enabled && !d.DroneCollider.enabled));
            RunPlayer(player, 0.6f, 20f);
            // 0.6 s at 20 units a second moves the player from z 100 to 112. The drone keeps its x
            // of 2 and comes down to the player's height.
            Near(new Vector3(2, 0, 112), shotDown.transform.position);   // alongside the player
            Assert.True(shotDown.DroneCollider.enabled);
            RunPlayer(player, 0.6f, 20f);
            Assert.True(dodged.FlareBig.enabled && !dodged.FlareSmall.enabled);

            // Firing through ShootingEvent takes the same path as the animation event.
            blast.playerCtrl.ShootingEvent.Invoke();
            Host.Trigger("OnTriggerEnter", blast.Bullets[0], shotDown.Drone);
            Host.Step(0.02f);
            Assert.False(shotDown.gameObject.activeSelf);
            // A shot drone is switched off without its Remove trigger, unlike a dodged one.
            Assert.False(shotDown.DroneAnim.IsTriggerSet("Remove"));
            Assert.True(dodged.gameObject.activeSelf);
            RunPlayer(player, 1f, 20f);                               // 40 units on, the drone gives up
            Assert.True(dodged.DroneAnim.IsTriggerSet("Remove"));
            Assert.False(dodged.DroneCollider.enabled);
            RunPlayer(player, 1f, 20f);
            Assert.False(dodged.gameObject.activeSelf);

            Host.Trigger("OnTriggerEnter", obsZone.gameObject, player);
            // On entry the obstruction drone starts at its base, z 200.
            Near(new Vector3(0, 1, 200), obstruction.DronePos.position);
            Host.Run(1f, 0.02f);                                     // half a second still, then 20 units a second
            // 0.5 s of flight at 20 units a second is 10 units, from 200 to 190.
            Assert.Equal(190f, obstruction.DronePos.position.z, 3);
            Host.Trigger("OnTriggerEnter", obstruction.Drone, player);
            Assert.True(obstruction.DroneAnim.IsTriggerSet("Destroy1") || obstruction.DroneAnim.IsTriggerSet("Destroy2"));
            Host.Run(0.5f, 0.02f);
            Assert.Equal(190f, obstruction.DronePos.position.z, 3);     // stopped where it was hit
            Host.Run(0.5f, 0.02f);
            Assert.False(obstruction.gameObject.activeSelf);
            Host.Trigger("OnTriggerEnter", obsZone.gameObject, player);   // at a hundred frames a second it flies as fast
            Host.Run(1f, 0.01f);
            Assert.InRange(obstruction.DronePos.position.z, 189.5f, 190.5f);   // within one step

            NoErrors();
        }

        // An obstacle group prefab with a coin; the intermediate one also holds a breakable wall, an
        // explosive dummy, a bar jump, barbed wire, a thorny barrel and a detector lowering the bar.
        static GameObject Group(string name, bool obstacles = false)
        {
            var g = Host.Prefab(name);
            var group = g.AddComponent<GroupObstacles>();
            group.Coins = new[] { Make<BoxCollider>("Coin", g).gameObject };
            // Plain groups stop here with only their coin.
            if (!obstacles) return g;
            var wall = Make<ObstacleStatusRestorer>("Wall", g);
            // R8 expects the plank knocked down in one lap to be active again after the group is
            // reused.
            wall.ActiveObjects = true;
            wall.obstacleObjects = new[] { new GameObject("Plank") };
            wall.obstacleObjects[0].transform.SetParent(wall.transform);
            Make<ExplosiveDummy>("Dummy", g).DynamitedObject = Make<ParticleSystem>("Dynamite", g).gameObject;
            var bar = Make<BarJumpStatesCtrl>("BarJump", g);
            bar.BarJumpCollider = bar.gameObject.AddComponent<BoxCollider>();
            bar.BarJumpAnim = bar.gameObject.AddComponent<Animator>();
            bar.AnimStateOpen = "Open"; bar.AnimQuit = "Quit"; bar.AnimReActive = "ReActive"; bar.AnimQuitAll = "QuitAll";
            // One time of 0.5 s. After it the bar's Quit flag is set, which R8 checks at 0.6 s.
            bar.Tiempos = new[] { 0.5f };
            var wire = Make<BarbedWireObs>("Wire", g);
            wire.barbedPos = wire.transform; wire.updateLatency = 0.1f;
            var barrel = Make<ThornyBarrelSpin>("Barrel", g);
            barrel.Barrel = barrel.transform; barrel.LatneciaTiempo = 0.1f; barrel.RotationInTime = 90f;
            var detector = Make<CharacterDetectorTrigger>("Detector", g);
            detector.gameObject.AddComponent<BoxCollider>();
            detector.CharacterTag = "Player"; detector.OnEnter = true;
            // The player entering the detector removes the bar's collider.
            detector.onTriggerEnter.AddListener(bar.RemoveColliderTimeline);
            return g;
        }

        [Fact]
        public async Task R8_CircuitBuiltFromTheLevelsGroupsRebuiltOnEachLapThroughTheTunnelUntilTheLevelIsDone()
        {
            var book = Asset<ModuleLevelsBook>();
            book.Levels = new[] { Asset<SimpleBookLevelProfile>() };
            book.Levels[0].levelNumber = 1;
            Set(book, "DataPath.path", "/Levels"); Set(book, "DataPath.fileName", "/Book");
            Set(book, "DataPath_BS.path", "/Levels"); Set(book, "DataPath_BS.fileName", "/Scores");
            var level = Asset<LevelEnvironmentSettings>();
            // Settings for level 1 from the book, whose progress and score files live under
            // /Levels.
            level.SetNewLevelSettings(1, book);
            var nest = Asset<NestsObstacleSequencesLevels>();
            // A lobby group for later laps, two start groups, one middle group and one final
            // group.
            nest.LobbySequences.Add(Group("Lobby"));
            nest.StartSequence.AddRange(new[] { Group("Start0"), Group("Start1") });
            nest.IntermediateSequence.Add(Group("Middle", true));
            nest.FinalSequence.Add(Group("Final"));

            var circuit = Make<GroupSpacesController>("Circuit");
            circuit.LevelSettings = level;
            circuit.groupsLevel.group = new[] { nest };
            circuit.fatherSandbox = new GameObject("Sandbox").transform;
            // Each space's pivot sits 5 units ahead of it. A group laid in the space lands on the
            // pivot, so the space at z 100 puts Middle at z 105.
            ControlSpaceGroup Space(float z)
            {
                var space = Make<ControlSpaceGroup>("Space", circuit.gameObject);
                space.transform.position = new Vector3(0, 0, z);
                space.sectionPivot = Make<Transform>("Pivot", space.gameObject);
                space.sectionPivot.position = new Vector3(0, 0, z + 5);
                return space;
            }
            // The lobby space is empty on the first lap and filled from the first pass through the
            // tunnel on.
            circuit.LobbySpace = Space(-100);
            circuit.Spaces.AddRange(new[] { Space(0), Space(100), Space(200) });

            var scenery = Make<ScenarioChanges>();
            scenery.levelSettings = level;
            scenery.Stage_Main = new GameObject("Main"); scenery.Stage_Variant_1 = new GameObject("Variant");
            scenery.Stage_Variant_1.SetActive(false);
            var rails = Make<StageSectionControlX>();
            var lane = Make<ActivityControlSectionRailX>("Lane");
            lane.Objects = new[] { new GameObject("Lamp") };
            rails.SectionRailX = new[] { new SectionRailX { Obj_A = lane, Obj_B = lane, Obj_C = lane } };
            var railEnd = Make<CharacterDetectorTrigger>("RailEnd");
            railEnd.gameObject.AddComponent<BoxCollider>();
            railEnd.CharacterTag = "Player"; railEnd.OnExit = true;
            // Leaving the rail end turns off section 0's lamp. A pass through the tunnel turns it
            // on again.
            railEnd.onTriggerExit.AddListener(() => rails.RemoveStageSection(0));

            var events = Make<BaseGameplayEvents>();
            var run = new GameObject("Progress");
            // Progress is wired while hidden, so its start-up runs with its fields already set.
            run.SetActive(false);
            var progress = run.AddComponent<LevelProgressSystem>();
            progress.levelSettings = level; progress.gameplayEvents = events;
            progress.progressPanel = Make<LevelProgressPanelCtrl>();
            progress.progressPanel.FloatingAdvanceImg = Make<UnityEngine.UI.Image>();
            run.SetActive(true);
            var tunnel = Make<TunnelPortController>("Tunnel");
            tunnel.BaseSite = Make<Transform>("Base", tunnel.gameObject);
            tunnel.BaseSite.position = new Vector3(0, 0, -120);
            tunnel.TunnelCollider = Make<TunnelPortControllerCollider>("Port", tunnel.gameObject);
            tunnel.TunnelCollider.gameObject.AddComponent<BoxCollider>();
            var player = Tagged("Player", new Vector3(0, 0, 290));
            var port = tunnel.TunnelCollider;
            port.levelProgress = progress; port.gameplayEvents = events; port.TunnelCtrl = tunnel;
            // On each pass the port moves this player back to the tunnel base at z -120.
            port.PlayerTag = "Player"; port.Player = player.transform;
            // On each pass the lap listeners rebuild the circuit, then change the scenery, then
            // restore rail section 0.
            tunnel.OnCharacterCheck.AddListener(circuit.Change_Circuit_Tunnel);
            tunnel.OnCharacterCheck.AddListener(scenery.ChangeScenery);
            tunnel.OnCharacterCheck.AddListener(() => rails.ReActiveStageSection(0));
            Host.Run(0.04f, 0.02f);

            // Lists what each space holds, lobby first, with - for an empty space.
            string Laid() => string.Join(",", circuit.Spaces.Prepend(circuit.LobbySpace).Select(s => s.Current ? s.Current.name : "-"));
            // The first lap leaves the lobby empty and lays Start0, Middle and Final in spaces 0,
            // 1 and 2.
            Assert.Equal("-,Start0(Clone),Middle(Clone),Final(Clone)", Laid());
            Assert.Equal(new[] { 0, 1, 2 }, circuit.Spaces.Select(s => s.SpaceIndex));
            var middle = circuit.Spaces[1].Current;
            Assert.Same(circuit.Spaces[1].transform, middle.transform.parent);
            Near(new Vector3(0, 0, 105), middle.transform.position);
            // Of the five groups, Lobby and Start1 are not laid and wait under the sandbox.
            Assert.Equal(2, circuit.fatherSandbox.childCount);       // unused groups wait there
            Host.Run(0.6f, 0.02f);
            Transform Part(string name) => middle.transform.Find(name);
            Assert.True(Part("BarJump").GetComponent<Animator>().GetBool("Quit"));
            Assert.NotEqual(Quaternion.identity, Part("Wire").rotation);
            Assert.NotEqual(Quaternion.identity, Part("Barrel").rotation);
            Host.Trigger("OnTriggerEnter", Part("Detector").gameObject, player);
            Assert.False(Part("BarJump").GetComponent<BoxCollider>().enabled);
            // The nest's own prefab keeps its collider, so the group laid in the circuit is a
            // copy.
            Assert.True(nest.IntermediateSequence[0].transform.Find("BarJump").GetComponent<BoxCollider>().enabled);
            middle.Coins[0].SetActive(false);                          // picked up
            Part("Wall").GetChild(0).gameObject.SetActive(false);      // knocked down
            Host.Trigger("OnTriggerExit", railEnd.gameObject, player);
            Assert.False(lane.Objects[0].activeSelf);

            Host.Trigger("OnTriggerEnter", port.gameObject, player);  // a lap through the tunnel
            Host.Run(0.04f, 0.02f);
            Assert.Equal(1, circuit.LapsInCircuit);
            // After the pass, Lobby fills the lobby space and Start1 takes Start0's place.
            Assert.Equal("Lobby(Clone),Start1(Clone),Middle(Clone),Final(Clone)", Laid());
            // Reused groups come back whole: the coin and the plank taken out before are active
            // again.
            Assert.True(middle.Coins[0].activeSelf && Part("Wall").GetChild(0).gameObject.activeSelf);
            Assert.False(Part("Dynamite").gameObject.activeSelf);     // the dummy's charge went with its group
            Assert.False(circuit.fatherSandbox.Find("Start0(Clone)").gameObject.activeSelf);   // back in the sandbox
            Near(new Vector3(0, 0, -120), player.transform.position);
            Assert.True(lane.Objects[0].activeSelf && scenery.Stage_Main.activeSelf);   // level 1 keeps its scenery
            Assert.Equal(StateGameplay.Lobby, events.CurrentState);

            // With progress recorded in level 1, the next pass finishes the level instead of
            // counting a lap, so LapsInCircuit stays 1.
            book.NewProgressInLevel(1);                                 // the level's stage is done
            Host.Trigger("OnTriggerEnter", port.gameObject, player);
            Host.Run(0.04f, 0.02f);
            Assert.Equal(StateGameplay.Finished, events.CurrentState);
            Assert.Equal(1, circuit.LapsInCircuit);

            // With a single start group a later lap takes it again.
            circuit.sequencesLevel.StartSequence.RemoveAt(1);
            // With one start group left, the rebuild must take Start0 again. It runs on a task
            // with a 5 s limit, so if it never returns the test fails instead of blocking.
            var lap = Task.Run(() => { circuit.Change_Circuit_Tunnel(); Host.Run(0.04f, 0.02f); });
            Assert.True(lap == await Task.WhenAny(lap, Task.Delay(5000)), "the circuit's rebuild hung");
            Assert.Equal("Lobby(Clone),Start0(Clone),Middle(Clone),Final(Clone)", Laid());
            NoErrors();
        }
    }
}
