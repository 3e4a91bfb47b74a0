/*
 * Tests the animation-event dispatcher from start to end. A hero is built, and a model with a bone
 * below it is hung under the hero's PlayerController. Pipe-separated event strings are then sent
 * to dispatchers on the model and on the bone. Each event is judged by what it changes in the
 * controller, the camera controller, the audio controller or the effect objects it creates, and
 * timed events are run forward with Frames.
 */
using UnityEngine;
using Xunit;
using static Packets;

public class AnimEventTests : Scene
{
    [Fact]
    public void AnimationEventsReachTheHerosControllerCameraAudioAndEffects()
    {
        TestFiles.NewPersistentFolder();
        Make<AppStart>("AppStart");
        Hero hero = Hero.MyHero;
        Recv(HeroData);
        PlayerController pc = hero.Controller;
        GameObject model = new GameObject("model");
        model.transform.parent = pc.transform;
        GameObject bone = new GameObject("bone");
        bone.transform.parent = model.transform;
        new GameObject("dummy").transform.parent = bone.transform;
        GameObject foot = new GameObject("foot");
        foot.transform.parent = bone.transform;
        foot.transform.position = new Vector3(1, 0, 2);
        AnimEventDispatcher onModel = model.AddComponent<AnimEventDispatcher>();
        AnimEventDispatcher onBone = bone.AddComponent<AnimEventDispatcher>();

        // The last field names the child the effect is created under, so sfx_fire turns up as
        // dummy/sfx_fire below the bone.
        onBone.SendMessage("Event", "playsfx|sfx_fire|true|dummy");
        Assert.NotNull(bone.transform.Find("dummy/sfx_fire"));
        pc.EnterWater(1.5f);
        onBone.SendMessage("Event", "footstep|foot");
        // Worked example: the foot is at (1,0,2) and the water height is 1.5, so the splash takes
        // the foot's x and z and uses 1.5 as its y.
        Assert.Equal(new Vector3(1, 1.5f, 2), GameObject.Find("sfx_youyong_caishui").transform.position);
        onBone.SendMessage("Event", "shakeScreen|0.5|3|0.2|1");
        Assert.Equal(new Vector3(0, -1, 0), CameraController.Instance.m_ShakeScreen.vecDirection);
        Assert.Equal(3, CameraController.Instance.m_ShakeScreen.count);
        // The scene camera swings 3 times by 0.5 down and up in 0.2 s (a frame is 1/30 s), then is back.
        Transform cam = CameraController.Instance.transform;
        Frames(1);
        Assert.True(cam.position == new Vector3(0, -0.5f, 0));
        Frames(6);
        Assert.True(cam.position == Vector3.zero && !CameraController.Instance.m_ShakeScreen.bOpened);
        // The first three numbers go into nPreFrame, nPreSwing and nShakeSwing, in that order.
        onBone.SendMessage("Event", "shakeFightScreen|2|3|4|0|0");
        Assert.Equal(new[] { 2, 3, 4 }, new[] { CameraController.Instance.m_ShakeFightScreen.nPreFrame, CameraController.Instance.m_ShakeFightScreen.nPreSwing, CameraController.Instance.m_ShakeFightScreen.nShakeSwing });
        // Back from the hero: 2 frames by 3, one by 4, then 100 ms on the way back.
        Frames(3);
        Assert.True(cam.position == new Vector3(0, 0, -4));
        Frames(4);
        Assert.True(cam.position == Vector3.zero && !CameraController.Instance.m_ShakeFightScreen.bOpened);
        // A volume field that is not a number leaves the music volume at 1; the next event sets
        // volume 0.5 and interval 2.
        onModel.SendMessage("Event", "musicsfx|7|loud");
        Assert.Equal(1f, AudioController.m_MusicVolume);
        onModel.SendMessage("Event", "musicsfx|7|0.5|2");
        Assert.Equal(new[] { 0.5f, 2f }, new[] { AudioController.m_MusicVolume, AudioController.m_MusicInterval });
        onBone.SendMessage("Event", "soundSfx|enemy_hurt_1");
        // When the same sound is sent twice in a row, it is recorded as played only once.
        onBone.SendMessage("Event", "soundSfx|enemy_hurt_1");
        Assert.Single(AppGame.Instance.m_PlayedAudio.FindAll(a => a == "enemy_hurt_1"));
        onModel.SendMessage("Event", "preventMove|2");
        Assert.Equal(Time.time + 2f, pc.m_PreventMoveEndTime);
        onBone.SendMessage("Event", "AnimationComponent|attack");
        Assert.Equal("attack", pc.m_AnimationComponent.m_LastEvent[1]);
        onBone.SendMessage("Event", "applyflyspeed|10_20_30");
        Assert.Equal(new[] { 10, 20, 30 }, pc.m_MovementComponent.m_FlySpeed);
        // Still sets the time scale to its first value, 0.1, and the scale is back at 1 within 8
        // frames.
        onBone.SendMessage("Event", "Still|0.1|0.2");
        Assert.Equal(0.1f, Time.timeScale);
        Frames(8);
        Assert.Equal(1f, Time.timeScale);

        // Another player's events do not shake the hero's camera.
        PlayerController other = Make<PlayerController>("Other", c => c._locatable = new Locatable(ObjectDef.OBJECT_TYPE.TYPE_PLAYER));
        // This moves the model, and the bone with it, under a player controller that is not the
        // hero's.
        bone.transform.parent.parent = other.transform;
        onBone.SendMessage("Event", "shakeScreen|0.5|9|0.2|1");
        // The count stays at 3 from the earlier shake and does not take the new 9.
        Assert.Equal(3, CameraController.Instance.m_ShakeScreen.count);
    }
}
