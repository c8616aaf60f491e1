/*
 * Every frame this reads the effect parameter of kingCardEffect and deactivates one or two of
 * three objects for certain values. The values 2, 3, 6, 9 and 10, and any value not listed, leave
 * the objects as they are.
 */
using UnityEngine;

using MelsaVo;

public class KingCheck : MonoBehaviour
{
    [SerializeField] private GameObject kingObj;
    [SerializeField] private GameObject qeenObj;
    [SerializeField] private GameObject jaletObj;
    [SerializeField] private GameplayCardEffect kingCardEffect;
    
    void Awake()
    {
    }

    void Update()
    {
        // Nothing here reactivates an object, so hiding builds up over time: a parameter of 5
        // followed later by 4 leaves jaletObj and qeenObj both off.
        switch (kingCardEffect.CurrentEffectParameter)
        {
            case 1: jaletObj.SetActive(false); break;
            case 4: qeenObj.SetActive(false); break;
            case 7: kingObj.SetActive(false); break;
            case 5: jaletObj.SetActive(false); qeenObj.SetActive(false); break;
            case 8: kingObj.SetActive(false); jaletObj.SetActive(false); break;
            case 2: 
            case 3: 
            case 6: 
            case 9: 
            case 10: break;
            case 11: kingObj.SetActive(false); qeenObj.SetActive(false); break;
        }
    }
}
