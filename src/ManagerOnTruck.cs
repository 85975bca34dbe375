/*
 * Lowers PlayManager's goods-damage slider when the truck collides during an active mission, and
 * publishes itself as a static instance in Awake. Each contact point of a collision deducts
 * separately: 0.01 if the other object has CargoDamage, and 1 for anything else.
 */
using UnityEngine;

public class ManagerOnTruck : MonoBehaviour
{

    public static ManagerOnTruck instance;

    public Transform[] StartView;
    public Transform InView;
    public GameObject MirrorObject;

    public Collision Body;

    void Awake()
    {
        instance = this;
    }

    void OnCollisionEnter(Collision other)
    {
        // A collision with three contact points against a plain obstacle tries to deduct 3 in one
        // event.
        foreach (ContactPoint contact in other.contacts)
        {
            if (PlayManager.instance.MissionActive == true)
            {
                if (PlayManager.instance.GoodsDamageSlider.value > 0)
                {
                    if (other.gameObject.GetComponent<CargoDamage>())
                    {
                        PlayManager.instance.GoodsDamageSlider.value -= 0.01f;
                    }
                    else
                    {
                        PlayManager.instance.GoodsDamageSlider.value -= 1;
                    }

                }
                else if (PlayManager.instance.GoodsDamageSlider.value <= 0)
                {
                    PlayManager.instance.GoodsDamageSlider.value = 0;
                    PlayManager.instance.PanelSettings(19);

                }
            }
        }
    }

}
