/*
 * Animates a float shader property named _Fill on the mover's material from 0 to 1 and back, one
 * second each way, looping forever from Start.
 */
using DG.Tweening;
using UnityEngine;

public class InputController3 : MonoBehaviour
{
    public GameObject progressBar;
    public GameObject mover;
    
    private Material barMaterial;
    private float fillValue;

    private float origFillValue;
    
    public float rangeMin;
    public float rangMax;
    
    void Start ()
    {
        barMaterial = mover.GetComponent<Renderer>().material ;
        origFillValue = mover.GetComponent<Renderer>().material.GetFloat("_Fill");
        StartInput();
    }
    
    
    private void StartInput()
    {
        Sequence seq = DOTween.Sequence().SetEase(Ease.Linear);
        
        // Reading Renderer.material gives this renderer its own material instance, so the fill
        // change does not affect other objects that share the material asset.
        seq.Append(DOTween.To(x => 
            {
                mover.GetComponent<Renderer>().material.SetFloat("_Fill", x);
            }, 0, 1, 1f))
        .Append(DOTween.To((x) => 
        {
            mover.GetComponent<Renderer>().material.SetFloat("_Fill", x);
        }, 1, 0, 1f))
        .SetLoops(-1);
        
    }
    
    
    void Update () {

    }

   
}
