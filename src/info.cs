using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the start info and hides it two seconds later.
/// </summary>
public class info : MonoBehaviour
{

    public GameObject startinfo;
    // Start is called before the first frame update

    public void Start()
    {
        startinfo.SetActive(true);
    }

    // Update is called once per frame
    public void Update()
    {
        // A new coroutine starts every frame, so the hide keeps happening two seconds after each
        // frame.
        StartCoroutine(wait());
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(2);
        startinfo.SetActive(false);
    }
}
