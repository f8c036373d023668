/*
 * Spawns pooled visual effects, with sounds for some pickups, onto characters. Most handlers fetch
 * an effect object by name from the ObjectPool singleton and parent it under the player's
 * EffectMask, or directly under the given transform for monsters. They then reset its local
 * transform so it sits at the parent's origin. The level-up effect is different: one object is
 * kept in a field, survives scene loads, and is replayed by toggling it rather than fetched again.
 */
using UnityEngine;

public class PlayerEffect : Singleton<PlayerEffect>
{
    /// <summary>
    /// Holds the single level-up effect. It is created by EffectInit on the first LevelUp and
    /// reused after that.
    /// </summary>
    private GameObject levelupObj;
    bool islevelupInit=false;

    public void EffectInit()
    {
        // Hides the object and marks it DontDestroyOnLoad. Calling this again would overwrite the
        // field with another pooled object.
        GameObject levelup = Singleton<ObjectPool>.Instance.GetObjectByName("Effect/shengji");
        levelupObj = (GameObject)levelup;
        levelupObj.SetActive(false);
        DontDestroyOnLoad(levelupObj);
    }


    public void EatHP(Transform player)
    {
        // A null player returns before any sound or effect is played.
        if (player == null) { return; }
        Singleton<AudioManager>.Instance.playSound("hp", player, 0.5f   );
        // Attaching under the body controller's EffectMask makes the effect follow the player.
        Transform playerEffectObj = PlayerEvent.GetPlayerEvent(player, "PlayerEffect.EatHp 24", false).m_bodyctrl.EffectMask.transform;

        GameObject hpEffectObj = Singleton<ObjectPool>.Instance.GetObjectByName("Effect/jiaxue");
        // Assigning parent keeps the world position, so the next lines reset local position,
        // rotation and scale to snap it to the mask's origin.
        hpEffectObj.transform.parent = playerEffectObj;
        hpEffectObj.transform.localPosition = new Vector3(0, 0, 0);
        hpEffectObj.transform.localRotation = Quaternion.identity;
        hpEffectObj.transform.localScale = Vector3.one;
    }

    public void EatExp(Transform player)
    {

        if (player == null) { return; }
        Singleton<AudioManager>.Instance.playSound("exp", player, 0.5f);
        Transform playerEffectObj = PlayerEvent.GetPlayerEvent(player, "PlayerEffect.EatExp 41", false).m_bodyctrl.EffectMask.transform;

        GameObject hpEffectObj = Singleton<ObjectPool>.Instance.GetObjectByName("Effect/jingyan");
        hpEffectObj.transform.parent = playerEffectObj;
        hpEffectObj.transform.localPosition = new Vector3(0, 0, 0);
        hpEffectObj.transform.localRotation = Quaternion.identity;
        hpEffectObj.transform.localScale = Vector3.one;
    }

    public void LevelUp(Transform player)
    {
        if (player == null) { return; }
        // Only the player whose type is Self gets the camera shake and level-up effect.
        if (PlayerEvent.GetPlayerEvent(player, "PlayerEffect.LevelUp 57", false).playerType != PlayerEvent.PlayerType.Self)
        { return; }        
        Singleton<GameValues>.Instance.cameraShakeAni.Play("CamShake");
        if (levelupObj != null){
            // Turning the object off and then on restarts anything that begins when it is enabled,
            // so a repeat level-up replays the effect.
            levelupObj.SetActive(false);
            levelupObj.SetActive(true);
            return;
        }
        // This runs on the first level-up only, and the object stays parented to this player's
        // mask for later calls.
        EffectInit();   
        Transform playerEffectObj = PlayerEvent.GetPlayerEvent(player, "PlayerEffect.LevelUp 68", false).m_bodyctrl.EffectMask.transform;        
        levelupObj.transform.parent = playerEffectObj;
        levelupObj.transform.localPosition = new Vector3(0, 0, 0);
        levelupObj.transform.localRotation = Quaternion.identity;
        levelupObj.transform.localScale = Vector3.one;
        levelupObj.SetActive(true);
    }

    public void Hitted(Transform player)
    {
        if (player == null) { return; }        
        Transform playerEffectObj = PlayerEvent.GetPlayerEvent(player, "PlayerEffect.Hitted 80", false).m_bodyctrl.EffectMask.transform;
    
        GameObject hpEffectObj = Singleton<ObjectPool>.Instance.GetObjectByName("Effect/shouji");
        hpEffectObj.transform.parent = playerEffectObj;
        hpEffectObj.transform.localPosition = new Vector3(0, 0, 0);
        hpEffectObj.transform.localRotation = Quaternion.identity;
        hpEffectObj.transform.localScale = Vector3.one;
    }

    public void Vampire(Transform player)
    {
        // Plays the same sound and effect as a health pickup.
        EatHP(player);
    }

    public void EatSkill(Transform player) 
    {
        if (player == null) { return; }
        // Uses the same sound as EatExp.
        Singleton<AudioManager>.Instance.playSound("exp",player, 0.5f);
        Transform playerEffectObj = PlayerEvent.GetPlayerEvent(player, "PlayerEffect.EatSkill 103", false).m_bodyctrl.EffectMask.transform;
        
        GameObject hpEffectObj = Singleton<ObjectPool>.Instance.GetObjectByName("Effect/jineng");
        hpEffectObj.transform.parent = playerEffectObj;
        hpEffectObj.transform.localPosition = new Vector3(0, 0, 0);
        hpEffectObj.transform.localRotation = Quaternion.identity;
        hpEffectObj.transform.localScale = Vector3.one;
    }

    public void monsterAppear(Transform player)
    {
        if (player == null) { return; }

        GameObject MonsterAppearObj = Singleton<ObjectPool>.Instance.GetObjectByName("Effect/monster_appear");
        // Monster effects attach directly to the passed transform and do not use GetPlayerEvent.
        MonsterAppearObj.transform.parent = player;
        MonsterAppearObj.transform.localPosition = new Vector3(0, 0, 0);
        MonsterAppearObj.transform.localRotation = Quaternion.identity;
        MonsterAppearObj.transform.localScale = Vector3.one;
    }

    public void monsterDead(Transform player)
    {
        if (player == null) { return; }

        GameObject hpEffectObj = Singleton<ObjectPool>.Instance.GetObjectByName("Effect/jianglijingyan");
        hpEffectObj.transform.parent = player;
        // Offset 2 units along the parent's local y, so the effect shows above the origin rather
        // than at it.
        hpEffectObj.transform.localPosition = new Vector3(0, 2, 0);
        hpEffectObj.transform.localRotation = Quaternion.identity;
        hpEffectObj.transform.localScale = Vector3.one;
    }

}
