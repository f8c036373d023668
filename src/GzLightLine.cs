/*
 * Builds and drives one row of bulbs inside a pipe object. runLogic, triggered from the Inspector
 * through the run flag, creates len bulbs from the manager's bulb prefab, spaced by itemWidth in
 * the chosen direction with alternating colours, and records them in allItem. The manager then
 * calls the bulk methods, each of which forwards to every item, and destroyAllLogic removes the
 * bulbs.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>单个闪光线的控制器 每个管道一个</summary>
public class GzLightLine : MonoBehaviour
{
    public const int DT_DOWN = 0;
    public const int DT_UP = 1;
    public const int DT_LEFT = 2;
    public const int DT_RIGHT = 3;

    /// <summary>线的开始灯泡是什么颜色的</summary>
    public int line_start_light_type;
    /// <summary>线的长度是多少</summary>
    public int len;
    /// <summary>管子自身（管子显示隐藏控制器等）</summary>
    public GameObject path;
    /// <summary>光泡生成的方向</summary>
    public DICT_TYPE dict;
    /// <summary>是否执行初始化</summary>
    public bool run;
    /// <summary>是否销毁所有对象</summary>
    public bool destroyAll;
    /// <summary>当前拥有的所有对象</summary>
    public List<GzLightItem> allItem = new List<GzLightItem>();

    /// <summary>设置相关属性</summary>
    public void setInit(int _startLightType, DICT_TYPE _dict, int _len)
    {
        len = _len;
        line_start_light_type = _startLightType;
        dict = _dict;
    }

    /// <summary>获取线的结束灯泡是什么颜色 根据灯泡的数量可以计算出结果</summary>
    /// <returns>灯泡颜色类型</returns>
    public int getLineEndLightType()
    {
        // Bulbs alternate colour, so an odd length ends on the start colour. Example: len 4
        // starting on 0 gives 0,1,0,1. An even length ends on the other colour.
        if (len % 2 == 1)
        {
            return line_start_light_type;
        }
        else
        {
            return (line_start_light_type + 1) % GzLightManager.MAX_LIGHT_TYPE;
        }
    }

    public void Update()
    {
        // Both flags are cleared before acting, so each tick of the Inspector checkbox runs its
        // action once.
        if (run)
        {
            run = false;
            runLogic();
        }

        if (destroyAll)
        {
            destroyAll = false;
            destroyAllLogic();
        }
    }

    /// <summary>销毁所有对象</summary>
    public void destroyAllLogic()
    {
        for (int i = 0; i < allItem.Count; i++)
        {
            // A bulb destroyed elsewhere compares equal to null under Unity's overloaded ==, so it
            // is skipped rather than passed to Destroy.
            if (allItem[i] == null)
            {
                continue;
            }

            Destroy(allItem[i].gameObject);
        }
        allItem.Clear();
    }

    /// <summary>测试运行此物体</summary>
    public void runLogic()
    {
        Debug.LogError("赋初值" + line_start_light_type + ":" +dict + ":" + len);
        // Passes the current fields back to setInit, so it changes nothing; the values used are
        // the ones already set in the Inspector or by an earlier setInit.
        setInit(line_start_light_type, dict, len);
        initGO();
    }

    /// <summary>初始化管子里的所有灯泡</summary>
    public void initGO()
    {
        // Bulbs are appended to allItem, so running again without destroyAllLogic adds a second
        // set on top of the first. GzLightManager.instance must already be set, which happens in
        // its OnEnable.
        Debug.Log("要生成" + len + "个");
        for (int i = 0; i < len; i++)
        {
            GameObject go = NGUITools.AddChild(path, GzLightManager.instance.YelloGO.gameObject);
            Vector3 vect3 = new Vector3();
            GzLightItem lightItem = go.GetComponent<GzLightItem>();

            // Bulb i sits i * itemWidth from the pipe origin; with the default width 36 and
            // DT_LEFT, i = 3 lands at x = -108. A dict outside the four cases leaves every bulb at
            // the origin.
            switch (dict)
            {
                case DICT_TYPE.DT_RIGHT:
                    vect3.x += GzLightManager.instance.itemWidth * i;
                    break;
                case DICT_TYPE.DT_LEFT:
                    vect3.x -= GzLightManager.instance.itemWidth * i;
                    break;
                case DICT_TYPE.DT_UP:
                    vect3.y += GzLightManager.instance.itemWidth * i;
                    break;
                case DICT_TYPE.DT_DOWN:
                    vect3.y -= GzLightManager.instance.itemWidth * i;
                    break;
            }
            Debug.Log("第" + i + "个坐标是" + vect3.ToString());
            go.transform.localPosition = vect3;
            // Adding i makes neighbours alternate: start type 1 gives 1, 0, 1, 0 after the modulo
            // in showType.
            lightItem.showType(line_start_light_type + i);
            allItem.Add(lightItem);
        }
    }

    /// <summary>改变整条线上的灯泡的颜色</summary>
    public void change()
    {
        for (int i = 0; i < allItem.Count; i++)
        {
            allItem[i].change();
        }
    }


    /// <summary>改变是否显示特殊灯泡 包括 红色灯泡 蓝色灯泡</summary>
    public void changeShow()
    {
        for (int i = 0; i < allItem.Count; i++)
        {
            allItem[i].changeShow();
        }
    }

    /// <summary>显示黄色</summary>
    public void showYellow()
    {
        for (int i = 0; i < allItem.Count; i++)
        {
            allItem[i].showYellow();
        }
    }

    /// <summary>显示紫色</summary>
    public void showPurple()
    {
        for (int i = 0; i < allItem.Count; i++)
        {
            allItem[i].showPurple();
        }
    }

    /// <summary>显示整条线上的物体</summary>
    public void showAll()
    {
        for (int i = 0; i < allItem.Count; i++)
        {
            allItem[i].showAll();
        }
    }

    /// <summary>隐藏整条线上的物体</summary>
    public void hideAll()
    {
        for (int i = 0; i < allItem.Count; i++)
        {
            allItem[i].hideAll();
        }
    }

    /// <summary>刷新所有的灯泡</summary>
    public void refreshAllLight()
    {
        for (int i = 0; i < allItem.Count; i++)
        {
            // Only second-type bulbs are refreshed, because GzLightManager.setLightType changes
            // only the second sprite name.
            if (allItem[i].lightType == GzLightManager.LightType_PURPLE)
            {
                allItem[i].refresh();
            }
        }
    }
}
