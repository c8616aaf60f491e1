/*
 * Builds an Affect, parses its lifetime string back with the ru-RU culture, and converts it to
 * JSON, discarding both results.
 */
using System;
using System.Globalization;
using UnityEngine;

using MelsaVo;

public class WorkshopController : MonoBehaviour
{
    void Start()
    {
        var affect = new Affect();
        
        DateTime.Parse(affect.LifeTimeInString, CultureInfo.CreateSpecificCulture("ru-RU"));
        
        JsonUtility.ToJson(affect);
    }
}
