/*
 * Drives the material's "_Fill" float from Time.time, which counts seconds since the game started.
 * The value rises linearly from 0 to 1 over the first five seconds and then holds at 1, and the
 * fill value read on enable is written back on disable.
 */
using UnityEngine;
using DG.Tweening;

public class SampleProgressSprite : MonoBehaviour
{
    #region Images Text Sliders Examples
    Material barMaterial;

    float fillValue;
    float origFillValue;
    
    void OnEnable()
    {
        barMaterial = GetComponent<Renderer>().material;
        origFillValue = GetComponent<Renderer>().material.GetFloat("_Fill");
    }
    void OnDisable()
    {
        barMaterial.SetFloat("_Fill", origFillValue);
    }
    void Update()
    {
        fillValue = Time.time / 5;
        fillValue = fillValue > 1 ? 1 : fillValue;
        GetComponent<Renderer>().material.SetFloat("_Fill", fillValue);
    }
    #endregion
}
