/*
 * Base behaviour for a companion object that follows a player Transform and is driven by
 * subclasses. setPlayer must run first: it caches the player's PlayerEvent and ArrowEvent, flags
 * whether the owner is of the player type, and looks up the shadow child. updateJsonData refills
 * one shared JsonData with scaled position, direction and shoot state, which getJsonData hands out
 * by reference. Subclasses supply local and network-driven movement and shooting.
 */
using System;
using UnityEngine;
using LitJson;

public abstract class BabyBase : MonoBehaviour
{
    protected Transform parentPlayer;

    protected string currentStr = string.Empty;

    protected EDirectionState direction = EDirectionState.Right;

    protected PlayerEvent m_playerEvent;

    protected ArrowEvent m_arrowEvent;

    protected JsonData m_jsonData = new JsonData();

    public void setPlayer(Transform _player)
    {
        this.parentPlayer = _player;

        m_playerEvent = PlayerEvent.GetPlayerEvent(parentPlayer, "BabyBase.setPlayer 50", false);
        m_arrowEvent = this.parentPlayer.GetComponent<ArrowEvent>();

        // Only a Type_Player owner sets m_isPlayer, and updateJsonData writes nothing without it.
        if (m_playerEvent.playerType == EPlayerType.Type_Player)
        {
            m_isPlayer = true;
        }

        // Adds jitter to each instance's search interval: with g_FindTime 2, the result lies
        // between 1.8 and 2.2.
        findTargetTime = GameValues.g_FindTime + UnityEngine.Random.Range(-0.2f, 0.2f);

        this.shadow = this.transform.Find("shadow");
    }

    protected Transform shadow;

    protected float shootCurrentTime = 0f;

    protected float shootUpdateTime = 1;

    protected bool autoShooter = false;

    protected long m_shootTime;
    protected float m_shootAngle;

    public void setAutoShoot()
    {
        // Either an automatic arrow type or the Melee_Fire melee skill turns on auto shooting.
        if (m_arrowEvent.autoType != EAutoType.AutoType_None
            || m_arrowEvent.meleeType == ESkillType.Melee_Fire)
        {
            autoShooter = true;
        }
    }
    
    protected float m_angle;
    protected float m_angleX;
    protected float m_angleY;

    protected bool m_isPlayer = false;

    public void updateJsonData()
    {
        if (m_isPlayer == false)
        {
            return;
        }

        if (Singleton<GameValues>.Instance.OnNet == false)
        {
            return;
        }

        // Positions are scaled by 100 and truncated to int, so x 1.237 becomes 123; world z is
        // sent under the "y" key.
        this.m_jsonData["x"] = (int)(this.transform.position.x * 100);
        this.m_jsonData["y"] = (int)(this.transform.position.z * 100);

        this.m_jsonData["vx"] = (int)(m_angleX * 100);
        this.m_jsonData["vy"] = (int)(m_angleY * 100);

        this.m_jsonData["angle"] = m_angle;
        this.m_jsonData["time"] = m_shootTime;

        this.m_jsonData["entityId"] = this.eneityid;
    }

    public JsonData getJsonData()
    {
        return this.m_jsonData;
    }

    protected float findCurrentTime = 0;

    protected float findUpdateTime = 1f;

    protected float findTargetTime = 2f;

    protected Transform target;

    protected float findDistance = 8.0f;

    protected float moveCurrentTime = 0;

    protected float moveUpdateTime = 0;

    protected float x = 0;

    protected float y = 0;

    protected float ran1 = 0;
    protected float ran2 = 0;
    protected float ran3 = 0;
    public string babyid = null;
    public long eneityid = 0;

    public abstract void OnNetMove(float x, float z, float vx, float vy);

    public abstract void OnNetShoot(long shootTime, float shootAngle);

    public abstract void OnShoot();

    public abstract void OnMove();

    public virtual void OnShootOver()
    {
        // Clears the flag, so setAutoShoot must be called again to resume.
        autoShooter = false;
    }

    protected float randomx;

    protected float randomz;

    public virtual void OnAnimate(EDirectionState _state)
    {

    }

    protected float rotateCurrentTime = 0;

    protected float rotateUpdateTime = 1f;

    public void changeSprite(float angle)
    {
        // The 90 degree offset means angle 0 yields a yaw of 90.
        this.transform.localRotation = Quaternion.Euler(0, angle + 90, 0);
    }

    void Update()
    {
        // This is also true before setPlayer runs, so an Update before that call unregisters and
        // destroys the object.
        if (parentPlayer == null)
        {
            Singleton<BabyManager>.Instance.removeBaby(this.babyid);
            GameObject.Destroy(this.gameObject);
        }
    }

    public virtual bool isPet()
    {
        return false;
    }
}
