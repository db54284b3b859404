using System.Linq;
using GameplayBasics;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CircuitTests : TestWorld
    {
        // A fault inside a lifecycle message or coroutine is logged by the engine, not thrown.
        static void NoErrors() => Assert.DoesNotContain(Debug.Messages, m => m.type == LogType.Error || m.type == LogType.Exception);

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
            var prefab = Host.Prefab("Bullet");
            var bullet = prefab.AddComponent<BlastAttackBullet>();
            bullet.ActiveTime = 1f;
            bullet.Speeds = 50f;
            bullet.blastAttackSound = prefab.AddComponent<AudioSource>();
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
            runner.ShootingEvent.AddListener(blast.Shoot);
            return blast;
        }

        static SlotButtonActuator Slot(UnityEngine.Events.UnityAction action)
        {
            var slot = Make<SlotButtonActuator>();
            slot.InvokerAction.AddListener(action);
            return slot;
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

            shootSlot.OnPointerDown(null);                          // the card slot's tap
            Assert.True(anim.Anim.IsTriggerSet("BlastAttack"));
            anim.SendMessage("InvokeShootingEvent");     // the shooting clip's animation event
            var shot = blast.Bullets[0];
            Assert.True(shot.activeSelf);
            Assert.Equal(new Vector3(1, 1, 2), shot.transform.position);
            Host.Run(0.2f, 0.02f);
            Assert.Equal(12f, shot.transform.position.z, 3);       // 50 units a second, forward
            var drone = Tagged("ObjectivesGame/DroneDianas", new Vector3(0, 3, 13));
            Host.Trigger("OnTriggerEnter", shot, drone);
            Assert.Equal(1, destroyed);
            Assert.False(drone.activeSelf);
            Assert.False(shot.activeSelf);
            var explosion = GameObject.Find("BigExplosion(Clone)");
            Assert.Equal(new Vector3(1, 1, 13), explosion.transform.position);
            Assert.Single(blast.collEvents.audioExp.Played);

            cheatSlot.OnPointerDown(null);
            var cloudObj = cheating.Clouds[0];
            Assert.True(cloudObj.activeSelf && curtain.gameObject.activeSelf);
            runner.transform.position = new Vector3(-2, 0, 40);    // the run carries the player on
            Host.Run(0.4f, 0.02f);
            Assert.Equal(new Vector3(-2, 0, 50), cloudObj.transform.position);
            Assert.Equal((1, 1), (closed, applied));
            Host.Run(0.5f, 0.02f);
            Assert.False(curtain.gameObject.activeSelf);
            Host.Run(1.2f, 0.02f);
            Assert.False(cloudObj.activeSelf);                     // gone after its ActiveTime
            NoErrors();
        }
    }
}
