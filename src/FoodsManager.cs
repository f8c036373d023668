/*
 * Tracks food objects by food type. removeFood takes one out of its type's list, if that type has
 * a list, and destroys it either way.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>场上的食物</summary>
public class FoodsManager : Singleton<FoodsManager>
{
    public Dictionary<EFoodType, List<GameObject>> foods = new Dictionary<EFoodType, List<GameObject>>();

    /// <summary>从场上移除一个食物</summary>
    public void removeFood(EFoodType type, GameObject food)
    {
        List<GameObject> list;
        if (foods.TryGetValue(type, out list))
        {
            list.Remove(food);
        }
        Destroy(food);
    }
}
