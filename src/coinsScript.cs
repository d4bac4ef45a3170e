/*
 * When an object tagged "wheel" enters the trigger, adds one to the number in the TextMesh tagged
 * "points", plays the "coins" sound, hides the sprite, then restores it and re-arms scoring five
 * seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class coinsScript : MonoBehaviour
{
    bool flag = true;
    void OnTriggerEnter2D(Collider2D theCollision)
    {
        Debug.Log(theCollision.gameObject.name);
        if (theCollision.gameObject.tag == "wheel")
        {
            GameObject text = GameObject.FindGameObjectWithTag("points");
            TextMesh textMesh = text.GetComponent<TextMesh>();
            // flag allows one point per hide cycle; repeat contacts while hidden still start
            // another enable coroutine.
            if (flag)
            {
                // The points text must parse as an Int16.
                int count = System.Convert.ToInt16(textMesh.text);
                count++;
                textMesh.text = System.Convert.ToString(count);
                flag = false;
                FindObjectOfType<audioManager>().Play("coins");
            }
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            StartCoroutine("enable");
        }
    }
    IEnumerator enable()
    {
        yield return new WaitForSeconds(5f);
        flag = true;
        this.gameObject.GetComponent<SpriteRenderer>().enabled=true;
    }
}
