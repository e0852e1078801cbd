/*
 * Logs the given letter's bg name, then hands the letter to sl.SelectLetter.
 */
using UnityEngine;

public class Deneme : MonoBehaviour
{
    public SelectedLetter sl;
    private void Start()
    {
        
    }

    private void Update()
    {
        
    }

    public void DenemeAl(GivenLetter gl)
    {
        Debug.Log(gl.bg.name);
        sl.SelectLetter(gl);
    }
}
