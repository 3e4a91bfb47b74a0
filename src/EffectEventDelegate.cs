/*
 * Turns animation event strings into gameplay effects. ParseEvent splits the string on '|' and
 * picks a handler by the first field, matched exactly and case-sensitively. The handler receives
 * the whole field array with the keyword still at index 0, and unknown keywords do nothing. Most
 * handlers act only for the local hero. They check this by comparing the object's parent or
 * grandparent with Hero.MyHero.Controller's object, or by comparing controller GUIDs. Sounds,
 * effects and music go out through AppGame, EffectManager and AudioController, and shakes hand a
 * filled parameter block to CameraController.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

public class EffectEventDelegate
{
    public static void ParseRenderSfx(GameObject gameObject, string[] commands)
    {
    }

    /// <summary>
    /// Needs the keyword plus two clip names, and a parent transform, which is read unchecked. It
    /// plays only when that parent is the local hero. With no current target (GetTargetNew returns
    /// ObjGUID_NULL) commands[1] plays, otherwise commands[2]; "ParseAttackSoundSfx|a|b" plays b
    /// while a target is held.
    /// </summary>
    public static void ParseAttackSoundSfx(GameObject gameObject, string[] commands)
    {
        if (commands.Length >= 3)
        {
            PlayerController controller = gameObject.transform.parent.gameObject.GetComponent<PlayerController>();
            if (controller != null)
            {
                if (Hero.MyHero.Controller.gameObject != gameObject.transform.parent.gameObject)
                {
                    return;
                }
                if (controller != null)
                {
                    if (controller.GetTargetNew() == ObjGUID.ObjGUID_NULL)
                    {
                        AppGame.Instance.PlayAudio(commands[1], false, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z));
                    }
                    else
                    {
                        AppGame.Instance.PlayAudio(commands[2], false, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Plays the clip named in commands[1] at the object's position. The branches decide only
    /// whether it plays and whether the second PlayAudio argument is true or false.
    /// </summary>
    public static void ParseSoundSfx(GameObject gameObject, string[] commands)
    {
        if (commands.Length >= 2)
        {
            if (gameObject.GetComponent<CutScene>() != null)
            {
                AppGame.Instance.PlayAudio(commands[1], true, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z));
            }
            else
            {
                PlayerController controller = gameObject.GetComponentInParent<PlayerController>();
                // During a cutscene using the hero's body, the local hero's own sounds get the
                // same true argument as CutScene objects.
                if (CutSceneManager.Instance.IsPlayCutScene() && CutSceneManager.Instance.IsHeroBody() && controller != null && controller == Hero.MyHero.Controller)
                {
                    AppGame.Instance.PlayAudio(commands[1], true, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z));
                }
                else if (controller && controller != Hero.MyHero.Controller)
                {
                    return;
                }
                else if (commands[1].Contains("enemy_hurt"))
                {
                    if (AudioController.IsPlaying(commands[1]))
                    {
                        return;
                    }
                    AppGame.Instance.PlayAudio(commands[1], false, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z));
                }
                else
                {
                    AppGame.Instance.PlayAudio(commands[1], false, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z));
                }
            }
        }
    }

    /// <summary>
    /// Argument count picks the overload: "musicsfx|clipId", "|clipId|volume" or
    /// "|clipId|volume|interval". A bad interval parses to 0 and a bad volume keeps 1. A non-numeric
    /// clip id throws.
    /// </summary>
    public static void ParseSoundMusic(GameObject gameObject, string[] commands)
    {
        // For example, "musicsfx|7|0.5|2" plays clip 7 at volume 0.5 with interval 2, passing 0 as
        // the third PlayMusic argument.
        if (commands.Length >= 4)
        {
            float interval = 0f;
            // TryParse writes 0 on failure, which leaves the interval at 0. Volume is set back to
            // 1 after a failed parse.
            float.TryParse(commands[3], out interval);
            float vol = 1f;
            if (!float.TryParse(commands[2], out vol)) vol = 1f;
            AudioController.PlayMusic(DataManager.GetAudioClipById(uint.Parse(commands[1])), vol, 0f, interval);
        }
        else if (commands.Length >= 3)
        {
            float vol = 1f;
            if (!float.TryParse(commands[2], out vol)) vol = 1f;
            AudioController.PlayMusic(DataManager.GetAudioClipById(uint.Parse(commands[1])), vol);
        }
        else if (commands.Length >= 2)
        {
            AudioController.PlayMusic(DataManager.GetAudioClipById(uint.Parse(commands[1])));
        }
    }

    /// <summary>
    /// Acts only when the object's direct parent is the local hero's controller object. commands[1]
    /// is a duration parsed with float.Parse, which throws on non-numeric text, and exactly 0 is
    /// ignored; "preventMove|0.3" calls PreventMove(0.3).
    /// </summary>
    public static void ParsePreventMove(GameObject gameObject, string[] commands)
    {
        PlayerController controller = gameObject.transform.parent.gameObject.GetComponent<PlayerController>();
        if (controller != null)
        {
            if (Hero.MyHero.Controller.gameObject != gameObject.transform.parent.gameObject)
            {
                return;
            }
            if (commands.Length >= 2)
            {
                float time = float.Parse(commands[1]);
                if (time != 0f)
                {
                    controller.PreventMove(time);
                }
            }
        }
    }

    /// <summary>
    /// Requires exactly five fields (keyword, swing, count, time, direction type) and a grandparent
    /// that is the local hero. Otherwise it returns quietly. For example, "shakeScreen|0.2|3|0.5|1"
    /// shakes straight down with swing 0.2, count 3 and time 0.5.
    /// </summary>
    public static void ParseShake(GameObject go, string[] commands)
    {
        if (commands.Length != 5)
        {
            return;
        }
        if (go.transform.parent == null)
        {
            return;
        }
        if (go.transform.parent.parent == null)
        {
            return;
        }
        if (Hero.MyHero.Controller.gameObject != go.transform.parent.parent.gameObject)
        {
            return;
        }
        float swing = float.Parse(commands[1]);
        int count = int.Parse(commands[2]);
        float time = float.Parse(commands[3]);
        int nShakeDirType = int.Parse(commands[4]);
        SShakeScreen screenparam = new SShakeScreen {
            curIndex = 0,
            curTime = 0f,
            bOpened = true,
            swing = swing,
            count = count,
            time = time
        };
        // Type 1 points down, 2 along the hero's right and 3 behind the hero. Other values keep
        // the direction SShakeScreen starts with.
        if (nShakeDirType == 1)
        {
            screenparam.vecDirection = new Vector3(0f, -1f, 0f);
        }
        else if (nShakeDirType == 2)
        {
            screenparam.vecDirection = Hero.MyHero.Controller.transform.right;
        }
        else if (nShakeDirType == 3)
        {
            screenparam.vecDirection = -Hero.MyHero.Controller.transform.forward;
        }
        // Unity's Normalize sets a vector too short to normalise to zero.
        screenparam.vecDirection.Normalize();
        // Without a CameraController the parsed values are discarded.
        if (CameraController.Instance != null)
        {
            CameraController.Instance.OpenSfxShakeScreen(screenparam);
        }
    }

    /// <summary>
    /// Uses the same parent and hero checks as ParseShake but needs exactly six fields. commands[1]
    /// is the pre-frame count and commands[2] and commands[3] the pre and shake swings, all
    /// integers. The direction is always behind the hero, the post time is fixed at 100, and the
    /// state and frame counter start at zero.
    /// </summary>
    public static void ParseFightShake(GameObject go, string[] commands)
    {
        if (commands.Length != 6)
        {
            return;
        }
        if (go.transform.parent == null)
        {
            return;
        }
        if (go.transform.parent.parent == null)
        {
            return;
        }
        if (Hero.MyHero.Controller.gameObject != go.transform.parent.parent.gameObject)
        {
            return;
        }
        int nPreSwing = int.Parse(commands[2]);
        int nShakeSwing = int.Parse(commands[3]);
        SShakeFightScreen screenparam = new SShakeFightScreen {
            vecDirection = -Hero.MyHero.Controller.transform.forward
        };
        screenparam.vecDirection.Normalize();
        screenparam.nPreSwing = nPreSwing;
        screenparam.nShakeSwing = nShakeSwing;
        screenparam.nPreFrame = int.Parse(commands[1]);
        screenparam.nPreCurFrame = 0f;
        screenparam.nPostTime = 100;
        screenparam.bOpened = true;
        screenparam.nShakeState = 0;
        if (CameraController.Instance != null)
        {
            CameraController.Instance.OpenSfxShakeFightScreen(screenparam);
        }
    }

    /// <summary>
    /// Runs only for the local hero, matched by GUID on the nearest PlayerController on the object
    /// or above it. param[1] packs three integers joined by '_', so "applyflyspeed|10_20_30" calls
    /// ApplyFlySpeed(10, 20, 30). Any other piece count is ignored, and non-integer pieces throw.
    /// </summary>
    public static void ParseApplyFlySpeed(GameObject gameObject, string[] param)
    {
        PlayerController controller = gameObject.GetComponentInParent<PlayerController>();
        if ((controller != null) && ((controller.MyGuid == Hero.MyHero.Guid) && (param.Length > 1)))
        {
            string[] speedPara = param[1].Split(new char[] { '_' });
            if (speedPara.Length == 3)
            {
                controller.m_MovementComponent.ApplyFlySpeed(int.Parse(speedPara[0]), int.Parse(speedPara[1]), int.Parse(speedPara[2]));
            }
        }
    }

    /// <summary>
    /// With the hide-effects setting on, effects on other players' characters are skipped. Objects
    /// with no PlayerController above them still play.
    /// </summary>
    public static void PraseSfx(GameObject gameObject, string[] param)
    {
        PlayerController controller = gameObject.GetComponentInParent<PlayerController>();
        if ((GameSetting.Instance.m_PlayerSetting.m_bHideVFX && (controller != null)) &&
            (controller.MyGuid != Hero.MyHero.Guid))
        {
            return;
        }
        bool loop = false;
        GameObject parent = null;
        // param[1] names the effect, and param[2] enables looping only when it is exactly "true".
        // param[3] is "self" or a node name that UnityHelper.Find resolves from this object.
        if (param.Length > 1)
        {
            string effectName = param[1];
            if (param.Length > 2)
            {
                loop = param[2] == "true";
            }
            if (param.Length > 3)
            {
                string parentName = param[3];
                if (parentName == "self")
                {
                    parent = gameObject;
                }
                else
                {
                    parent = UnityHelper.Find(gameObject, parentName);
                }
            }
            // Also reached when no param[3] is given, so the warning is logged then too, and the
            // effect attaches to the object itself.
            if (parent == null)
            {
                parent = gameObject;
                Debug.Log("WARNING!!! dummy not found");
            }
            if ((RoleSelectorForm.mInstance != null) || (RoleCreatorForm.mInstance != null))
            {
                EffectManager.Instance.PlayEffect(effectName, parent, loop, false, null, null);
            }
            else
            {
                EffectManager.Instance.PlayEffect(effectName, parent, loop, false, null, null);
            }
        }
    }

    /// <summary>
    /// param[1] names the node that marks the splash. The effect plays only for the local hero (the
    /// object's grandparent), while the controller reports being in water and the node is found. It
    /// is placed at the node's x and z with y set to GetWaterHeight(), using the node's rotation
    /// and unit scale.
    /// </summary>
    public static void FootStep(GameObject go, string[] param)
    {
        if (param.Length > 1)
        {
            string strWaterDummy = param[1];
            if (go.transform.parent == null)
            {
                return;
            }
            if (go.transform.parent.parent == null)
            {
                return;
            }
            if (Hero.MyHero.Controller.gameObject != go.transform.parent.parent.gameObject)
            {
                return;
            }
            PlayerController controller = go.transform.parent.parent.gameObject.GetComponent<PlayerController>();
            if (controller != null)
            {
                GameObject waterDummy = null;
                if (controller.IsInWater)
                {
                    waterDummy = UnityHelper.Find(go, strWaterDummy);
                }
                if (controller.IsInWater && (waterDummy != null))
                {
                    Vector3 position = waterDummy.transform.position;
                    position.y = controller.GetWaterHeight();
                    EffectManager.Instance.PlayEffect("sfx_youyong_caishui", null, false, position, waterDummy.transform.rotation, Vector3.one, false, null, null);
                }
            }
        }
    }
    
    /// <summary>
    /// Forwards the whole field array, keyword included, to the local hero's animation component.
    /// The object must have a parent and grandparent, which are read unchecked.
    /// </summary>
    public static void ParseAnimComponent(GameObject go, string[] param)
    {
        PlayerController controller = go.transform.parent.parent.gameObject.GetComponent<PlayerController>();
        if (controller != null)
        {
            if (Hero.MyHero.Controller.gameObject != go.transform.parent.parent.gameObject)
            {
                return;
            }
            Hero.MyHero.Controller.m_AnimationComponent.OnAnimEvent(param);
        }
    }

    /// <summary>
    /// For the local hero only, passes param[1] and param[2] as floats to StartTimeSlow. Both must
    /// be present and numeric, or the call throws.
    /// </summary>
    public static void ParseStill(GameObject go, string[] param)
    {
        PlayerController controller = go.transform.parent.parent.gameObject.GetComponent<PlayerController>();
        if (controller != null)
        {
            if (Hero.MyHero.Controller.gameObject != go.transform.parent.parent.gameObject)
            {
                return;
            }
            AppGame.Instance.StartTimeSlow(float.Parse(param[1]), float.Parse(param[2]));
        }
    }

    public static void ParseEvent(GameObject gameObject, string eventName)
    {
        // Split always returns at least one element, so an empty name gives a single empty field
        // and matches nothing. "playsfx|a|true|self" routes to PraseSfx with four fields.
        string[] parambase = eventName.Split(new char[] { '|' });
        if (parambase.Length > 0)
        {
            if (parambase[0] == "playsfx")
            {
                PraseSfx(gameObject, parambase);
            }
            else if (parambase[0] == "footstep")
            {
                FootStep(gameObject, parambase);
            }
            else if (parambase[0] == "shakeFightScreen")
            {
                ParseFightShake(gameObject, parambase);
            }
            else if (parambase[0] == "musicsfx")
            {
                ParseSoundMusic(gameObject, parambase);
            }
            else if (parambase[0] == "shakeScreen")
            {
                ParseShake(gameObject, parambase);
            }
            else if (parambase[0] == "preventMove")
            {
                ParsePreventMove(gameObject, parambase);
            }
            else if (parambase[0] == "soundSfx")
            {
                ParseSoundSfx(gameObject, parambase);
            }
            else if (parambase[0] == "ParseAttackSoundSfx")
            {
                ParseAttackSoundSfx(gameObject, parambase);
            }
            else if (parambase[0] == "ParseRenderSfx")
            {
                ParseRenderSfx(gameObject, parambase);
            }
            else if (parambase[0] == "AnimationComponent")
            {
                ParseAnimComponent(gameObject, parambase);
            }
            else if (parambase[0] == "Still")
            {
                ParseStill(gameObject, parambase);
            }
            else if (parambase[0].Equals("applyflyspeed"))
            {
                ParseApplyFlySpeed(gameObject, parambase);
            }
        }
    }

    public static bool s_bRainy = false;

}
