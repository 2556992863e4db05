/*
 * Freezes time behind an intro panel when the scene starts; the first click while it shows hides
 * it and lets time run again.
 */
using UnityEngine;

public class Leveinfo : MonoBehaviour
{
    public GameObject info;

    public GameObject panel;
    void Start()
    {
        info.SetActive(true);
        panel.SetActive(true);

        Time.timeScale = 0;
    }

    void Update()
    {
        if(Input.GetMouseButtonDown(0) && info.activeSelf)
        {
            info.SetActive(false);
            panel.SetActive(false);
            Time.timeScale = 1;
        }
    }
}
