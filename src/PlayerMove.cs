/*
 * Applies hero state sent over the network to one player object's HP, skill and event components.
 * `check` must run first, because it fills the component references that `init` and
 * `onPlayerUpdate` use. `init` applies the first full snapshot, including new skills and a
 * one-time team marker in the two team modes. `onPlayerUpdate` applies later snapshots and
 * recolors the HP bar. Both write the hero's level to `LevelManager` and `TempNetData`, and both
 * forward buffs and babys through the same helpers.
 */
using System;
using System.Collections.Generic;
using GameLogic;
using UnityEngine;

/// <summary>
/// Holds only a world position.
/// </summary>
public class WayPoint
{
    public Vector3 position;
}

public class PlayerMove : MonoBehaviour
{
    private HPController _playerHpController;

    private SkillController _playerSkillCtrl;
    public PlayerEvent _playerEvent;

    /// <summary>
    /// Last level received by `init` or `onPlayerUpdate`; `getIsShowSlotMachine` compares it with
    /// the learned skill count.
    /// </summary>
    public int _playerLevel;

    public List<int> _playSkillList;

    public GameObject teamObj;
    /// <summary>
    /// Set only in `init`, when the team marker is created; otherwise it keeps its serialized or
    /// default value, which decides the HP bar color in `onPlayerUpdate`.
    /// </summary>
    public bool isBlue;
    /// <summary>
    /// Public entry that caches the sibling components; call it before `init` or any update.
    /// </summary>
    public void check()
    {
        checkTarget();
    }


    void Start()
    {
        
        
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void init(SocketHeroData hero)
    {
        // init skill
        _playerSkillCtrl.checkNewSkill(hero.newSkilLDic);
        _playerEvent.initHP(hero.hp, hero.hpMax);
      
        _playerEvent.SetBlueHp(hero.blueHp);
        Singleton<LevelManager>.Instance.updateExp(hero.level, hero.exp);
        _playerLevel = hero.level;
        Singleton<TempNetData>.Instance.playerLevel = _playerLevel;

        updateBuffs(hero.buffs);
        updateBabys(hero.babys);
   
        _playerEvent.updateNailAndBubble();
        _playerEvent.updateWudi(hero.eTime);

        // The null check on `teamObj` keeps the marker from being spawned twice. Team side comes
        // from `TempNetData`'s `entityId`, not from the hero argument.
        if (teamObj == null && (ModeManager.getModeType() == EModeType.e5V5Limited || ModeManager.getModeType() == EModeType.eQualifying))
        {
            isBlue = Utils.isBlue(Singleton<TempNetData>.Instance.entityId);

            GameObject teamEff = (GameObject)Instantiate(Resources.Load("player/duiwu"));
            // The marker is parented under the body's `EffectMask`, and its local transform is
            // reset so it sits at the mask's origin with unit scale.
            teamEff.transform.parent = PlayerEvent.GetPlayerEvent(gameObject, "PlayerMove.init 48", false).m_bodyctrl.EffectMask.transform;
            teamEff.transform.localScale = Vector3.one;
            teamEff.transform.localPosition = Vector3.zero;
            teamEff.transform.localRotation = Quaternion.identity;

            // Exactly one of the two colored children is left active.
            teamEff.transform.Find("duiwu_blue").gameObject.SetActive(isBlue);
            teamEff.transform.Find("duiwu_red").gameObject.SetActive(!isBlue);

            teamObj = teamEff;
        }
    }


    /// <summary>
    /// True when the level is ahead of the learned skills: level 3 with 2 learned gives true, level
    /// 2 with 2 gives false.
    /// </summary>
    public bool getIsShowSlotMachine()
    {
        if (_playerLevel > _playerSkillCtrl.m_learnSkillList.Count)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// update other player cmd.
    /// </summary>
    public void onPlayerUpdate(SocketHeroData enemyMoveData)
    {
        
        // Unlike `init`, this skips skill checks and sets HP directly through the `HPController`.
        Singleton<LevelManager>.Instance.updateExp(enemyMoveData.level, enemyMoveData.exp);
        _playerLevel = enemyMoveData.level;
        Singleton<TempNetData>.Instance.playerLevel = _playerLevel;

        updateBuffs(enemyMoveData.buffs);
        updateBabys(enemyMoveData.babys);

        _playerEvent.updateNailAndBubble();
        _playerEvent.updateWudi(enemyMoveData.eTime);

        _playerHpController.setHP(enemyMoveData.hp);
        _playerHpController.SetBlueHP(enemyMoveData.blueHp);

        // Green only for the blue side in the two team modes; red for the red side and for every
        // other mode.
        if (ModeManager.getModeType() == EModeType.e5V5Limited || ModeManager.getModeType() == EModeType.eQualifying)
        {
            if (isBlue)
            {
                _playerHpController.setColor(new Color(104f / 255, 219f / 255, 17f / 255));
                    
                 
            }
            else {
                _playerHpController.setColor(new Color(247f / 255, 50f / 255, 12f / 255));
            }
        }
        else {
            _playerHpController.setColor(new Color(247f / 255, 50f / 255, 12f / 255));
        }
    }

    public void updateBuffs(List<Buff> buffs)
    {
        // A null or empty list changes nothing.
        if (buffs == null || buffs.Count == 0)
        {
            return;
        }
        int length = buffs.Count;
        for (int i = 0; i < length; i++)
        {
            Buff buff = buffs[i];
            // Each buff's `skillId` is read as an `ESkillType`; only the bodyguard and shield
            // variants below have an effect, and other ids are skipped.
            ESkillType type = (ESkillType)buff.skillId;

            switch (type)
            {
                case ESkillType.Get_Bodyguard:
                case ESkillType.Get_Bodyguard1:
                case ESkillType.Get_Bodyguard33:
                    _playerEvent.getShuriken(buff.time);
                    break;
                case ESkillType.Get_Shield:
                case ESkillType.Get_Shield1:
                    _playerEvent.getShield(buff.time);
                    break;
            }
        }
    }

    public void updateBabys(List<Baby> babys)
    {
        if (babys == null || babys.Count == 0)
        {
            return;
        }
        int length = babys.Count;
        for (int i = 0; i < length; i++)
        {
            Baby baby = babys[i];
            // Each baby is passed to `BabyManager` with its owner id and 2D point.
            Singleton<BabyManager>.Instance.checkBaby(baby.entityId, baby.skillId, baby.topEntityId, baby.point.x, baby.point.y);
        }
    }

    public float getPlayerMaxHP()
    {
        return _playerHpController.getMaxHP();
    }

    public float getPlayerHP()
    {
        return _playerHpController.getHP();
    }

	public bool getIsMoving() {
		return _playerEvent.isMoving;
	}

    /// <summary>
    /// Looks up the components on this same `GameObject`; the private references stay null until
    /// this runs.
    /// </summary>
    private void checkTarget()
    {
        _playerHpController = GetComponent<HPController>();
        _playerSkillCtrl = GetComponent<SkillController>();
        _playerEvent = PlayerEvent.GetPlayerEvent(gameObject, "PlayerMove.159", false);
    }

    public void playDead()
    {
        _playerEvent.playFellGround();
    }
}
