/*
 * Food pickup component carrying a numeric value and a death-drop flag that other code sets and
 * reads; when it enters a "Wall" or "Walls" trigger it asks FoodsManager to remove it by type.
 */
using UnityEngine;

public class FoodsController : MonoBehaviour {
    public EFoodType type;
    [Header("经验值 血值")]
    [SerializeField]
    private float value;
    [Header("是否是死亡爆出的经验")]
    [SerializeField]
    private bool isDeadExp;

    void OnTriggerEnter(Collider other) {
        if (other.CompareTag("Wall") || other.CompareTag("Walls")) {
            // Online games skip wall removal here, so the food stays in place.
            if (Singleton<GameValues>.Instance.OnNet) return;
            Singleton<FoodsManager>.Instance.removeFood(type,gameObject);
        }
    }
    public void setValue(float _value) {
        value = _value;
    }
    public float getValue() {
        return value;
    }
    public void setDeadExp(bool _deadExp) {
        this.isDeadExp = _deadExp;
    }
    public bool getIsDeadExp() {
        return isDeadExp;
    }
}
