/*
 * Hooks the uGUI Button's click to pass this GameObject's name: "Quit" exits the application,
 * "Cancel" destroys the whole hierarchy under this button's root, and other names do nothing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class QuitButtonListener : MonoBehaviour {

    // Use this for initialization
    void Start () {
        GetComponent<Button>().onClick.AddListener(() => {OnClick(gameObject.name);});

    }
	
	// Update is called once per frame
    void Update () {
	
    }

    void OnClick(String name) {
        switch (name) {
            case "Quit":
                Application.Quit();
                break;
            case "Cancel":
                Destroy(transform.root.gameObject);
                break;
            default:
                break;
        }
    }
}
