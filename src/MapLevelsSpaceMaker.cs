/*
 * Spaces levelsObjects evenly along a line whenever the component is enabled, in edit mode as well
 * as play mode.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class MapLevelsSpaceMaker : MonoBehaviour
{
    [Space]
    [SerializeField] private Vector3 startPosition;
    [Space]
    [SerializeField] private Vector3 step;
    [Space]
    [SerializeField] private List<GameObject> levelsObjects;

    void OnEnable()
    {
        for (var i = 0; i < levelsObjects.Count; i++)
        {
            // E.g. with step (0,3,0), index 2 lands 6 units above startPosition in the parent's
            // local space.
            levelsObjects[i].transform.localPosition = startPosition + step * i;
        }
    }
}
